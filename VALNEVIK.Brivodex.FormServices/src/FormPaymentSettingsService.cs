/*
 * Loads and saves a company file's form payment settings through its repository, recording an
 * audit trail for each save. Saving validates first, then either inserts new settings or attaches
 * a clone of existing ones for update, and commits the unit of work. Afterwards it compares the
 * stored state captured before the save with what was written. When that comparison finds changes
 * and the audit service records them, the notifier caches the changes and, unless told to skip,
 * sends a notification.
 */
using System;
using System.Linq;

using AR.Common.Utility;
using VALNEVIK.Brivodex.API;
using VALNEVIK.Brivodex.API.AuditHistory;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.API.AuditHistory;
using VALNEVIK.Brivodex.BusinessLayer.Core;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.BusinessLayer.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Utilities;
using VALNEVIK.Brivodex.BusinessLayer.Utilities.AuditHistory;
using VALNEVIK.Brivodex.DataAccessLayer.Data;
using VALNEVIK.Brivodex.Security;
using VALNEVIK.Brivodex.ServiceModel;
using VALNEVIK.Brivodex.Services.Core;
using VALNEVIK.Brivodex.Services.API.EntityServices;
using VALNEVIK.Brivodex.Services.API.Entities;
using VALNEVIK.Brivodex.Utilities;

namespace VALNEVIK.Brivodex.FormServices
{
	[RegisterProfiledType(typeof(IFormPaymentSettingsService))]
	[EndpointContract(typeof(IFormPaymentSettingsService))]
	public class FormPaymentSettingsService : BusinessObjectService<IFormPaymentSettings, ISAPIFormPaymentSettings>, IFormPaymentSettingsService
	{
		private IAuditableHelper<IFormPaymentSettings> _auditablehelper;
		private IAuditHistoryNotifier _auditHistoryNotifier;

		public FormPaymentSettingsService(ICompanyFile cf) : this(cf, new AuditHistoryNotifier(cf, cf.Application.CreateService<API.ApplicationServices.CloudQueue.IAuditNotificationQueueService>(cf), null), new AuditableHelper<IFormPaymentSettings>())
		{}

		public FormPaymentSettingsService(ICompanyFile cf, IAuditHistoryNotifier auditHistoryNotifier, IAuditableHelper<IFormPaymentSettings> auditablehelper)
			: base(cf)
		{
			_auditHistoryNotifier = auditHistoryNotifier;
			_auditablehelper = auditablehelper;
		}

		#region payments

		IFormPaymentSettingsRepository FormPaymentSettingsRepository
		{
			get
			{
				// The base service's repository is cast to the payment-settings repository; the
				// cast throws if the base holds a repository of another type.
				return (IFormPaymentSettingsRepository)Repository;
			}
		}

		public IFormPaymentSettings GetFormPaymentSettings()
		{
			using (var uow = CompanyFile.GetNewUnitOfWork())
			{
				return FormPaymentSettingsRepository.GetFormPaymentSettings(uow);
			}
		}

		public void SaveFormPaymentSettings(IFormPaymentSettings formPaymentSettings, bool skipAuditEmailNotification = false)
		{
			var validationResults = Validate(formPaymentSettings);
			// Only Error-severity results stop the save; warnings and other severities let it
			// proceed.
			if (validationResults.Count(x => x.Severity == Severity.Error) > 0)
			{
				throw new BrivodexValidationException(validationResults);
			}

			var formPaySettings = (ISAPIFormPaymentSettings)formPaymentSettings;

			using (var uow = CompanyFile.GetNewUnitOfWork())
			{
				// Captured before the insert or update, so it reflects the state the caller passed
				// in.
				var opType = formPaySettings.IsNew ? AuditHistoryOperationType.Create : AuditHistoryOperationType.Update;
				var dbForm = formPaySettings;
				IFormPaymentSettings preSavedSettings = null;

				if (formPaySettings.IsNew)
				{
					FormPaymentSettingsRepository.Insert(uow, formPaySettings);
				}
				else
				{
					// Updates work on a clone, and the prior stored settings are fetched before
					// the clone is attached. This way the audit diff compares the database state
					// against the incoming values.
					dbForm = formPaySettings.Clone();
					preSavedSettings = GetItemById(dbForm.Id);
					FormPaymentSettingsRepository.Attach(uow, dbForm);
					FormPaymentSettingsRepository.PrepareItemForUpdate(uow, dbForm);
				}

				uow.SubmitChanges();

				ProcessAuditHistory(uow, dbForm, preSavedSettings, opType, skipAuditEmailNotification);
			}
		}

		protected void ProcessAuditHistory(IUnitOfWork uow, IFormPaymentSettings savedSettings, IFormPaymentSettings preSavedSettings, AuditHistoryOperationType opType, bool skipAuditEmailNotification)
		{
			var auditDetails = GetAuditChanges(preSavedSettings, savedSettings, opType, DateUtility.NowForServices());
			// Details are written only when there are changes, and the notifier is used only if
			// the audit service reports at least one added entry.
			if (auditDetails != null && CompanyFile.Application.CreateService<ISAPIAuditHistoryService>(CompanyFile).AddAuditHistoryDetails(uow, auditDetails, Guid.NewGuid()).Any())
			{
				_auditHistoryNotifier.CacheAuditHistoryChanges(auditDetails);
				if (!skipAuditEmailNotification)
				{
					_auditHistoryNotifier.SendAuditHistoryNotification();
				}
			}
		}

		public IAuditHistoryDetails GetAuditChanges(IFormPaymentSettings preSavedSettings, IFormPaymentSettings savedSettings, AuditHistoryOperationType opType, DateTime dateCreated)
		{
			IAuditHistoryDetails auditDetails = null;
			var changes = _auditablehelper.GetAuditableChanges(preSavedSettings, savedSettings);
			// The operation type passed in is replaced by the helper's classification of the
			// detected changes.
			opType = _auditablehelper.GetAuditHistoryOperationType(changes);
			if (changes.Any())
			{
				var entityType = AuditHistoryTypes.FormPaymentSettings.ToString();
				// Metadata is the entity type followed by the Id, e.g. Id 42 gives
				// "FormPaymentSettingsId: 42"; when there are no changes the method returns null
				// instead.
				auditDetails = new AuditHistoryDetails
				{
					Created = dateCreated,
					ResourceId = savedSettings.Id,
					ResourceName = savedSettings.AccountName,
					EntityType = entityType,
					OperationType = opType,
					Metadata = string.Format("{0}Id: {1}", entityType, savedSettings.Id),
					AuditChanges = changes
				};
			}
			return auditDetails;
		}
		#endregion payments
	}
}
