/*
 * Exposes form generation for a company file: drafts, final forms, sample forms, extensible forms,
 * appendix PDFs and template listings. Requests for a specific document first confirm that the
 * referenced record exists, then run the chosen handler under the company file's culture. Handler
 * choice is delegated to a factory created on first use, which picks DevExpress or XAML per
 * template. Template listings merge results from both handlers, and the ARL exclusion setting is
 * read once and cached for CanGenerateForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.ApplicationServices.Core;
using VALNEVIK.Brivodex.BusinessLayer.Core;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Utilities;
using VALNEVIK.Brivodex.DataAccessLayer.Data;
using VALNEVIK.Brivodex.Forms.DevExpressForms.FormCreators.FormAppendix;
using VALNEVIK.Brivodex.FormServices;
using VALNEVIK.Brivodex.ServiceModel;
using VALNEVIK.Brivodex.Services.API.Core;
using VALNEVIK.Brivodex.Services.API.Entities;
using VALNEVIK.Brivodex.Services.API.Events;
using VALNEVIK.Brivodex.Services.API.OrderQuotes;

namespace VALNEVIK.Brivodex.FormServices
{
	[RegisterProfiledType(typeof(IFormService))]
	[EndpointContract(typeof(IFormService))]
	public class FormService : ApplicationServiceBase, IFormService
	{
		private const string INVOICES_CATEGORY = "Invoices";
		private const string STATEMENTS_CATEGORY = "Statements";
		private const string PURCHASE_CATEGORY = "PurchaseOrders";

		#region Properties and constructor

		private IFormHandlerFactory _formHandlerFactory;

		/// <summary>
		/// Creates the factory on first use unless the internal constructor already supplied one.
		/// </summary>
		private IFormHandlerFactory FormHandlerFactory
		{
			get
			{
				if (_formHandlerFactory == null)
				{
					_formHandlerFactory = new FormHandlerFactory(CompanyFile);
				}
				return _formHandlerFactory;
			}
		}

		private bool? _excludeARLForms;

		/// <summary>
		/// Follows the same pattern as the factory: the setting is fetched once per service
		/// instance and cached in the nullable field.
		/// </summary>
		private bool ExcludeARLForms
		{
			get
			{
				if (_excludeARLForms == null)
				{
					var settings = (IIntCompanySettings)CompanyFile.Application.CreateService<ICompanySettingsService>(CompanyFile).GetSettings();
					_excludeARLForms = settings.ExcludeARLForms;
				}

				return (bool)_excludeARLForms;
			}
		}

		// Test constructor to allow the file to be mocked
		internal FormService(ICompanyFile companyFile, IFormHandlerFactory formHandlerFactory, bool excludeARLForms) : this(companyFile)
		{
			_formHandlerFactory = formHandlerFactory;
			_excludeARLForms = excludeARLForms;
		}

		public FormService(ICompanyFile companyFile) : base(companyFile)
		{}
		#endregion Properties and constructor

		/// <summary>
		/// Lists the categories CanGenerateForm treats as supported; matching against them ignores
		/// case.
		/// </summary>
		string[] ImplementedCategories = new string[]
		{ 
			INVOICES_CATEGORY,
			STATEMENTS_CATEGORY,
			PURCHASE_CATEGORY
		};

		public byte[] CreateFormAppendixPdf(int appendixTemplateType, IFormAppendixData appendixData)
		{
			// The resolver maps the numeric appendix template type to a renderer, which turns the
			// appendix data into PDF bytes.
			var rendererResolver = new FormAppendixPdfRendererResolver();

			var renderer = rendererResolver.Resolve(appendixTemplateType);

			return renderer.Render(appendixData);
		}

		public IEnumerable<ISelectableTemplate> GetFilteredTemplates(string category, string subCategory)
		{

			// Enumerable.Union drops templates that compare equal under default equality, with
			// DevExpress entries listed first.
			return FormHandlerFactory.GetDevExpressFormHandler().GetSelectableTemplates(category, subCategory).Union(
				FormHandlerFactory.GetXamlFormHandler().GetSelectableTemplates(category, subCategory));
		}

		public ISalesTemplates GetSalesTemplates()
		{
			// Both casts require the factory's handlers to also implement the XAML-specific and
			// DevExpress-specific interfaces.
			var arlSalesTemplates = ((IXamlFormHandler)FormHandlerFactory.GetXamlFormHandler()).GetSalesTemplates();

			return new SalesTemplates(((IDevExpressFormHandler)FormHandlerFactory.GetDevExpressFormHandler()).GetTemplateDetails(), arlSalesTemplates);
		}

		public byte[] GetDraftForm(IFormInput formInput)
		{
			if (!FormExists(formInput))
			{
				throw new BrivodexServiceException(ExceptionCodes.FORMS_FORM_DOES_NOT_EXIST);
			}
			byte[] formOutput = null;
			// The lambda returns nothing, so the handler's result is captured in a local and
			// returned after the culture-scoped call completes.
			LocalisationHelper.ExecuteWithCultureInfo(CompanyFile.Culture.CultureInfo, () =>
			{
				formOutput = FormHandlerFactory.GetFormHandler(formInput).GetDraftForm(formInput);
			});

			return formOutput;
		}

		public byte[] GetForm(IFormInput formInput)
		{
			if (!FormExists(formInput))
			{
				throw new BrivodexServiceException(ExceptionCodes.FORMS_FORM_DOES_NOT_EXIST);
			}

			byte[] formOutput = null;
			LocalisationHelper.ExecuteWithCultureInfo(CompanyFile.Culture.CultureInfo, () =>
			{
				formOutput = FormHandlerFactory.GetFormHandler(formInput).GetForm(formInput);
			});

			return formOutput;
		}

		public byte[] CreateSampleForm(SampleFormConfiguration configuration)
		{
			byte[] sampleForm = null;

			LocalisationHelper.ExecuteWithCultureInfo(CompanyFile.Culture.CultureInfo, () =>
			{
				// Sample forms have no source record, so there is no existence check. The handler
				// is chosen by the configured template type rather than by template name.
				sampleForm = FormHandlerFactory.GetFormHandler(configuration.TemplateType).CreateSampleForm(configuration);
			});

			return sampleForm;
		}

		public object GetExtensibleForm(object master, IFormInput formInput)
		{
			if (!FormExists(formInput))
			{
				throw new BrivodexServiceException(ExceptionCodes.FORMS_FORM_DOES_NOT_EXIST);
			}
			object form = null;
			LocalisationHelper.ExecuteWithCultureInfo(CompanyFile.Culture.CultureInfo, () =>
			{
				form = FormHandlerFactory.GetFormHandler(formInput).GetExtensibleForm(master, formInput);
			});

			return form;
		}

		public byte[] FinaliseExtensibleForm(object master, IFormInput formInput)
		{
			byte[] form = null;
			LocalisationHelper.ExecuteWithCultureInfo(CompanyFile.Culture.CultureInfo, () =>
			{
				// Unlike the other form methods, finalising goes straight to the handler without
				// an existence check.
				form = FormHandlerFactory.GetFormHandler(formInput).FinaliseExtensibleForm(master, formInput);
			});
			return form;
		}

		private bool FormExists(IFormInput formInput)
		{
			// Each known input type maps to the aggregate that holds its record. For example, an
			// invoice input looks up a sale event by Id, and both statement kinds look up a card.
			if (formInput is InvoiceFormInput)
			{
				return ItemExists<ISAPISaleEvent>(formInput.Id);
			}
			if (formInput is QuoteFormInput)
			{
				return ItemExists<ISAPISaleQuote>(formInput.Id);
			}
			if (formInput is BillFormInput)
			{
				return ItemExists<ISAPIPurchaseEvent>(formInput.Id);
			}
			if (formInput is PurchaseOrderFormInput)
			{
				return ItemExists<ISAPIPurchaseOrder>(formInput.Id);
			}
			if (formInput is InvoiceStatementFormInput ||
				formInput is ActivityStatementFormInput)
			{
				return ItemExists<ISAPICard>(formInput.Id);
			}
			// Input types not listed are treated as existing and are not looked up.
			return true;
		}

		private bool ItemExists<T>(int id) where T : IAggregateRoot
		{
			ISAPICompanyFile companyFile = (ISAPICompanyFile)CompanyFile;
			// The unit of work is opened only for the lookup and is disposed before either result
			// is returned.
			using (IUnitOfWork uow = companyFile.GetNewUnitOfWork())
			{
				var item = companyFile.RepositoryFactory.GetRepository<T>().GetItemById(uow, id);
				if (item == null)
				{
					return false;
				}
			}
			return true;
		}

	    public bool CanGenerateForm(string templateName, string category, string subCategory)
	    {
            // For example, "invoices" matches Invoices; any other category returns false without
            // consulting a handler.
            if (ImplementedCategories.Contains(category, StringComparer.InvariantCultureIgnoreCase))
            {
                var formHandler = (IDevExpressFormHandler)FormHandlerFactory.GetDevExpressFormHandler();
                var isFormGeneratedByDevExpress = formHandler.ContainsTemplate(templateName);

                // The form does exist we can return true straight away.
                if (isFormGeneratedByDevExpress)
	            {
	                return true;
	            }

                // If the form doesn't exist and ARL forms are excluded throw an error
                if (ExcludeARLForms && !isFormGeneratedByDevExpress)
                {
                    throw new BrivodexServiceException(ExceptionCodes.FORMS_ARL_NOT_A_OPTIONAL_PRODUCT);
                }

                // then the form doesn't exist
                return false;
            }

	        return false;
	    }
	}
}
