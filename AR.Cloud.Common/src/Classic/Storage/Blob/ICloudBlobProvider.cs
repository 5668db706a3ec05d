/*
 * Wraps work with the containers and blobs of one storage account. It creates, finds, deletes and
 * checks containers, issues access details for them, and moves blob content to and from local
 * files, streams and byte arrays.
 */
namespace AR.Cloud.Common.Classic.Storage.Blob
{
    using System;
    using System.IO;
    using Microsoft.WindowsAzure.Storage.Blob;

	public interface ICloudBlobProvider
	{
		CloudBlobContainer CreateBlobContainer(string name);
		/// <summary>
		/// Both this method and GetContainerAccessKey return the container URI paired with a
		/// string, so callers get an address and a credential string in one value.
		/// </summary>
		Tuple<Uri, string> CreateBlobContainerWithAccessKey(string name);
		string GetSharedAccessSignature(CloudBlobContainer container);
		void DeleteBlobContainer(string name);
		/// <summary>
		/// With createIfNotExists false, whether a missing container is returned, raises an error
		/// or yields null depends on the implementation.
		/// </summary>
		CloudBlobContainer GetContainer(string containerName, bool createIfNotExists);
		Tuple<Uri, string> GetContainerAccessKey(string containerName);
		bool Exists(string containerName);
		string DownloadFirstBlobInContainerToLocalStorage(string containerName, string localStoragePath);
		void DownloadBlobToFile(string containerName, string blobName, string destinationFilePath);
		byte[] DownloadBlobToByteArray(string containerName, string blobName);
		void ReadBlobToFile(string containerName, string blobName, string fileName);
		void UploadFileToBlob(string containerName, string blobName, string fileName);
		void UploadStreamToBlob(string containerName, string blobName, Stream stream);
		void UploadByteArrayToBlob(string containerName, string blobName, byte[] content);
	}
}
