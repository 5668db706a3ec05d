/*
 * Builds table providers for a data centre and table name. Each provider reads, saves, updates and
 * deletes entities that derive from BrivodexTableServiceEntityBase.
 */
namespace AR.Cloud.Common.Classic.Storage.Table
{
    using System;

    public interface ICloudTableProviderFactory
	{
		ICloudTableProvider Create(string dataCentreLocationCode, string cloudTableName);
	}

	public interface ICloudTableProvider
	{
	    /// <summary>
	    /// All entities derive from BrivodexTableServiceEntityBase, which carries the row and
	    /// partition keys.
	    /// </summary>
	    void Update<T>(T entity) where T : BrivodexTableServiceEntityBase;
	    void Save<T>(T response) where T : BrivodexTableServiceEntityBase, new();
		/// <summary>
		/// SaveAsync returns void, so the caller cannot await it or see whether the save failed.
		/// </summary>
		void SaveAsync<T>(T response) where T : BrivodexTableServiceEntityBase, new();
		void Delete<T>(T response) where T : BrivodexTableServiceEntityBase, new();
		/// <summary>
		/// This overload deletes by key alone, with no entity instance needed.
		/// </summary>
		void Delete(string rowKey, string partitionKey);
		/// <summary>
		/// The predicate is a compiled delegate rather than an expression tree, so it runs in
		/// process against the entities the implementation reads.
		/// </summary>
		System.Collections.Generic.IEnumerable<T> Get<T>(Func<T, bool> predicate) where T : BrivodexTableServiceEntityBase, new();
		System.Collections.Generic.IEnumerable<T> GetByPartitionKey<T>(string partitionKey) where T : BrivodexTableServiceEntityBase, new();
		/// <summary>
		/// Finds one entity by its row and partition key, rather than returning a sequence like Get
		/// and GetByPartitionKey.
		/// </summary>
		T GetByRowAndPartitionKey<T>(string rowKey, string partitionKey) where T : BrivodexTableServiceEntityBase, new();
		string TableName { get; }
	}
}
