/*
 * Serves DevExpress-based form rendering and template queries for one company file by forwarding
 * every call to a form provider. The provider is either injected through the internal constructor
 * or built from the company file on first use. It is then reused for all later calls on the same
 * handler instance.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
using VALNEVIK.Brivodex.FormServices;
using VALNEVIK.Brivodex.Forms.API;
using VALNEVIK.Brivodex.Forms.DevExpressForms;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.FormServices
{
	internal class DevExpressFormHandler : IDevExpressFormHandler
	{
		private ICompanyFile _companyFile;
		private IDevExpressFormProvider _devExpressFormProvider;
		#region Public Methods

		/// <summary>
		/// Leaves the provider unset, so the Provider property builds one from this company file
		/// when a method first needs it.
		/// </summary>
		public DevExpressFormHandler(ICompanyFile companyFile)
		{
			_companyFile = companyFile;
		}

		internal DevExpressFormHandler(ICompanyFile companyFile, IDevExpressFormProvider devExpressFormProvider)
		{
			_companyFile = companyFile;
			_devExpressFormProvider = devExpressFormProvider;
		}

		/// <summary>
		/// Creates and caches a DevExpressFormProvider when none was injected; the ?? assignment
		/// means construction happens at most once per handler.
		/// </summary>
		private IDevExpressFormProvider Provider
		{
			get { return _devExpressFormProvider ?? (_devExpressFormProvider = new DevExpressFormProvider(_companyFile)); }
		}

		public byte[] GetDraftForm(IFormInput formInput)
		{
			return Provider.GetDraftForm(formInput);
		}

		public byte[] GetForm(IFormInput formInput)
		{
			return Provider.GetForm(formInput);
		}

		public object GetExtensibleForm(object master, IFormInput formInput)
		{
			return Provider.GetExtensibleForm(master, formInput);
		}

		public byte[] FinaliseExtensibleForm(object master, IFormInput formInput)
		{
			return Provider.FinaliseExtensibleForm(master, formInput);
		}

		public IEnumerable<ISelectableTemplate> GetSelectableTemplates(string category, string subCategory)
		{
			return Provider.GetSelectableTemplates(category, subCategory);
		}

		public IEnumerable<ITemplateDetails> GetTemplateDetails()
		{
			return Provider.GetTemplateDetails();
		}

		public bool ContainsTemplate(string templateName)
		{
			return Provider.ContainsTemplate(templateName);
		}

		public byte[] CreateSampleForm(SampleFormConfiguration configuration)
		{
			return Provider.CreateSampleForm(configuration);
		}

		#endregion Public Methods
	}
}
