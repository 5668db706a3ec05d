/*
 * Lists every kind of audit event as a named integer, grouped into numeric bands by area: company
 * file lifecycle, logins, entitlements, invitations, SQL instances, download, check-out and
 * check-in, backup, restore, upgrade, sync, and database creation from blob. Within a band,
 * related outcomes usually sit on neighbouring numbers, such as a step and its failure or a start
 * and its completion. Every member has an explicit value, so inserting or reordering members never
 * shifts the number of another. A new member must take a number no other member uses.
 */
namespace AR.Cloud.Common.Audit
{
    /// <summary>
    /// The gaps between bands leave room to add events to a band without renumbering, as 57 and 58
    /// were fitted between 56 and 60.
    /// </summary>
    public enum AuditEventType
	{
		/// <summary>
		/// Zero is the value of an AuditEventType field that was never assigned, so such a field
		/// reads as Unspecified rather than as a real event.
		/// </summary>
		Unspecified = 0,
		/// <summary>
		/// The creation band holds start and completion at 10 and 20, but
		/// CompanyFileCreationFailure lives apart at 110.
		/// </summary>
		CompanyFileCreationStarted = 10,
		CompanyFileCreationCompleted = 20,
		CompanyFileCleanupFailure = 30,
		CompanyFileEntitlementCleanupFailure = 31,

		/// <summary>
		/// The upgrade lifecycle events here (40 to 55) are separate from the detailed upgrade
		/// outcomes in the 501 to 524 band.
		/// </summary>
		CompanyFileUpgradeStarted = 40,
		CompanyFileUpgradeCompleted = 50,
		CompanyFileUpgradeFailure = 55,
		CompanyFileDeleted = 56,

		/// <summary>
		/// Size change events are squeezed into 57 and 58, between CompanyFileDeleted at 56 and the
		/// login band at 60.
		/// </summary>
		CompanyFileSizeIncreased = 57,
		CompanyFileSizeIncreaseFailure = 58,

		/// <summary>
		/// A success and its failure take consecutive numbers here, a pattern the entitlement,
		/// notification and invitation groups follow too.
		/// </summary>
		CollaborationLogin = 60,
		CollaborationLoginFailed = 61,

		SerialNumberValidation = 70,

		EntitlementUpdated = 80,
		EntitlementUpdatedFailure = 81,
		EntitlementUpdateWarning = 82,
		EntitlementExpired = 83,

		EntitlementNotificationRead = 90,        
		EntitlementNotificationReadFailure = 91, 

		EntitlementNotificationQueued = 92,
		EntitlementNotificationQueuedFailure = 93,

		/// <summary>
		/// CompanyFileTokenRenewal shares the 100 band with the STS login events.
		/// </summary>
		CompanyFileLoginSts = 100,
		CompanyFileLoginStsFailed = 101,
	    CompanyFileTokenRenewal = 102,

		CompanyFileCreationFailure = 110,

		/// <summary>
		/// Each dropped item at 120 or 121 has its error counterpart exactly ten higher, at 130 or
		/// 131.
		/// </summary>
		DroppedDatabaseAndLogin = 120,
		DroppedSchemaAndLogin = 121,

		ErrorDroppingDatabaseAndLogin = 130,
		ErrorDroppingSchemaAndLogin = 131,

		CopyDataFromLocalToOnlineFileCompleted = 140,
		CopyDataFromLocalToOnlineFileFailed = 150,

		InvitationNotificationRead = 160,
		InvitationNotificationReadFailure = 161,
        InvitationSent = 162,
	    InvitationRevoke = 163,
        
        CompanyFileMaintenanceStarted = 170,
        CompanyFileMaintenanceCompleted = 171,
        CompanyFileMaintenanceFailed = 172,

		//SQL Instance Events
		AddOrUpdateNewSqlInstance = 200,
		/// <summary>
		/// SQL instance events span 200 to 206, and the server instance and elastic pool additions
		/// continue at 250 to 253.
		/// </summary>
		AddOrUpdateNewSqlInstanceFailure = 201,

		MaxDatabasesPerSqlInstanceReached = 202,
		MinDatabasesAvailableThresholdWarning = 203,

		EnqueueCreateSqlServerRequest = 204,
		EnqueueCreateSqlServerRequestFailed = 205,

		MaxDatabasesPerElasticPoolReached = 206,

