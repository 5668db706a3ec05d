/*
 * Renders form data into WPF fixed documents, writes them out as XPS and converts that to PDF
 * bytes, adding an optional appendix for invoices. A subclass supplies the printing parameters.
 * This base class picks a template definition, asks the helper for one data model per record,
 * renders each model into pages and merges the pages into one document. Invoice forms get a
 * payment section after each record's pages and may receive appendix pages after conversion. The
 * extensible path keeps merging records into a caller-held master FixedDocument across calls and
 * only converts to PDF when FinaliseExtensibleForm is called.
 */
using VALNEVIK.Brivodex.API;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.API.Services.Accounting;
using VALNEVIK.Brivodex.API.Services.Forms;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Forms.DataFactory;
using VALNEVIK.Brivodex.Presentation.API;
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices;
using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Brivodex.RF.Data.Models.FormsDataModels.Composition;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Documents;

namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{
    /// <summary>
    /// Subclasses only decide how printing parameters are built for a form input; template choice,
    /// rendering, merging and conversion all happen here.
    /// </summary>
    public abstract class FormCreator : IFormCreator
    {
        ICompanyFile _companyFile = null;

        protected IFormDataModelFactoryHelper _helper { get; private set; }
        protected IXpsCreator _xpsCreator { get; private set; }
        protected IDocumentConverter _docConverter { get; private set; }
        readonly IFormAppendixPdfComposer _formAppendixPdfComposer;
        
        /// <summary>
        /// Passed both to the printing metadata and to every page view, so each rendering path
        /// produces a single copy.
        /// </summary>
        const int PrintedCopies = 1;

        /// <summary>
        /// Maps a subcategory to the template type used when no template name is given. For
        /// subcategories absent here, the callers pass default(FormTemplateType) instead.
        /// </summary>
        Dictionary<FormSubCategories, FormTemplateType> DefaultTemplateTypes = new Dictionary<FormSubCategories, FormTemplateType>()
        {
            { FormSubCategories.PurchaseOrder, FormTemplateType.PurchaseOrder },
            { FormSubCategories.Quote, FormTemplateType.Quote },
            { FormSubCategories.Invoice, FormTemplateType.ServicesInvoice },
            { FormSubCategories.CustomerStatement, FormTemplateType.CustomerStatementV2 },
            { FormSubCategories.TimeSheets, FormTemplateType.Timesheet },
            { FormSubCategories.Job, FormTemplateType.JobDockets },
        };

        /// <summary>
        /// Builds the real collaborators from the company file; the internal overload accepts
        /// substitutes and supplies a default only for the appendix composer.
        /// </summary>
        public FormCreator(ICompanyFile companyFile)
        {
            this._companyFile = companyFile;
            this._helper = new FormDataModelFactoryHelper(_companyFile);
            this._xpsCreator = new XpsCreator();
            this._docConverter = new DocumentConverter();
            this._formAppendixPdfComposer = new FormAppendixPdfComposer();
        }

        internal FormCreator(
            ICompanyFile companyFile, 
            IFormDataModelFactoryHelper helper, 
            IXpsCreator xpsCreator, 
            IDocumentConverter docConverter,
            IFormAppendixPdfComposer formAppendixPdfComposer = null)
        {
            this._companyFile = companyFile;
            this._helper = helper;
            this._xpsCreator = xpsCreator;
            this._docConverter = docConverter;
            this._formAppendixPdfComposer = formAppendixPdfComposer ?? new FormAppendixPdfComposer();
        }

        /// <summary>
        /// Looks up the default template type for the subcategory, then delegates with no contact
        /// template name, so selection falls back from the explicit name to the default type and
        /// then to the first definition.
        /// </summary>
        public byte[] CreateForm(IFormInput formInput, FormCategories formCategory, FormSubCategories formSubcategory)
        {
            FormTemplateType defaultTemplateType = default(FormTemplateType);
            if (DefaultTemplateTypes.ContainsKey(formSubcategory))
            {
                defaultTemplateType = DefaultTemplateTypes[formSubcategory];
            }

            return CreateForm(formInput, null, formCategory, formSubcategory, defaultTemplateType);
        }

        /// <summary>
        /// Printing parameters are built before the definition is chosen, so an invalid template
        /// name throws only after the subclass has produced its metadata.
        /// </summary>
        public byte[] CreateForm(IFormInput formInput, string contactTemplateName, FormCategories formCategory, FormSubCategories formSubcategory, FormTemplateType defaultTemplate)
        {
            // Get printing parameters
            IEnumerable<FormPrintingParams> printingParams = GetFormPrintingMetadata(formInput, PrintedCopies);

            // Get the form definition 
            var formDefinition = GetFormDefinition(formInput.TemplateName, contactTemplateName, formCategory, formSubcategory, defaultTemplate);

            // Create the form
            return CreateForm(printingParams, formDefinition, formInput);
        }

        protected abstract IEnumerable<FormPrintingParams> GetFormPrintingMetadata(IFormInput formInput, int copies);

        /// <summary>
        /// Steps run in order: data models per record, rendered fixed document, XPS bytes, PDF
        /// bytes, then the optional appendix.
        /// </summary>
        protected byte[] CreateForm(IEnumerable<FormPrintingParams> printingParams, FormTemplateDefinition formDefinition, IFormInput formInput)
        {
            // Checked before any data is gathered, so an image request fails without loading form
            // data.
            if (formInput.AsImage)
            {
                //Image renderings can't currently be run through the composition pipeline
                throw new System.NotImplementedException("Image renderings of ARL templates are not currently available.");
            }
            
            //Gather data and visuals
            IDictionary<FormDataParams, object> formModels = _helper.GetFormData(formDefinition, printingParams);
            // Fetched once per definition and reused for every record's page view.
            ICustomForm customForm = _helper.GetCustomForm(formDefinition);
            var entityUid = formModels.Any() ? formModels.First().Value as IUidable : null;

            //Compose form
            var fixedDocument = CreateFixedDocument(formModels, formDefinition, customForm, PrintedCopies, printingParams, formInput is IInvoiceFormInput);
  
            //Create XML
            byte[] xpsBytes = _xpsCreator.GetXps(fixedDocument);

            if (_companyFile.Application.ConfigurationSettings != null)
            {
                try
                {
                    var jsonSerializerSettings = new JsonSerializerSettings()
                    {
                        Error = delegate (object sender, ErrorEventArgs args)
                        {
                            args.ErrorContext.Handled = true;
                        }
                    };
                    string dataset = JsonConvert.SerializeObject(formModels, jsonSerializerSettings);
                }
                catch
                {
                    //Swallow exceptions - exception context stuff is for error messages anyway
                }
            }
            
            //Convert to PDF
            try
            {
                // Both the conversion and the appendix composition sit inside the try, so a
                // failure while appending is also reported as a conversion error naming the
                // template.
                var pdfBytes = _docConverter.ConvertXpsToPdf(xpsBytes);
                return AppendAdditionalPage(pdfBytes, formInput, formDefinition, formModels);
            }
            catch (Exception exception)
            {
                // For a template named "Service" the message reads "Forms Service - error
                // converting Service to Pdf", and the caught exception is passed along with it.
                string message = string.Format("Forms Service - error converting {0} to Pdf", formDefinition.FormTemplateName);
                throw new BrivodexApplicationException(ExceptionCodes.ReadOnlyMessage, exception, message);
            }
        }

        /// <summary>
        /// Composes an optional appendix PDF when the form is an invoice and the template is an
        /// appendix candidate. Pages are composed per form record so that each invoice in a
        /// multi record run receives its own appendix. Otherwise the original PDF is returned unchanged.
        /// </summary>
        private byte[] AppendAdditionalPage(
            byte[] pdfBytes,
            IFormInput formInput,
            FormTemplateDefinition formDefinition,
            IDictionary<FormDataParams, object> formModels)
        {
            // Each guard returns the input untouched: an empty PDF, non-invoice input, no data
            // models, or a template that is not an appendix candidate.
            if (pdfBytes == null || pdfBytes.Length == 0)
            {
                return pdfBytes;
            }

            if (!(formInput is IInvoiceFormInput))
            {
                return pdfBytes;
            }

            if (formModels == null || formModels.Count == 0)
            {
                return pdfBytes;
            }

            if (!FormAppendixTemplatePolicy.IsAppendixCandidate(formDefinition))
            {
                return pdfBytes;
            }

            // Both services are created lazily on the first record that has a Uid, so a run where
            // no model has a Uid creates neither service.
            IFormAppendixDataService appendixDataService = null;
            IFormService formService = null;
            byte[] composedPdf = pdfBytes;

            foreach (var formModelEntry in formModels)
            {
                //Models without a Uid cannot be matched to an appendix, so they are skipped
                var entityUid = FormAppendixTemplatePolicy.GetUid(formModelEntry.Value);
                if (!entityUid.HasValue)
                {
                    continue;
                }

                appendixDataService = appendixDataService
                    ?? _companyFile.Application.CreateService<IFormAppendixDataService>(_companyFile);
                formService = formService
                    ?? _companyFile.Application.CreateService<IFormService>(_companyFile);

                // Each call receives the PDF produced by the previous call, so appendices
                // accumulate in the dictionary's enumeration order; three invoices with Uids give
                // three chained compositions. The appendix is requested as a monthly hours list,
                // the same type that is hidden from selectable templates.
                composedPdf = _formAppendixPdfComposer.Compose(
                    composedPdf,
                    formModelEntry.Key.RecordId,
                    formDefinition.FormTemplateName,
                    FormTemplateType.MonthlyHoursList,
                    appendixDataService,
                    formService,
                    _docConverter,
                    entityUid.Value);
            }

            return composedPdf;
        }

        /// <summary>
        /// Uses the same default-type lookup as CreateForm and passes no contact template name.
        /// </summary>
        public object CreateExtensibleForm(object master, IFormInput formInput, FormCategories formCategory, FormSubCategories formSubcategory)
        {
            FormTemplateType defaultTemplateType = default(FormTemplateType);
            if (DefaultTemplateTypes.ContainsKey(formSubcategory))
            {
                defaultTemplateType = DefaultTemplateTypes[formSubcategory];
            }

            return CreateExtensibleForm(master, formInput, null, formCategory, formSubcategory, defaultTemplateType);
        }

        /// <summary>
        /// Mirrors the CreateForm flow, but returns an unconverted document instead of PDF bytes.
        /// </summary>
        object CreateExtensibleForm(object master, IFormInput formInput, string contactTemplateName, FormCategories formCategory, FormSubCategories formSubcategory, FormTemplateType defaultTemplate)
        {
            // Get printing parameters
            IEnumerable<FormPrintingParams> printingParams = GetFormPrintingMetadata(formInput, PrintedCopies);

            // Get the form definition 
            var formDefinition = GetFormDefinition(formInput.TemplateName, contactTemplateName, formCategory, formSubcategory, defaultTemplate);

            // Create the form
            return CreateExtensibleForm(master, printingParams, formDefinition, formInput is IInvoiceFormInput);
        }

        /// <summary>
        /// A master that is not a FixedDocument, including null, is replaced by this call's
        /// document rather than rejected. Otherwise this call's pages are merged into the master
        /// and the same instance is returned.
        /// </summary>
        protected object CreateExtensibleForm(object master, IEnumerable<FormPrintingParams> printingParams, FormTemplateDefinition formDefinition, bool isInvoice)
        {
            FixedDocument fixedDocument = master as FixedDocument;
            IDictionary<FormDataParams, object> formModels = _helper.GetFormData(formDefinition, printingParams);
            ICustomForm customForm = _helper.GetCustomForm(formDefinition);

            var childDocument = CreateFixedDocument(formModels, formDefinition, customForm, PrintedCopies, printingParams, isInvoice);

            if (fixedDocument == null)
            {
                fixedDocument = childDocument;
            }
            else
            {
                _xpsCreator.MergePrintDocuments(fixedDocument, childDocument);
            }
 
            return fixedDocument;
        }

        /// <summary>
        /// Unlike CreateExtensibleForm, a missing or wrong-type master is an error here. No
        /// appendix is composed on this path.
        /// </summary>
        public byte[] FinaliseExtensibleForm(object master, IFormInput formInput)
        {
            FixedDocument fixedDocument = master as FixedDocument;

            if (fixedDocument == null)
            {
                throw new BrivodexApplicationException(ExceptionCodes.ReadOnlyMessage, "Forms Service - master is not a FixedDocument");
            }

            //Create XML
            byte[] xpsBytes = _xpsCreator.GetXps(fixedDocument);

            //Convert to PDF
            try
            {
                return _docConverter.ConvertXpsToPdf(xpsBytes);
            }
            catch (Exception exception)
            {
                // Uses the input's template name, which can be empty when the default template was
                // chosen.
                string message = string.Format("Forms Service - error converting {0} to Pdf", formInput.TemplateName);
                throw new BrivodexApplicationException(ExceptionCodes.ReadOnlyMessage, exception, message);
            }
        }

        /// <summary>
        /// Selection order is the explicit template name (which must match, or the method throws),
        /// then the contact template name (ignored when nothing matches), then the first definition
        /// of the default type, then the first definition overall. Names are trimmed and compared
        /// ordinal ignoring case, so " quote " matches "Quote".
        /// </summary>
        FormTemplateDefinition GetFormDefinition(string templateName, string contactTemplateName, FormCategories formCategory, FormSubCategories formSubcategory, FormTemplateType defaultTemplate)
        {
            // We need to determine the correct template to print
            // Potentially there are multiple templates for one category
            // Some should be priority over others e.g. MPS and contact based
            var templateDefinitions = _helper.GetFormTemplateDefinitions(formCategory, formSubcategory);

            // An empty list has to throw here, because the final First() would otherwise fail with
            // a generic exception.
            if (!templateDefinitions.Any())
            {
                throw new BrivodexServiceException(ExceptionCodes.FormsServiceInvalidFormTemplateName, "Invalid Form Template Name");
            }
            FormTemplateDefinition formDefinition = null;

            if (!string.IsNullOrWhiteSpace(templateName))
            {
                formDefinition = templateDefinitions.FirstOrDefault(t => string.Equals(templateName.Trim(), t.FormTemplateName.Trim(), StringComparison.OrdinalIgnoreCase)); // customize template if template name specified
                if (formDefinition == null)
                {
                    throw new BrivodexServiceException(ExceptionCodes.FormsServiceInvalidFormTemplateName, "Invalid Form Template Name");
                }
                return formDefinition;
            }

            if (!string.IsNullOrWhiteSpace(contactTemplateName))
            {
                string trimmedTemplateName = contactTemplateName.Trim();
                formDefinition = templateDefinitions.FirstOrDefault(t => string.Equals(trimmedTemplateName, t.FormTemplateName.Trim(), StringComparison.OrdinalIgnoreCase));
            }

            // When the subcategory had no mapping, defaultTemplate is default(FormTemplateType),
            // so only definitions of that enum value match before the fallback to the first
            // definition.
            formDefinition = formDefinition
                ?? templateDefinitions.FirstOrDefault(t => t.TemplateType == defaultTemplate)
                ?? templateDefinitions.First();

            return formDefinition;
        }

        /// <summary>
        /// Records whose page view returns null are skipped. For invoices, each record's payment
        /// section is merged right after that record's pages, so pages stay grouped per record.
        /// </summary>
        FixedDocument CreateFixedDocument(IDictionary<FormDataParams, object> formModels, FormTemplateDefinition formDefinition, ICustomForm customForm, int copies, IEnumerable<FormPrintingParams> printingParameters, bool isInvoice)
        {
            FixedDocument fixedDocument = new FixedDocument();

            foreach (var formModel in formModels)
            {
                FixedDocument doc = GetPrintViewDocument(formDefinition, customForm, copies, formModel);
                if (doc != null)
                {
                    _xpsCreator.MergePrintDocuments(fixedDocument, doc);
                    if (isInvoice)
                    {
                        CreatePaymentOptionsDocument(formModel, formDefinition, customForm, copies, printingParameters, fixedDocument);
                    }
                }
            }

            return fixedDocument;
        }

        void CreatePaymentOptionsDocument(KeyValuePair<FormDataParams, object> formModel, FormTemplateDefinition formDefinition, 
            ICustomForm customForm, int copies, IEnumerable<FormPrintingParams> printingParams, FixedDocument baseDocument)
        {
            // Only non-MPS templates in the invoice category get a payment section.
            if (formDefinition.TemplateInfo.Category != FormCategories.Invoice || formDefinition.TemplateInfo.IsMPSForm)
            {
                return;
            }
            // Limited to the current record's parameters, so the payment section data is built for
            // this invoice only.
            printingParams = printingParams.Where(x => x.RecordId == formModel.Key.RecordId);
            bool isElectronicPaymentEnabled = false; 
            IOnlinePaymentSettingsContainerService paymentSettingsContainer = _companyFile.Application.CreateService<IOnlinePaymentSettingsContainerService>(_companyFile);
            // Electronic payment requires both online payment registration and a sale whose
            // payment method is the deposit account method. Otherwise the tax invoice payment
            // section is used.
            if (paymentSettingsContainer.GetOnlinePaymentSettingsContainer().OnlinePaymentsRegistrationStatus != RegistrationStatus.NotRegistered)
            {
                ISaleEvent saleEvent = _companyFile.Application.CreateService<ISaleEventService>(_companyFile).GetItemById(formModel.Key.RecordId);
                if (saleEvent.OnlinePaymentMethod.HasValue)
                {
                    if (saleEvent.OnlinePaymentMethod.Value == OnlinePaymentMethods.DepositAccountPaymentMethod)
                    {
                        isElectronicPaymentEnabled = true;
                    }
                }
            }

            // The filtered parameters are the same objects as in the caller's sequence, so these
            // assignments change them there too.
            foreach (var invoiceParams in printingParams)
            {
                (invoiceParams as FormInvoiceParams).TemplateDefinition = formDefinition;
                (invoiceParams as FormInvoiceParams).IsElectronicPaymentEnabled = isElectronicPaymentEnabled;
            }

            FormTemplateDefinition paymentForm = new FormTemplateDefinition(isElectronicPaymentEnabled ? FormTemplateType.PaymentSection : FormTemplateType.TaxInvoicePaymentSection);
            IDictionary<FormDataParams, object> invoiceParameters = _helper.GetFormData(paymentForm, printingParams);
            // SingleOrDefault expects at most one data entry for the record. More than one throws,
            // and none passes a default pair to the view model.
            var doc = GetPrintViewDocument(paymentForm, null, copies, invoiceParameters.SingleOrDefault());
            if (doc != null)
            {
                _xpsCreator.MergePrintDocuments(baseDocument, doc);
            };
        }

        /// <summary>
        /// The view model is disposed once its document has been produced; a null view model means
        /// the definition could not be rendered, which throws.
        /// </summary>
        FixedDocument GetPrintViewDocument(FormTemplateDefinition formDefinition, ICustomForm customForm, int copies, KeyValuePair<FormDataParams, object> formModel)
        {
            using (IFormWorkspaceViewModel workspaceViewModel = _helper.GetFormWorkspaceViewModel(formDefinition, customForm, formModel))
            {
                if (workspaceViewModel != null)
                {
                    // Print page mode is set before the print document is requested.
                    workspaceViewModel.SetViewMode(VALNEVIK.Brivodex.RF.API.Core.Views.ViewMode.PrintPage);
                    return workspaceViewModel.GetPrintViewDocument(copies);
                }
            }
            throw new BrivodexServiceException(ExceptionCodes.FormsServiceInvalidFormTemplateName, "Invalid Form Category/SubCategory");
        }
    }
}
