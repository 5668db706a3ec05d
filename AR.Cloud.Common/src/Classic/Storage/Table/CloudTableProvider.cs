using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;
using VALNEVIK.Brivodex.VersionIndependent.Utilities;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;

namespace AR.Cloud.Common.Classic.Storage.Table
{
	/// <summary>
	///     Connection to Azure Table.
	/// </summary>
	/// <remarks>
	///     Allows CRUD ops on Azure Table service.
	///     Automatically creates the Table requested if it does not already exist.
	/// </remarks>
	public class CloudTableProvider : ICloudTableProvider
	{
		private static readonly ILogger Log = LogManager.GetCurrentClassLogger();
		private readonly INetworkUnavailableRetryAction _networkUnavailableRetryAction;

		// 32,768 characters
		public const int MaxStringPropertyLength = 32768;

		public string TableName { get; private set; }

		private readonly CloudStorageAccount _storageAccount;
		private readonly CloudTable _cloudTable;
		private bool _needsTableExistenceCheck = true;

		/// <summary>
		/// The table is not created here; the first operation that hits a missing table creates it
		/// on failure, and SaveAsync checks once before its first write.
		/// </summary>
		public CloudTableProvider(CloudStorageAccount cloudStorageAccount, string tableName, INetworkUnavailableRetryAction networkUnavailableRetryAction)
		{
			var watch = new Stopwatch();
			watch.Start();

			if (cloudStorageAccount == null)
			{
				throw new ArgumentNullException("cloudStorageAccount");
			}
			if (string.IsNullOrEmpty(tableName))
			{
				throw new ArgumentException("tableName");
			}

			this.TableName = tableName;
			_networkUnavailableRetryAction = networkUnavailableRetryAction;

			_storageAccount = cloudStorageAccount;

			var client = cloudStorageAccount.CreateCloudTableClient();

			_cloudTable = client.GetTableReference(tableName);			

			watch.Stop();
		}

		#region Update

		/// <summary>
		///Saves changes to an existing entity. It requires that an item exists in the data context already.
		/// Which is an important difference between Save and Add, which doesn't requires entity to exists.
		///</summary>
		public void Update<T>(T entity) where T : BrivodexTableServiceEntityBase
		{
			TableOperation replaceOperation = null;
			try
			{
				entity.PopulateEndTimeIfFinished();
				replaceOperation = TableOperation.Replace(entity);
				Log.Debug(string.Format("Updating entity {0}", entity));
				var replaceFunc = new Action(() =>
				{
					_cloudTable.Execute(replaceOperation);
				});

				// The retry action handles network drops only; a StorageException escapes to the
				// catch below.
				_networkUnavailableRetryAction.Execute(replaceFunc);

				Log.Debug(string.Format("Entity Updated {0}", entity));
			}
			catch (StorageException ex)
			{
				Log.Warning(string.Format("StorageException caught.\n {0}", ex));
				// A 404 is read as a missing table, so the table is created and the replace is
				// tried once more without the retry action; a missing entity also gives 404 and
				// fails again here.
				if (IsTableDoesNotExistException(ex))
				{
					CreateTableIfNotExist(_storageAccount, TableName);
				}

				Log.Warning("Retrying Update");

				try
				{
					_cloudTable.Execute(replaceOperation);
				}
				catch (Exception e)
				{
					Log.ErrorException(e);
					throw;
				}

				Log.Information(string.Format("Entity Updated {0}", entity));
			}
		}

		#endregion

		#region Save or Insert or Add

		public void Save<T>(T entity) where T : BrivodexTableServiceEntityBase, new()
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			entity.PopulateEndTimeIfFinished();

			var insertOperation = TableOperation.InsertOrReplace(entity);

			// InsertOrReplace needs no existing row, unlike Update, whose Replace fails when the
			// row is absent.
			Save<T, TableResult>(entity, () => _cloudTable.Execute(insertOperation));
		}


		public void SaveAsync<T>(T entity) where T : BrivodexTableServiceEntityBase, new()
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			entity.PopulateEndTimeIfFinished();

