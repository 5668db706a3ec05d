/*
 * Builds an ICloudBlobProvider for the data centre named by a location code.
 */
namespace AR.Cloud.Common.Classic.Storage.Blob
{
	public interface ICloudBlobProviderFactory
	{
		ICloudBlobProvider Create(string dataCentreLocationCode);
	}
}
