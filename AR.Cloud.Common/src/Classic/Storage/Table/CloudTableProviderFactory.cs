/*
 * Builds CloudTableProvider instances for a data-centre location code, giving each one the storage
 * account from the inherited GetStorageAccount and the retry action supplied to this factory.
 */
using VALNEVIK.Brivodex.Cloud.Configuration;
using VALNEVIK.Brivodex.VersionIndependent.Utilities;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;

namespace AR.Cloud.Common.Classic.Storage.Table
{
	/// <summary>
	///     Create Cloud Table Provider, encapsulates cloud table configuration configuration details.
	/// </summary>
	public class CloudTableProviderFactory : CloudProviderFactory, ICloudTableProviderFactory
	{
		/// <summary>
		/// Shared by every provider this factory creates. It is not null-checked here.
		/// </summary>
		private readonly INetworkUnavailableRetryAction _networkUnavailableRetryAction;

		public CloudTableProviderFactory(ICollaborationServicesConfiguration collaborationServicesConfiguration, INetworkUnavailableRetryAction networkUnavailableRetryAction) 
            : base(collaborationServicesConfiguration)
		{
			_networkUnavailableRetryAction = networkUnavailableRetryAction;
        }
        
		public ICloudTableProvider Create(string dataCentreLocationCode, string cloudTableName)
		{
			// Each call makes a new provider bound to one table. That provider validates the table
			// name and throws on null or empty.
			return new CloudTableProvider(GetStorageAccount(dataCentreLocationCode), cloudTableName, _networkUnavailableRetryAction);
		}
	}
}
