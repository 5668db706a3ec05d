namespace AR.Common.Database
{
    using System;

    /// <summary>
    /// SqlTaskEvent Args Class.
    /// </summary>
    public class SQLTaskEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SQLTaskEventArgs"/> is successful.
        /// </summary>
        /// <value>
        ///   <c>true</c> if successful; otherwise, <c>false</c>.
        /// </value>
        public bool Successful { get; set; }
    }
}
