/*
 * Exercises CloudBlobProvider against the storage account in Azurite.Account. It covers a
 * container made with an access key whose signature alone can read its blobs, and moving data in
 * and out of blobs by file, stream and byte array. It also covers listing, deleting and the static
 * cleaner of container names. Each test makes its own container with a name from Azurite.NewName.
 */
namespace Brivodex.Tests.Part005
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;

    using AR.Cloud.Common.Classic.Storage.Blob;

    using Microsoft.WindowsAzure.Storage.Auth;
    using Microsoft.WindowsAzure.Storage.Blob;

    using Xunit;

    /// <summary>
    /// In the Part005 xUnit collection, so these tests run one after another with the other Part005
    /// classes rather than in parallel with them.
    /// </summary>
    [Collection("Part005")]
    public class BlobTests
    {
        [Fact]
        public void StoredPolicySignatureGrantsAccessToTheContainersBlobs()
        {
            var provider = new CloudBlobProvider(Azurite.Account);
            var name = Azurite.NewName("c");
            // The returned pair is used as a container URI (Item1) and a shared access signature
            // token (Item2); the reads below need both.
            var access = provider.CreateBlobContainerWithAccessKey(name);
            provider.UploadByteArrayToBlob(name, "bytes", Encoding.ASCII.GetBytes("abc"));

            // The blob reference is built from the container URI plus the blob name, with only the
            // signature as credentials, so the download succeeds only if the signature grants read
            // access.
            var viaSignature = new CloudBlockBlob(new Uri(access.Item1 + "/bytes"), new StorageCredentials(access.Item2));
            Assert.Equal("abc", viaSignature.DownloadText());
            // An si= parameter in the token means the signature points to a stored access policy
            // on the container instead of carrying its permissions inline.
            Assert.Contains("&si=", access.Item2);
        }

        [Fact]
        public void FilesAndStreamsTravelThroughBlobs()
        {
            var provider = new CloudBlobProvider(Azurite.Account);
            var name = Azurite.NewName("c");
            var folder = Azurite.NewFolder();
            var file = Path.Combine(folder, "in.txt");
            File.WriteAllText(file, "file body");

            provider.UploadFileToBlob(name, "file", file);
            provider.UploadStreamToBlob(name, "stream", new MemoryStream(Encoding.ASCII.GetBytes("stream body")));
            // The listing is sorted before comparing, so the check doesn't depend on the order in
            // which names come back.
            Assert.Equal(new[] { "file", "stream" }, provider.ListBlobNames(name).OrderBy(n => n));
            provider.DownloadBlobToFile(name, "file", Path.Combine(folder, "out.txt"));
            Assert.Equal("file body", File.ReadAllText(Path.Combine(folder, "out.txt")));
            Assert.Equal("stream body", Encoding.ASCII.GetString(provider.DownloadBlobToByteArray(name, "stream")));
            // "file" sorts before "stream", so it is expected as the first blob; the call returns
            // the local path it wrote inside folder.
            Assert.Equal("file body", File.ReadAllText(provider.DownloadFirstBlobInContainerToLocalStorage(name, folder)));
            provider.UploadByteArrayToBlob(name, "two words", Encoding.ASCII.GetBytes("a"));
            provider.UploadByteArrayToBlob(name, "reports/one", Encoding.ASCII.GetBytes("b"));
            // The blob named reports/one shows up only as its prefix reports, so listing gives
            // top-level names; a name with a space comes back unchanged.
            Assert.Equal(new[] { "file", "reports", "stream", "two words" }, provider.ListBlobNames(name).OrderBy(n => n));

            provider.DeleteBlobContainer(name);
            Assert.False(provider.Exists(name));
            // After deletion a request for the access key throws ContainerNotFoundException rather
            // than returning an empty key.
            Assert.Throws<ContainerNotFoundException>(() => provider.GetContainerAccessKey(name));
        }

        [Theory]
        [InlineData("My_Co-", "yo")]
        [InlineData("-company-file-42-", "company-file-42")]
        public void ContainerNamesKeepOnlyValidCharacters(string name, string expected)
        {
            // Worked cases: "My_Co-" loses the capitals, the underscore and the trailing dash,
            // leaving "yo"; "-company-file-42-" keeps inner dashes and digits and drops the
            // leading and trailing dash.
            Assert.Equal(expected, CloudBlobProvider.RemoveInvalidContainerNameCharacters(name));
        }
    }
}
