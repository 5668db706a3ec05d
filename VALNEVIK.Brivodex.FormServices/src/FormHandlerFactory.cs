/*
 * Chooses which form handler, DevExpress or XAML, serves a request for a company file. Selection
 * by form input asks a DevExpress provider whether the template is one of its own. Only when it is
 * not does it fall back to XAML, which is refused when the company settings exclude ARL forms. The
 * provider and that setting are each resolved on first use and cached on the factory.
 */
using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.FormServices;
using VALNEVIK.Brivodex.ApplicationServices.FormCreators;
using VALNEVIK.Brivodex.Forms.API;
using VALNEVIK.Brivodex.Forms.DevExpressForms;

using VALNEVIK.Brivodex.API;
using VALNEVIK.Brivodex.API.Forms;
using System.Diagnostics.CodeAnalysis;

namespace VALNEVIK.Brivodex.FormServices
{
	public class FormHandlerFactory : IFormHandlerFactory
	{
		private ICompanyFile _companyFile;
		private IDevExpressFormProvider _devExpressFormProvider;
		private bool? _excludeARLForms;

		#region Public Methods

		public FormHandlerFactory(ICompanyFile companyFile)
		{
			_companyFile = companyFile;
		}

		internal FormHandlerFactory(ICompanyFile companyFile, IDevExpressFormProvider devExpressFormProvider, bool excludeARLForms)
		{
			_companyFile = companyFile;
			_devExpressFormProvider = devExpressFormProvider;
			_excludeARLForms = excludeARLForms;
		}

		private IDevExpressFormProvider DevExpressFormProvider
		{
			get
			{
				if (_devExpressFormProvider == null)
				{
					_devExpressFormProvider = new DevExpressFormProvider(_companyFile);
				}

				return _devExpressFormProvider;
			}
		}

		/// <summary>
		/// Reads the ExcludeARLForms company setting once through the settings service and caches
		/// it in the nullable field; the internal constructor presets the field, which skips the
		/// lookup.
		/// </summary>
		private bool ExcludeARLForms
		{
			get
			{
				if (_excludeARLForms == null)
				{
					var settings = (IIntCompanySettings)_companyFile.Application.CreateService<ICompanySettingsService>(_companyFile).GetSettings();
					_excludeARLForms = settings.ExcludeARLForms;
				}

				return (bool)_excludeARLForms;
			}
		}

		public IFormHandler GetFormHandler(IFormInput formInput)
		{
			// A DevExpress template is served even when ARL forms are excluded, because the
			// exclusion check runs only after this test.
			if (DevExpressFormProvider.ContainsTemplate(formInput.TemplateName))
			{
				return GetDevExpressFormHandler();
			}

			if (ExcludeARLForms)
			{
				throw new BrivodexServiceException(ExceptionCodes.FORMS_ARL_NOT_A_OPTIONAL_PRODUCT);
			}

			return GetXamlFormHandler();
		}

		public IFormHandler GetFormHandler(TemplateType type)
		{
			switch (type)
			{
				case TemplateType.DevExpressTemplate:
					return GetDevExpressFormHandler();
				case TemplateType.XamlTemplate:
					return GetXamlFormHandler();
				// Any TemplateType value other than the two listed also gets a DevExpress handler.
				default:
					return GetDevExpressFormHandler();
			}
		}

		public IFormHandler GetXamlFormHandler()
		{
			return new XamlFormHandler(_companyFile);
		}

		public IFormHandler GetDevExpressFormHandler()
		{
			return new DevExpressFormHandler(_companyFile);
		}
		#endregion Public Methods
	}
}
