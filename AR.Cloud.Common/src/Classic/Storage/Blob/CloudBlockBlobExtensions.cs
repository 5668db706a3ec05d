/*
 * Adds byte-array and file upload/download helpers to CloudBlockBlob by routing them through
 * MemoryStream or FileStream; the using blocks dispose each stream, so the Close calls inside them
 * add nothing.
 */
using System.IO;
using Microsoft.WindowsAzure.Storage.Blob;

namespace AR.Cloud.Common.Classic.Storage.Blob
{
    public static class CloudBlockBlobExtensions
    {
        public static void UploadByteArray(this CloudBlockBlob blob, byte[] array)
        {
            using (var stream = new MemoryStream(array))
            {
                blob.UploadFromStream(stream);
                stream.Close();
            }
        }

        public static void UploadFile(this CloudBlockBlob blob, string filename)
        {
            // FileMode.Open throws if the file does not exist.
            using (var stream = new FileStream(filename, FileMode.Open))
            {
                blob.UploadFromStream(stream);
                stream.Close();
            }
        }

        public static byte[] DownloadByteArray(this CloudBlockBlob blob)
        {
            byte[] array;
            using (var stream = new MemoryStream())
            {
                blob.DownloadToStream(stream);
                array = stream.ToArray();
                stream.Close();
            }
            return array;
        }

        public static void DownloadToFile(this CloudBlockBlob blob, string filename)
        {
            // FileMode.Create overwrites an existing file, and a download that fails partway
            // leaves a partial file behind.
            using (var stream = new FileStream(filename, FileMode.Create))
            {
                blob.DownloadToStream(stream);
                stream.Close();
            }
        }
    }
}
