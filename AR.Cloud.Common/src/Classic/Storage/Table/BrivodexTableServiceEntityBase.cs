using Microsoft.WindowsAzure.Storage.Table;
using VALNEVIK.Brivodex.VersionIndependent.Utilities;
using System;

namespace AR.Cloud.Common.Classic.Storage.Table
{
	/// <summary>
	///     Base type for storing entities in the Azure table cloud.
	/// </summary>
	/// <remarks>
	///     These fields exist by default for all entities stored in cloud table using CloudTableProvider
	/// </remarks>
	public class BrivodexTableServiceEntityBase : TableEntity 
    {
	    /// <summary>
	    /// The parameterless constructor leaves StartTime null; the storage library needs it to
	    /// build entities from query results.
	    /// </summary>
	    public BrivodexTableServiceEntityBase()
		{
			
		}
		protected BrivodexTableServiceEntityBase(string partitionKeyName, string rowkey)
		{
			PartitionKey = partitionKeyName;
			RowKey = rowkey;
			if (!StartTime.HasValue)
			{
				// Local time, not UTC, is stored.
				StartTime = DateTime.Now;
			}
		}

		public virtual void CopyFrom(object source)
		{
			throw new System.InvalidOperationException();
		}

		/// <summary>
		/// Derived types must override this, since every save and update calls it through
		/// PopulateEndTimeIfFinished.
		/// </summary>
		public virtual bool IsRecordFinished()
		{
			throw new System.InvalidOperationException();
		}

		public DateTime? StartTime { get; set; }
		public DateTime? EndTime { get; set; }

		public void PopulateEndTimeIfFinished()
		{
			// EndTime is set once and never moved on later saves.
			if (!EndTime.HasValue && IsRecordFinished())
			{
				EndTime = DateTime.Now;
			}
		}
	}
}
