/*
 * Compresses a file into a GZip copy and expands a GZip file back out, streaming the whole file
 * through GZipStream in both directions. Compress names its output after the input plus .gz, in
 * the input's folder or a given one. Unzip writes next to its input with .myox appended.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.IO.Compression;
using System.IO;
using AR.Cloud.Common;

namespace AR.Cloud.Common.Utility
{
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    public class FileCompressor : IFileCompressor
    {
        const string GZipExt = ".gz";
        const string MyoxExt = ".myox";
        static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        public string Compress(string filePath, string outputFolder = null)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException($"File Path {filePath} is invalid");
            }
            
            var originalFile = new FileInfo(filePath);
            // Example: C:\data\book.dat gives C:\data\book.dat.gz, or out\book.dat.gz when
            // outputFolder is out. File.Create overwrites any existing file at that path.
            var compressedFilePath = string.IsNullOrWhiteSpace(outputFolder) ? originalFile.FullName + GZipExt
                : Path.Combine(outputFolder, originalFile.Name + GZipExt);

            using (var originalFileStream = originalFile.OpenRead())
            {
                using (var compressedFileStream = File.Create(compressedFilePath))
                {
                    // The GZipStream is disposed before the file stream, so the GZip footer is
                    // written before the file closes.
                    using (var compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                    {
                        originalFileStream.CopyTo(compressionStream);
                    }
                }
            }

            return compressedFilePath;
        }

        public string Unzip(string fileNameWithPath)
        {
            if (string.IsNullOrWhiteSpace(fileNameWithPath) || fileNameWithPath.Equals(string.Empty))
            {
                throw new ArgumentNullException(nameof(fileNameWithPath));
            }
            if (!File.Exists(fileNameWithPath))
            {
                throw new FileNotFoundException($"File Path {fileNameWithPath} is invalid");
            }
            var compressedFile = new FileInfo(fileNameWithPath);

            // The extension is appended, not swapped: book.gz becomes book.gz.myox in the same
            // folder, overwriting any existing file of that name.
            string fileName = compressedFile.FullName + MyoxExt;

            using (var compressedFileStream = compressedFile.OpenRead())
            {
                using (var myoxFileStream = File.Create(fileName))
                {
                    using (var decompressionStream = new GZipStream(compressedFileStream, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(myoxFileStream);
                    }

                }
            }
            _logger.Debug("File {0} has been unzipped", fileNameWithPath);
            return fileName;
        }
    }
}
