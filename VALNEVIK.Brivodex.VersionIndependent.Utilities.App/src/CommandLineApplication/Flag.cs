namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication
{
    /// <summary>
    ///     Class to allow triggering a typed value based on usage of a CommandLineArgumentAttribute.IsFlag CommandLineArgument
    /// </summary>
    /// <remarks>
    /// 	<para>Created 19/05/2012 10:51 AM</para>
    /// </remarks>
    public abstract class Flag
    {
        protected Flag()
        {
        }
    }
}
