namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.CommandLineApplication
{
    using System;
    using System.Linq;

    /// <summary>
    /// Reflection helpers of the command line applications.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The first attribute of the type on the class or its bases, or null.
        /// </summary>
        public static TAttribute GetCustomAttribute<TAttribute>(Type type)
            where TAttribute : Attribute
        {
            return type.GetCustomAttributes(typeof(TAttribute), true).OfType<TAttribute>().FirstOrDefault();
        }
    }
}
