namespace Brivodex.Tests.Part005
{
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;

    using Xunit;

    /// <summary>
    /// A self-signed certificate made with openssl: the certificate alone (DER) and with its key (PKCS#12, in a form
    /// Mono reads).
    /// </summary>
    internal sealed class TestCertificate
    {
        private const string Password = "test";
        private const string KeyPairs = "/usr/share/.mono/keypairs";

        private readonly string _cerPath;
        private readonly string _pfxPath;
        private string[] _keyPairsBefore;

        public TestCertificate(string folder)
        {
            Directory.CreateDirectory(folder);
            _cerPath = Path.Combine(folder, "test.cer");
            _pfxPath = Path.Combine(folder, "test.pfx");
            var key = Path.Combine(folder, "key.pem");
            var pem = Path.Combine(folder, "cert.pem");
            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout \"{key}\" -out \"{pem}\" -subj \"/CN=Brivodex test\" -days 2");
            Run("openssl", $"x509 -in \"{pem}\" -outform der -out \"{_cerPath}\"");
            Run("openssl", $"pkcs12 -export -in \"{pem}\" -inkey \"{key}\" -out \"{_pfxPath}\" -passout pass:{Password} -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            Certificate = new X509Certificate2(_cerPath);
        }

        public X509Certificate2 Certificate { get; }

        /// <summary>
        /// A new certificate with its key in Mono's machine store (LocalMachine\My has a fixed place there), added
        /// with Mono's certmgr. certmgr stores some keys (one whose numbers start with a zero byte) in a form that
        /// Mono cannot read back; for such a key a new certificate is made.
        /// </summary>
        public static TestCertificate AddToMachineStore(string folder)
        {
            for (var attempt = 1; ; attempt++)
            {
                var certificate = new TestCertificate(Path.Combine(folder, attempt.ToString()));
                certificate._keyPairsBefore = Directory.Exists(KeyPairs) ? Directory.GetFiles(KeyPairs) : new string[0];
                Run("certmgr", $"-importKey -c -m -p {Password} My \"{certificate._pfxPath}\"");
                Run("certmgr", $"-add -c -m My \"{certificate._cerPath}\"");
                var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                var withKey = store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Certificate.Thumbprint, false)
                    .Cast<X509Certificate2>().Any(c => c.HasPrivateKey);
                store.Close();
                if (withKey || attempt == 10)
                {
                    return certificate;
                }

                certificate.RemoveFromMachineStore();
            }
        }

        public void RemoveFromMachineStore()
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(Certificate);
            store.Close();
            foreach (var keyPair in Directory.GetFiles(KeyPairs).Except(_keyPairsBefore))
            {
                File.Delete(keyPair);
            }
        }

        private static void Run(string fileName, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, fileName + " " + arguments + ": " + error);
            }
        }
    }
}