			var insertOperation = TableOperation.InsertOrReplace(entity);
			Save<T, ICancellableAsyncResult>(entity, () =>
				{
					// The flag is cleared only after a successful create, so a failing create is
					// tried again on the next call.
					if (_needsTableExistenceCheck)
					{
						CreateTableIfNotExist(_storageAccount, TableName);
						_needsTableExistenceCheck = false;
					}

					// The begin call returns once the request starts, so later storage errors are
					// not seen by the catch in Save; the callback ends the request and logs them.
					return _cloudTable.BeginExecute(insertOperation, ar =>
					{
						try
						{
							_cloudTable.EndExecute(ar);
						}
						catch (Exception e)
						{
							Log.ErrorException(e);
						}
					}, null);
				});
		}

		private void Save<T, T2>(T entity, Func<T2> func) where T : BrivodexTableServiceEntityBase, new()
		{
			try
			{
				Log.Debug("Saving entity {0}", entity);
				var saveFunc = new Action(() => func());
					
				_networkUnavailableRetryAction.Execute(saveFunc);

				Log.Debug("Saved entity {0}", entity);
			}
			catch (StorageException ex)
			{
				Log.WarningException("StorageException caught.", ex);

				if (IsTableDoesNotExistException(ex))
				{
					CreateTableIfNotExist(_storageAccount, TableName);
				}

				Log.Warning("Retrying save");
				// The retry rebuilds a synchronous InsertOrReplace even when the first attempt was
				// the async form, and runs it once outside the retry action.
				var insertOperation = TableOperation.InsertOrReplace(entity);
				_cloudTable.Execute(insertOperation);
			}
		}

		#endregion

		#region Delete

		public void Delete<T>(T entity) where T : BrivodexTableServiceEntityBase, new()
		{
			DeleteInternal(delegate
			{
				var deleteOperation = TableOperation.Delete(entity);
				_cloudTable.Execute(deleteOperation);
			});
		}

		/// <summary>
		/// Delete requested entity by finding entity using predicate
		/// </summary>
		/// <param name="predicate">the function to use to select the entities to be deleted</param>
		public void Delete<T>(Func<T, bool> predicate) where T : BrivodexTableServiceEntityBase, new()
		{
			// Get has already run the query, so the entities to delete are fixed before any delete
			// starts.
			var query = Get(predicate);
			DeleteInternal(delegate
			{
				// A 404 for one entity means it is already gone, so the loop moves on to the
				// remaining entities.
				foreach (var entity in query)
				{
					var deleteOperation = TableOperation.Delete(entity);
					try
					{
						_cloudTable.Execute(deleteOperation);
					}
					catch (StorageException ex)
					{
						if (ex.RequestInformation.HttpStatusCode != 404)
						{
							throw;
						}
					}
				}
			});
		}

		/// <summary>
		///     Delete entity using rowKey and partitionKey. In cases where it does not already exist just return.
		/// </summary>
		public void Delete(string rowKey, string partitionKey)
		{
			try
			{
				var instance = new DeleteEntity(rowKey, partitionKey);
				// A wildcard ETag deletes whatever version is stored, with no concurrency check.
				instance.ETag = "*"; // ignoring optimistic concurrency
				var deleteOperation = TableOperation.Delete(instance);

				var deleteFunc = new Action(() =>
				{
					_cloudTable.Execute(deleteOperation);
				});

				_networkUnavailableRetryAction.Execute(deleteFunc);
			}
			catch (StorageException ex)
			{
				if (IsTableDoesNotExistException(ex))
				{
					CreateTableIfNotExist(_storageAccount, TableName);
					return; // in this case the table was just created so the record will not exist
				}
				
				// A 404 that is not taken as a missing table means the row is already gone, which
				// counts as success.
				if (ex.RequestInformation.HttpStatusCode == 404)
				{
					return;
				}
				throw;
			}
		}

		private void DeleteInternal(Action action)
		{
			try
			{
				_networkUnavailableRetryAction.Execute(action);
			}
			catch (StorageException ex)
			{
				if (IsTableDoesNotExistException(ex))
				{
					CreateTableIfNotExist(_storageAccount, TableName);
					return; // in this case the table was just created so the record will not exist
				}

				if (ex.RequestInformation.HttpStatusCode == 404)
				{
					return;
				}
				throw;
			}
		}

		#endregion

		#region Read

		public IEnumerable<T> Get<T>(Func<T, bool> predicate) where T : BrivodexTableServiceEntityBase, new()
		{
			TableQuery<T> query = CreateQuery<T>();
			// The predicate is a delegate, not an expression, so the whole table is read and
			// filtered in memory.
			return GetInternal(query.Where(predicate));
		}

		public IEnumerable<T> GetByRowKey<T>(string rowKey) where T : BrivodexTableServiceEntityBase, new()
		{
			TableQuery<T> query =
				new TableQuery<T>()
					.Where(TableQuery.GenerateFilterCondition("RowKey", QueryComparisons.Equal, rowKey));

			return GetInternal(_cloudTable.ExecuteQuery(query));
		}

		public IEnumerable<T> GetByPartitionKey<T>(string partitionKey) where T : BrivodexTableServiceEntityBase, new()
		{
			TableQuery<T> query =
				new TableQuery<T>()
					.Where(TableQuery.GenerateFilterCondition("PartitionKey", QueryComparisons.Equal, partitionKey));

			return GetInternal(_cloudTable.ExecuteQuery(query));
		}

		public T GetByRowAndPartitionKey<T>(string rowKey, string partitionKey) where T : BrivodexTableServiceEntityBase, new()
		{
			var filterParition = TableQuery.GenerateFilterCondition("PartitionKey", QueryComparisons.Equal, partitionKey);
			var filterRow = TableQuery.GenerateFilterCondition("RowKey", QueryComparisons.Equal, rowKey);
			var finalfilter = TableQuery.CombineFilters(filterParition, TableOperators.And, filterRow);

			TableQuery<T> query =
				new TableQuery<T>()
					.Where(finalfilter);

			return GetInternal(_cloudTable.ExecuteQuery(query)).FirstOrDefault();
		}

		private TableQuery<T> CreateQuery<T>() where T : BrivodexTableServiceEntityBase, new()
		{
			return _cloudTable.CreateQuery<T>();
		}

		private IEnumerable<T> GetInternal<T>(IEnumerable<T> query) where T : BrivodexTableServiceEntityBase
		{
			try
			{
				// Because queries are deferred execution, we need to borrow IEnumerable<> 
				// onto a local var so the retry function can excute it. Execute() will set it.
				IEnumerable<T> results = Enumerable.Empty<T>();

				var queryFunc = new Action(() =>
				{
					// ToList forces the query inside the retry action; enumerating later would run
					// outside it and escape the retry.
					results = query.ToList();
				});

				_networkUnavailableRetryAction.Execute(queryFunc);

				return results;
			}
			catch (StorageException ex)
			{
				var serviceRequestId = ex.RequestInformation != null ? ex.RequestInformation.ServiceRequestID : "unknown";
				Log.Error("Entity could not be found, ServiceRequestID='{0}'", serviceRequestId);
				if (IsTableDoesNotExistException(ex))
				{
					// A missing table reads as no rows, and is not created here.
					return new List<T>(); // in the case has a table which doesn't exist, just return an empty collection.
				}
				throw;
			}
			catch (System.Data.Services.Client.DataServiceQueryException ex)
			{
				var responseQuery = ex.Response != null && ex.Response.Query != null ? ex.Response.Query.ToString() : "unknown";
				Log.Error("Entity could not be found, ResponseQuery='{0}'", responseQuery);
				if (ex.Response != null && ex.Response.StatusCode == 404)
				{
					return new List<T>(); // in the case has a table which doesn't exist, just return an empty collection.
				}
				throw;
			}
		}

		#endregion

		private static bool IsTableDoesNotExistException(StorageException ex)
		{
			// Any 404 counts, so a missing entity and a missing table look alike to callers.
			return ex.RequestInformation.HttpStatusCode == 404;
		}

		public static void DeleteTable(string tableName, CloudStorageAccount azureStore)
		{
			azureStore.CreateCloudTableClient().GetTableReference(tableName).DeleteIfExists();
		}

		public static void CreateTableIfNotExist(CloudStorageAccount cloudStorageAccount, string tableName)
		{
			cloudStorageAccount.CreateCloudTableClient().GetTableReference(tableName).CreateIfNotExists();
		}
		
		/// <summary>
		///     Used when delete specifys a row and partition key, and no entity.
		/// </summary>
		private class DeleteEntity : TableEntity
		{
			/// <summary>
			/// The base takes partition key first, so the arguments are swapped to match this
			/// constructor's row-first order.
			/// </summary>
			public DeleteEntity(string rowKey, string partitionKey) : base(partitionKey, rowKey) {}
		}
	}
}
