/*
 * Turns plain text into an encrypted string and back again.
 */
namespace AR.Cloud.Common.Utility
{
    public interface ICryptoHelper
    {
        string Encrypt(string plainText);

        string Decrypt(string encrypted);
    }
}
