/*
 * Checks file existence through File.Exists for the install path checks in version detection.
 */
using System.IO;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement
{
    public class VersionDetectionFileSystem : IVersionDetectionFileSystem
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
