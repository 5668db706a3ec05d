/*
 * Encrypts and decrypts strings with the RSA keys of a certificate in the local machine's personal
 * store. CryptoHelper locates the certificate by thumbprint once, on first use, and passes it to a
 * new CryptoProvider on each call. CryptoProvider turns the text into UTF-8 bytes, encrypts them
 * with the public key using OAEP padding and returns Base64. Decryption reverses these steps with
 * the private key.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Security.Cryptography;

namespace AR.Cloud.Common.Utility
{
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
    /// <summary>
    /// Crypto helper uses Certifcate stored in the Local Machine
    /// </summary>
    public class CryptoHelper
        :ICryptoHelper
    {
        /// <summary>
        /// Static and lazy: the lookup runs on the first Encrypt or Decrypt in the process, using
        /// whatever thumbprint the most recent constructor stored by then. Later instances reuse
        /// that certificate. A failed lookup is cached by Lazy and rethrown on every later access.
        /// </summary>
        readonly static Lazy<X509Certificate2> Certificate = new Lazy<X509Certificate2>(GetCertificate);

        static string _certificateThumbprint;
        
        public CryptoHelper(string certificateThumbprint)
        {
            _certificateThumbprint = certificateThumbprint;
        }

        // Encrypt
        public string Encrypt(string plainText)
        {
            if (plainText == null)
            {
                throw new ArgumentNullException(nameof(plainText));
            }

            return new CryptoProvider(Certificate.Value).Encrypt(plainText);
        }

        // Decrypt
        public string Decrypt(string encrypted)
        {
            if (encrypted == null)
            {
                throw new ArgumentNullException(nameof(encrypted));
            }
            return new CryptoProvider(Certificate.Value).Decrypt(encrypted);
        }

        private static X509Certificate2 GetCertificate()
        {
            const StoreLocation storeLocation = StoreLocation.LocalMachine; 
            var store = new X509Store(StoreName.My, storeLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);

                // validOnly is false, so a matching certificate is returned even if its chain or
                // validity dates would not check out.
                var cert = store.Certificates.Find(X509FindType.FindByThumbprint, _certificateThumbprint, false)
                    .Cast<X509Certificate2>().FirstOrDefault();

                if (cert != null)
                {
                    if (!cert.HasPrivateKey)
                    {
                        throw new Exception($"Certificate with Thumbprint '{_certificateThumbprint}' does not have a private key.");
                    }

                    return cert;
                }

                throw new ApplicationException($"Can't find Certificate with Thumbprint '{_certificateThumbprint}'.");
            }
            catch (Exception ex)
            {
                // Both lookup failures and store errors are logged and rethrown. The store is
                // closed in finally either way.
                LogManager.Logger.ErrorException(ex);
                throw;
            }
            finally
            {
                store.Close();
            }
        }
    }

    internal class CryptoProvider
        :ICryptoHelper
    {
        /// <summary>
        /// UTF-8 keeps every character, so any text survives a round trip.
        /// </summary>
        readonly static UTF8Encoding Encoding = new UTF8Encoding();
        readonly X509Certificate2 _certificate;

        public CryptoProvider(X509Certificate2 certificate2)
        {
            if (certificate2 == null)
            {
                throw new ArgumentNullException(nameof(certificate2));
            }

            _certificate = certificate2;
        }

        public string Encrypt(string plainText)
        {
            if (plainText == null)
            {
                throw new ArgumentNullException(nameof(plainText));
            }

            byte[] plainBytes = Encoding.GetBytes(plainText);
            // OAEP with SHA-1 caps the input size. For a 2048-bit key, at most 256 - 42 = 214
            // UTF-8 bytes can be encrypted in one call.
            var rsaProvider = (RSACryptoServiceProvider)_certificate.PublicKey.Key;
            var encrypted = rsaProvider.Encrypt(plainBytes, true);
            return Convert.ToBase64String(encrypted);
           
        }

        public string Decrypt(string encrypted)
        {
            if (encrypted == null)
            {
                throw new ArgumentNullException(nameof(encrypted));
            }

            // The input must be Base64 of ciphertext made with the same key pair. Bad Base64
            // throws FormatException, and a wrong key or padding throws CryptographicException.
            byte[] encryptedBytes = Convert.FromBase64String(encrypted);
            var rsaProvider = (RSACryptoServiceProvider)_certificate.PrivateKey;
            var outputBytes = rsaProvider.Decrypt(encryptedBytes, true);
            return Encoding.GetString(outputBytes);
           
        }
    }
}
