namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement
{
    /// <summary>
    ///     Models something that can provide a (possibly redirected) view into the file system, as needed.
    /// </summary>
    public interface IVersionDetectionFileSystem
    {
        /// <summary>
        ///     Determines whether the specified file or folder exists, either directly or as redirected.
        /// </summary>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <returns>
        ///     <code>true</code> if the specified directory or file exists; otherwise, <code>false</code>.
        /// </returns>
        bool Exists(string path);
    }
}
