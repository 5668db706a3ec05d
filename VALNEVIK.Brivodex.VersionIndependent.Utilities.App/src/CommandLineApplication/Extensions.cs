namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication
{
    using System;
    using System.Reflection;

    /// <summary>
    /// </summary>
    /// <remarks>
    /// 	<para>Created 05/12/2012 4:55 PM</para>
    /// </remarks>
    public static class Extensions
    {
        /// <summary>
        /// </summary>
        /// <typeparam name="TAttribute"></typeparam>
        /// <param name="this"></param>
        /// <param name="inherit"></param>
        /// <returns></returns>
        /// <remarks>
        /// 	<para>Created 05/12/2012 4:56 PM</para>
        /// </remarks>
        public static TAttribute GetFirstCustomAttribute<TAttribute>(this MemberInfo @this, bool inherit = true)
            where TAttribute : Attribute
        {
            var customAttributes = @this.GetCustomAttributes(typeof(TAttribute), inherit);

            // Returns only the first matching attribute, or null when there is none.
            return customAttributes.Length == 0 ? default(TAttribute) : (TAttribute)customAttributes[0];
        }
    }
}