		//Download
		DownloadCompanyFile = 210,
		/// <summary>
		/// Each download outcome follows DownloadCompanyFile at 210 with its own number, up to 224
		/// for the offline data centre case.
		/// </summary>
		DownloadCompanyFileAuthorisationFailure = 211,
		DownloadCompanyFileCompanyFileNotFound = 212,
		DownloadCompanyFileBlobAccessGranted = 213,
		DownloadCompanyFileCheckAuthorisationFailure = 214,
		DownloadCompanyFileCheckCompanyFileNotFound = 215,
		DownloadCompanyFileOperationUnsuccessful = 216,
		DownloadCompanyFileReadyForDownload = 217,
		DownloadCompanyFileProcessingFromQueue = 218,
		DownloadCompanyFileStartingCopyFromSqlAzureToMyox = 219,
		DownloadCompanyFileFinishedCopyFromSqlAzureToMyox = 220,
		DownloadCompanyFileIsRestoring = 221,
		DownloadCompanyFileIsUpgrading = 222,
        DownloadCompanyFileInMaintenance = 223,
        DownloadCompanyFileDataCenterOffline = 224,

		/// <summary>
		/// AddServerInstance and AddElasticPool share one failure value, 252, rather than each
		/// having its own.
		/// </summary>
		AddServerInstance = 250,
		AddElasticPool = 251,
		AddServerInstanceAndElasticPoolFailure = 252,

		GetRemainingAllocationsFailure = 253,

		//CheckOut/CheckIn
		CompanyFileCheckOut = 300,
		/// <summary>
		/// The check-out band runs from 300 to 307, and its undo failures have their own members
		/// for the lock and read-write steps.
		/// </summary>
		UndoCompanyFileCheckOut = 301,
		CompanyFileCheckInCompleted = 302,
		CompanyFileCheckInFailure = 303,
	    UndoCompanyFileCheckoutFailure = 304,
        UndoCompanyFileCheckoutCantLockCompanyFileRecord = 305,
        UndoCompanyFileCheckoutCantSetCompanyFileReadWritable = 306,
        CompanyFileCheckoutFailure = 307,

		//Backup
		BackupCompanyFile = 310,
		/// <summary>
		/// The backup band mirrors the download band from 310 to 323, each member 100 above its
		/// download match, such as 313 for 213; it then adds backup-only outcomes up to 333.
		/// </summary>
		BackupCompanyFileAuthorisationFailure = 311,
		BackupCompanyFileCompanyFileNotFound = 312,
		BackupCompanyFileBlobAccessGranted = 313,
		BackupCompanyFileCheckAuthorisationFailure = 314,
		BackupCompanyFileCheckCompanyFileNotFound = 315,
		BackupCompanyFileOperationUnsuccessful = 316,
		BackupCompanyFileReadyForDownload = 317,
		BackupCompanyFileReadFromBlobToFile = 318,
		BackupCompanyFileStartingCopyFromSqlAzureToMyox = 319,
		BackupCompanyFileFinishedCopyFromSqlAzureToMyox = 320,
		BackupCompanyFileStartingUploadOfMyoxToBlob = 321,
		BackupCompanyFileFinishedUploadOfMyoxToBlob = 322,
		BackupCompanyFileProcessingFromQueue = 323,
		BackupCompanyFileIsRestoring = 324,
		BackupCompanyFileIsUpgrading = 325,
        BackupCompanyFileInMaintenance = 326,
        BackupCompanyFileDataCenterOffline = 327,
		BackupCompanyFileInBackup = 328,
        BackupCompanyFileFailure = 329,
        BackupCompanyFileIsCheckedOut = 330,
        BackupCompanyFileCantLockCompanyFileRecord = 331,
        BackupCompanyFileCancelFailure = 332,
        BackupCompanyFileCancelRequest = 333,

        /// <summary>
        /// Restore steps come in pairs, with an even Started value followed by an odd Failed value,
        /// from 400 to 413 and again at 415 and 416.
        /// </summary>
        RestoreCompanyFileGetConnetionStringStarted = 400,
        RestoreCompanyFileGetConnetionStringFailed = 401,
        RestoreCompanyFileSetCompanyFileStatus = 402,
        RestoreCompanyFileSetCompanyFileStatusFailed = 403,
        RestoreCompanyFileDeleteLoginSessionStarted = 404,
        RestoreCompanyFileDeleteLoginSessionFailed = 405,
        RestoreCompanyFileCreateBlankDatabaseStarted = 406,
        RestoreCompanyFileCreateBlankDatabaseFailed = 407,
        RestoreCompanyFileDeleteOldCompanyFileStarted = 408,
        RestoreCompanyFileDeleteOldCompanyFileFailed = 409,
        RestoreCompanyFileDownloadUnzipMyoxStarted = 410,
        RestoreCompanyFileDownloadUnzipMyoxFailed = 411,
        RestoreCompanyFileCloningRecordStarted = 412,
        RestoreCompanyFileCloningRecordFailed = 413,
        /// <summary>
        /// From 414 on, the restore band holds cleanup failures and the reasons a restore was
        /// refused, such as the file being locked, upgrading, checked out, in maintenance or in
        /// backup.
        /// </summary>
        RestoreCompanyFileCreateBlankDatabaseCleanUpFailed = 414,
        RestoreCompanyFileRenameNewCompanyFileStarted = 415,
        RestoreCompanyFileRenameNewCompanyFileFailed = 416,
        RestoreCompanyFileCompanyFileNotFound = 417,
        RestoreCompanyFileCompanyFileIsUpgrading = 418,
        RestoreCompanyFileCompanyFileIsRestoring = 419,
        RestoreCompanyFileCantLockCompanyFileRecord = 420,
        RestoreCompanyFileFailure = 421,
        RestoreCompanyFileCompanyFileIsCheckedOut = 422,
        RestoreCompanyFileDeleteInvitationRecordsOldCompanyFileFailed = 423,
        RestoreCompanyFileCompanyFileIsInMaintenance = 424,
        RestoreCompanyFileDataCenterOffline = 425,
        RestoreCompanyFileCompanyFileInBackup = 426,

