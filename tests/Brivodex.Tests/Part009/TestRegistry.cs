namespace Brivodex.Tests.Part009
{
    using System;
    using System.IO;

    /// <summary>
    /// Points Mono's file-backed registry (HKEY_LOCAL_MACHINE) at a folder of this test run; call before the
    /// first use of the registry.
    /// </summary>
    public static class TestRegistry
    {
        private static readonly Lazy<string> Folder = new Lazy<string>(() =>
        {
            var folder = Path.Combine(Path.GetTempPath(), "brivodex-tests-registry-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", folder);
            return folder;
        });

        public static string Use()
        {
            return Folder.Value;
        }
    }
}
