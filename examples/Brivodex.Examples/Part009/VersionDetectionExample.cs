namespace Brivodex.Examples.Part009
{
    using System;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement;

    /// <summary>
    /// version-detection VERSION REGION: the client executable of that release for the compliance region
    /// (61 = AU, else NZ), then the newest installed client before that version, read from the registry.
    /// </summary>
    public static class VersionDetectionExample
    {
        public static int Run(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: version-detection VERSION REGION, e.g. version-detection 2014.1 61");
                return 2;
            }

            var version = Version.Parse(args[0]);
            var detection = new VersionDetection();
            var location = detection.FindBrivodexClientInstallLocationByVersion(version, int.Parse(args[1]));
            Console.WriteLine("{0}: {1}", version, location ?? "not installed");

            var before = detection.GetInstalledVersionBefore(version);
            Console.WriteLine("newest before {0}: {1}", version, before == null ? "none" : before.Version + " " + before.ApplicationPath);
            return location == null ? 1 : 0;
        }
    }
}