        /// <summary>
        /// Upgrade outcomes start at 501, not 500, and list both refusal reasons and failures of
        /// single upgrade steps.
        /// </summary>
        UpgradeCompanyFileAuthorisationFailure = 501,
        UpgradeCompanyFileCompanyFileNotFound = 502,
        UpgradeCompanyFileFailedToDeleteLoginSession = 503,
        UpgradeCompanyFileFailedToSaveCompletedResponse = 504,
        UpgradeCompanyFileFailedToSaveFailedResponse = 505,
        UpgradeCompanyFileFailedToUnprovisionSyncTables = 506,
        UpgradeCompanyFileFailedToUpdateCompanyFileDbSchemaVersion = 507,
        UpgradeCompanyFileUnknownError = 508,
        UpgradeCompanyFileCantLockCompanyFileRecord = 509,
        UpgradeCompanyFileFailure = 510,
        UpgradeCompanyFileCompanyFileIsUpgrading = 511,
        UpgradeCompanyFileCompanyFileIsRestoring = 512,
        UpgradeCompanyFileFailedToAddDbManagerMember = 513,
        UpgradeCompanyFileFailedToDropDbManagerMember = 514,
        UpgradeCompanyFileFailedToRestoreDatabaseUserPermissions = 515,
        UpgradeCompanyFileTimeoutOnWaitingForActiveTransactionsToComplete = 516,
        UpgradeCompanyFileFailedToRevokeDatabaseUserPermissions = 517,
        UpgradeCompanyFileFailedToDetermineIfDatabaseHasActiveTransactions = 518,
        UpgradeCompanyFileFailedToGetOrFindDbSchemaVersion = 519,
        UpgradeCompanyFileCompanyFileIsInMaintenance = 520,
        UpgradeCompanyFileDataCenterOffline = 521,
        UpgradeCompanyFileCompanyFileIsCheckedOut = 522,
        UpgradeCompanyFileCompanyFileIsAlreadyUpgraded = 523,
        UpgradeCompanyFileCompanyFileInBackup = 524,
        

        /// <summary>
        /// SyncCompanyFileFailure takes the lowest sync number, ahead of Started and Finished.
        /// </summary>
        SyncCompanyFileFailure = 600,
        SyncCompanyFileStarted = 601,
        SyncCompanyFileFinished = 602,
	    SyncCompanyFileLookupJobExceedsThreshold = 603,

		/// <summary>
		/// The logged-on users query has a single failure value for execution errors.
		/// </summary>
		GetUsersLoggedOnQuery = 650,
		GetUsersLoggedOnQueryExecutionFailed = 651,

		/// <summary>
		/// The blob-to-database values report success and failure for each stage, the download and
		/// unzip and the blank database copy, in the 700 band.
		/// </summary>
		CreateDatabaseFromBlobSuccess = 700,
		CreateDatabaseFromBlobFailedToCopyMyoxToSqlAzure = 701,
		CreateDatabaseFromBlobFailedToDownloadAndUnzipMyox = 702,
		CreateDatabaseFromBlobSuccessfullyDownloadedAndUnzipedMyox = 703,
		CreateDatabaseFromBlobFailedToCreateBlankDatabaseAndCopyData = 704,
		CreateDatabaseFromBlobSuccessfullyCreatedBlankDatabaseAndCopiedData = 705,

        /// <summary>
        /// The 800, 900 and 1000 bands each hold only one or two members.
        /// </summary>
        CompanyFileForceReadOnlyStatusSuccess = 800,

		CleanupWorkerCleanupCycleStarted = 900,
		CleanupWorkerCleanupCycleCompleted = 901,

        AccountRightServiceRequestAccessDenied = 1000,
	}
}
