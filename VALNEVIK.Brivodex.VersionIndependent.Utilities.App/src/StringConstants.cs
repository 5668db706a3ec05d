namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App
{
    /// <summary>
    /// Version strings use year.minor with no zero padding, so compare them numerically and not as
    /// text: "2012.10" sorts before "2012.7" as text.
    /// </summary>
    public static class StringConstants
    {
        /// <summary>
        /// </summary>
        /// <value>The version2011 dot1.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2011Dot1 = "2011.1";

        /// <summary>
        /// </summary>
        /// <value>The version2012 dot0.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2012Dot0 = "2012.0";

        /// <summary>
        /// </summary>
        /// <value>The version2012 dot7.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2012Dot7 = "2012.7";

        /// <summary>
        /// </summary>
        /// <value>The version2012 dot9.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2012Dot9 = "2012.9";

        /// <summary>
        /// </summary>
        /// <value>The version2012 dot10.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2012Dot10 = "2012.10";

        /// <summary>
        /// </summary>
        /// <value>The version2013 dot0.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2013Dot0 = "2013.0";

        /// <summary>
        /// </summary>
        /// <value>The version2013 dot1.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2013Dot1 = "2013.1";

        /// <summary>
        /// </summary>
        /// <value>The version2013 dot2.</value>
        /// <remarks>
        /// 	<para>Created 08/01/2013 1:41 PM</para>
        /// </remarks>
        public const string Version2013Dot2 = "2013.2";

        /// <summary>
        /// </summary>
        /// <value>The version2013 dot3.</value>
        public const string Version2013Dot3 = "2013.3";

        /// <summary>
        /// </summary>
        /// <value>The version2013 dot4.</value>
        public const string Version2013Dot4 = "2013.4";

        /// <summary>
        /// </summary>
        /// <value>The version2013 dot5.</value>
        public const string Version2013Dot5 = "2013.5";

        /// <summary>
        /// </summary>
        /// <value>The version2014 dot0.</value>
        public const string Version2014Dot0 = "2014.0";

        /// <summary>
        /// File name of the product executable as shipped. It is compared against paths found on
        /// disk, so it must match exactly.
        /// </summary>
        public const string BrivodexExecutableName = "Brivodex.Application.exe";
        
        /// <summary>
        /// Name of a value that holds a product's install folder.
        /// </summary>
        public const string InstallLocationValue = "InstallLocation";

        /// <summary>
        /// These parameter names are lowercase to match the lowercased keys produced by ParseArgs.
        /// </summary>
        public const string ServiceNameParameter = "name";
        
        public const string NoInstallerTypesSpecified = "No InstallerTypes specified";
        
        public const string ServiceDescriptionParameter = "description";
        
        public const string PortParameter = "port";
        
        public const string AccountParameter = "account";
        
        public const string PasswordParameter = "password";
        
        public const string UserParameter = "user";
        
        /// <summary>
        /// Command shell used to run external commands.
        /// </summary>
        public const string Command = "cmd.exe";
    }
}
