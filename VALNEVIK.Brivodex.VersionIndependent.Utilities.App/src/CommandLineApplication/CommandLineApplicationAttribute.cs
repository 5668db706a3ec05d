namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication
{
    using System;

    /// <summary>
    /// Models an attribute thats uses to describe a class/applicationtype that will be used on the command line.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CommandLineApplicationAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineApplicationAttribute"/> class.
        /// </summary>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:32 PM</para>
        /// </remarks>
        public CommandLineApplicationAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineApplicationAttribute"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <remarks>
        /// 	<para>Created 02/05/2012 4:32 PM</para>
        /// </remarks>
        public CommandLineApplicationAttribute(string name, string description)
        {
            this.Name = name;
            this.Description = description;
        }

        /// <summary>
        /// The name of the application that is used on the command line
        /// </summary>
        /// <value>The name.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 4:32 PM
        ///     </para>
        /// </remarks>
        public string Name { get; set; }
        /// <summary>
        ///  The description of the application that is used on the command line
        /// </summary>
        /// <value>The description.</value>
        /// <remarks>
        /// 	<para>
        ///         Created 02/05/2012 4:33 PM
        ///     </para>
        /// </remarks>
        public string Description { get; set; }
    }
}
