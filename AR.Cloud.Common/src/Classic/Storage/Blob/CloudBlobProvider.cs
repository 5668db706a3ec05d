/*
 * Wraps the blob service of one storage account. GetContainer resolves every container by name: it
 * either creates the container or confirms that it exists, and it turns a 404 into
 * ContainerNotFoundException. Container creation and every upload go through
 * SetContainerPermission, which writes a stored access policy and turns off public access.
 * GetSharedAccessSignature issues tokens that point to that policy by identifier, so their rights
 * and lifetime come from it. Downloads and listing need an existing container, while uploads and
 * ReadBlobToFile create one if it is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using CloudStorageAccount = Microsoft.WindowsAzure.Storage.CloudStorageAccount;

namespace AR.Cloud.Common.Classic.Storage.Blob
{
    public class CloudBlobProvider : ICloudBlobProvider
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The identifier joins the stored container policy to every SAS token issued here, so both
        /// must use the same value.
        /// </summary>
        private const string GroupPolicyIdentifier = "AccountRight";
        /// <summary>
        /// This is only the body of a character class and is wrapped as [^...] in
        /// RemoveInvalidContainerNameCharacters.
        /// </summary>
        private const string ValidContainerNameCharactersRegex = @"a-z0-9-";
        private readonly CloudStorageAccount _cloudStorageAccount;
        private readonly CloudBlobClient _cloudBlobClient;

        public CloudBlobProvider(CloudStorageAccount cloudStorageAccount)
        {
            _cloudStorageAccount = cloudStorageAccount;
            _cloudBlobClient = _cloudStorageAccount.CreateCloudBlobClient();
        }

        public CloudBlobContainer CreateBlobContainer(string name)
        {
            var container = GetContainer(name, true);
            SetContainerPermission(container);
            return container;
        }

        /// <summary>
        /// Returns the container URI and the SAS token as separate values. The token stays valid
        /// only while the stored policy set by CreateBlobContainer lasts.
        /// </summary>
        public Tuple<Uri, string> CreateBlobContainerWithAccessKey(string name)
        {
            var container = CreateBlobContainer(name);
            var sharedAccessSignature = GetSharedAccessSignature(container);
            var containerUri = container.Uri;
            _logger.Debug("A new blob container created: Container uri: {0}",
                containerUri);
            return new Tuple<Uri, string>(containerUri, sharedAccessSignature);
        }

        /// <summary>
        /// Passing false means a missing container raises ContainerNotFoundException instead of
        /// being created only to be deleted.
        /// </summary>
        public void DeleteBlobContainer(string name)
        {
            var container = GetContainer(name, false);
            container.Delete();
        }

        private static void SetContainerPermission(CloudBlobContainer container)
        {
            var permissions = new BlobContainerPermissions();
            // The policy starts two minutes in the past so tokens work at once despite small clock
            // differences. It expires five days after this call, so each later call renews the
            // window.
            permissions.SharedAccessPolicies.Add(GroupPolicyIdentifier, new SharedAccessBlobPolicy
            {
                SharedAccessStartTime = DateTime.UtcNow.AddMinutes(-2),
                SharedAccessExpiryTime = DateTime.UtcNow.AddDays(5),
                Permissions = SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Delete | SharedAccessBlobPermissions.List
            });
            permissions.PublicAccess = BlobContainerPublicAccessType.Off;
            // SetPermissions replaces the container's whole set of stored policies and its public
            // access level with this object.
            container.SetPermissions(permissions);

            if (!container.GetPermissions().SharedAccessPolicies.ContainsKey(GroupPolicyIdentifier)) // This is just to be safe; decided we would rather throw here
                throw new InvalidOperationException(string.Format("shared access policy has not been applied to the container {0}", container.Name));
        }

        /// <summary>
        /// Null is rejected here, but any other name, including an invalid one, is passed straight
        /// to the storage client.
        /// </summary>
        public CloudBlobContainer GetContainer(string containerName, bool createIfNotExists = false)
        {
            if (containerName == null)
                throw new ArgumentNullException("containerName");

            var container = _cloudBlobClient.GetContainerReference(containerName);
            if (createIfNotExists)
                container.CreateIfNotExists();
            else // Check the container exists, throw if it does not
            {
                try
                {
                    container.FetchAttributes(); // This will throw if the container does not exists. Custom exception thrown to avoid dependancy on storage client project.
                }
                catch (StorageException ex)
                {
                    // Errors other than 404 are logged as warnings and rethrown unchanged. A 404
                    // becomes ContainerNotFoundException, which keeps the storage error as its
                    // inner exception.
                    if (ex.RequestInformation.HttpStatusCode != 404)
                    {
                        _logger.WarningException(ex);
                        throw;
                    }

                    throw new ContainerNotFoundException($"Container {containerName} does not exist in this storage account.", ex);
                }
            }
            return container;
        }

        /// <summary>
        /// The container must already exist; its stored policy is not refreshed here, so the token
        /// expires with whatever policy was last set.
        /// </summary>
        public Tuple<Uri, string> GetContainerAccessKey(string containerName)
        {
            var container = GetContainer(containerName);
            return new Tuple<Uri, string>(container.Uri, GetSharedAccessSignature(container));
        }

        /// <summary>
        /// Only ContainerNotFoundException maps to false. Other storage errors, and a null name,
        /// still throw.
        /// </summary>
        public bool Exists(string containerName)
        {
            try
            {
                GetContainer(containerName);
                return true;
            }
            catch (ContainerNotFoundException)
            {
                return false;
            }
        }

        public string GetSharedAccessSignature(CloudBlobContainer container)
        {
            if (container == null)
                throw new ArgumentNullException("container");

            // The policy passed in is empty, so all permissions and times come from the stored
            // policy named by the identifier.
            return container.GetSharedAccessSignature(new SharedAccessBlobPolicy(), GroupPolicyIdentifier);
        }

        /// <summary>
        /// First throws InvalidOperationException on an empty container, and the cast fails if the
        /// first listed item is not a block blob. The local file is named after the container, not
        /// the blob, and any existing file of that name is deleted first.
        /// </summary>
        public string DownloadFirstBlobInContainerToLocalStorage(string containerName, string localStoragePath)
        {
            var container = GetContainer(containerName);
            _logger.Debug("Downloading blob to path: {0}", localStoragePath);
            var blob = (CloudBlockBlob)container.ListBlobs().First();
            var fileName = Path.Combine(localStoragePath, containerName);

            if (File.Exists(fileName))
                File.Delete(fileName);

            blob.DownloadToFile(fileName);

            _logger.Debug("Blob downloaded to file: {0}", fileName);
            return fileName;
        }

        public void DownloadBlobToFile(string containerName, string blobName, string destinationFilePath)
        {
            var blobReference = GetContainer(containerName).GetBlockBlobReference(blobName);

            if (File.Exists(destinationFilePath))
                File.Delete(destinationFilePath);

            blobReference.DownloadToFile(destinationFilePath);
        }

        public byte[] DownloadBlobToByteArray(string containerName, string blobName)
        {
            var blobReference = GetContainer(containerName).GetBlockBlobReference(blobName);

            return blobReference.DownloadByteArray();
        }

        public IEnumerable<string> ListBlobNames(string containerName)
        {
            var container = GetContainer(containerName);
            var blobItems = container.ListBlobs();
            // Each name is the last URI path segment, unescaped. For example,
            // .../container/reports/a%20b.txt gives "a b.txt", and a directory entry
            // .../container/reports/ gives "reports" because the trailing slash is trimmed. ToList
            // runs the listing at once rather than deferring it.
            return blobItems.Select(blob => Uri.UnescapeDataString(blob.Uri.AbsolutePath.TrimEnd('/').Split('/').Last())).ToList();
        }

        public void ReadBlobToFile(string containerName, string blobName, string fileName)
        {
            // GetBlobReference creates the container and rewrites its policy even for this read;
            // only StorageException is logged here before being rethrown.
            var blobReference = GetBlobReference(containerName, blobName);
            try
            {
                blobReference.DownloadToFile(fileName);
            }
            catch (StorageException e)
            {
                _logger.Error("Failed to download file {0} from blob '{1}' in container '{2}': {3}", fileName, blobName, containerName,
                    e);
                throw;
            }
        }

        public void UploadFileToBlob(string containerName, string blobName, string fileName)
        {
            // The local file is opened with FileMode.Open, so a missing file throws outside the
            // StorageException handler and is not logged here.
            var blobReference = GetBlobReference(containerName, blobName);

            try
            {
                blobReference.UploadFile(fileName);
                _logger.Information("File {0} has been successfully uploaded to blob", fileName);
            }
            catch (StorageException e)
            {
                _logger.ErrorException($"Failed to upload file {fileName} to blob '{blobName}' in container '{containerName}'", e);
                throw;
            }
        }

        public void UploadStreamToBlob(string containerName, string blobName, Stream stream)
        {
            var blobReference = GetBlobReference(containerName, blobName);
            try
            {
                blobReference.UploadFromStream(stream);
            }
            catch (StorageException e)
            {
                _logger.Error("Failed to upload stream to blob '{0}' in container '{1}': {2}", blobName, containerName,
                    e);
                throw;
            }
        }

        public void UploadByteArrayToBlob(string containerName, string blobName, byte[] content)
        {
            var blobReference = GetBlobReference(containerName, blobName);
            try
            {
                blobReference.UploadByteArray(content);
            }
            catch (StorageException e)
            {
                _logger.Error("Failed to upload stream to blob '{0}' in container '{1}': {2}", blobName, containerName,
                    e);
                throw;
            }
        }

        public static string RemoveInvalidContainerNameCharacters(string containerName)
        {
            var pattern = $@"[^{ValidContainerNameCharactersRegex}]";
            // Removes every character outside a-z, 0-9 and '-', then trims hyphens at both ends;
            // uppercase letters are dropped, not lowercased. For example, "My_Company-File-"
            // becomes "yompany-ile-" and then "yompany-ile". Length limits and repeated hyphens
            // are not handled.
            return Regex.Replace(containerName, pattern, string.Empty).Trim('-');
        }

        /// <summary>
        /// Shared by the read and upload paths, so each of those calls creates the container if it
        /// is missing and resets its stored access policy.
        /// </summary>
        private CloudBlockBlob GetBlobReference(string containerName, string blobName)
        {
            var container = GetContainer(containerName, true);
            SetContainerPermission(container);
            return container.GetBlockBlobReference(blobName);
        }
    }
}
