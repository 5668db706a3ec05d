/*
 * Adds a string extension that compares two dotted version strings by major and minor number only.
 */
using System;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement
{
    public static class Extensions
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Check whether the "this" version string is less than a supplied version string.
        /// </summary> 
        public static bool VersionIsLessThan(this string input, string version)
        {
            Logger.Debug("Entering - VersionIsLessThan(): this.version='{0}', version='{1}'", input, version);

            try
            {
                // Only the first two parts are read, and they are compared as integers. '2012.10'
                // against '2012.9' gives 10 < 9, which is false; '2012.10' against '2014.0' gives
                // true. A missing part or a non-number throws, and equal versions give false.
                var versionParts = input.Split('.');
                var major = int.Parse(versionParts[0]);
                var minor = int.Parse(versionParts[1]);

                var otherVersionParts = version.Split('.');
                var otherMajor = int.Parse(otherVersionParts[0]);
                var otherMinor = int.Parse(otherVersionParts[1]);

                if(major > otherMajor)
                {
                    return false;
                }

                if(major < otherMajor)
                {
                    return true;
                }

                return minor < otherMinor;
            }
            finally
            {
                // Runs even when parsing throws, so the exception reaches the caller after this
                // log entry.
                Logger.Debug("Leaving - VersionIsLessThan()");
            }
           
        }
    }

}
