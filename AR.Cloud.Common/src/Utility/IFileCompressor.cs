/*
 * Compresses a file into an output folder, which defaults to null, and unzips an archive, each
 * returning a string.
 */
namespace AR.Cloud.Common.Utility
{
    public interface IFileCompressor
    {
        string Compress(string filePath, string outputFolder = null);

        string Unzip(string fileNameWithPath);
    }
}
