/*
 * Holds the fixed name of the shared blob container as a compile-time constant.
 */
namespace AR.Cloud.Common.Classic.Storage.Blob
{
	public static class BlobContainerNames
	{
		public const string BlobContainerName = "collab-services-blob-container";
	}
}
