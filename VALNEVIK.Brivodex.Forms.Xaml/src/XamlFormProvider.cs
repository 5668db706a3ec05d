/*
 * Resolves string category and subcategory names into form enums and hands form generation to a
 * per-category creator. It also lists the templates a caller may choose. Category and subcategory
 * strings are matched against directory names from FormTypesUtil, and an unknown name raises a
 * service exception before any creator runs. The creator factory and template helper are built
 * lazily from the company file unless the internal constructor supplies them. Full rendering runs
 * on a dedicated STA thread while the caller blocks on the result; the extensible path builds up a
 * master document across calls and then finalises it to bytes.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.Forms.API;
using VALNEVIK.Brivodex.Forms.DataFactory;
using VALNEVIK.Brivodex.Forms.Xaml.Xps;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace VALNEVIK.Brivodex.Forms.Xaml
{
    public class XamlFormProvider : IXamlFormProvider
    {
        ICompanyFile _companyFile;
        IFormCreatorFactory _formCreatorFactory;
        IFormDataModelFactoryHelper _formDataModelFactoryHelper;

        /// <summary>
        /// Built on first access from the company file, so a factory passed to the internal
        /// constructor is kept and never replaced.
        /// </summary>
        IFormCreatorFactory FormCreatorFactory
        {
            get
            {
                if (this._formCreatorFactory == null)
                {
                    this._formCreatorFactory = new FormCreatorFactory(this._companyFile);
                }
                return this._formCreatorFactory;
            }
        }

        /// <summary>
        /// Lazily created the same way as FormCreatorFactory; a helper given to the internal
        /// constructor takes precedence.
        /// </summary>
        IFormDataModelFactoryHelper FormDataModelFactoryHelper
        {
            get
            {
                if (this._formDataModelFactoryHelper == null)
                {
                    this._formDataModelFactoryHelper = new FormDataModelFactoryHelper(this._companyFile);
                }
                return this._formDataModelFactoryHelper;
            }
        }

        public XamlFormProvider(ICompanyFile companyFile)
        {
            this._companyFile = companyFile;
        }

        /// <summary>
        /// Lets callers supply the factory and helper directly; passing null for either falls back
        /// to lazy creation on first use.
        /// </summary>
        internal XamlFormProvider(ICompanyFile companyFile, IFormCreatorFactory formCreatorFactory, IFormDataModelFactoryHelper formDataModelFactoryHelper)
        {
            this._companyFile = companyFile;
            this._formCreatorFactory = formCreatorFactory;
            this._formDataModelFactoryHelper = formDataModelFactoryHelper;
        }

        /// <summary>
        /// Every listed template is reported as not selected, and names come from GetTemplateNames,
        /// so excluded template types never appear.
        /// </summary>
        public IEnumerable<ISelectableTemplate> GetSelectableTemplates(string category, string subCategory)
        {
            return GetTemplateNames(category, subCategory).Select(t =>
                new SelectableTemplate(t.Name, false));
        }

        /// <summary>
        /// Both names are trimmed and compared ignoring case under invariant culture, so " Invoice
        /// " matches "invoice". An unknown category or subcategory throws rather than returning
        /// false.
        /// </summary>
        public bool ContainsTemplate(string templateName, string category, string subCategory)
        {
            return GetTemplateNames(category, subCategory).Any(t =>
                t.Name.Trim().Equals(templateName.Trim(), System.StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// The subcategory lookup needs the resolved category enum, so the category must be
        /// resolved first.
        /// </summary>
        IEnumerable<TemplateName> GetTemplateNames(string category, string subCategory)
        {
            FormCategories formCategory = GetFormCategory(category);
            FormSubCategories formSubCategory = GetFormSubCategory(formCategory, subCategory);
            return FormDataModelFactoryHelper.GetFormTemplateDefinitions(formCategory, formSubCategory)
            .Where(IsSelectableTemplate)
            .Select(def =>
                new TemplateName(def.FormTemplateName));
        }

        /// <summary>
        /// Null definitions and monthly hours list templates are kept out of the selectable list.
        /// </summary>
        private static bool IsSelectableTemplate(VALNEVIK.Brivodex.RF.API.FormTemplates.FormTemplateDefinition definition)
        {
            return definition != null && definition.TemplateType != FormTemplateType.MonthlyHoursList;
        }

        public byte[] GetDraftForm(IFormInput formInput)
        {
            throw new System.NotImplementedException(); //Draft forms only exist on the .NET classic
        }

        /// <summary>
        /// Blocks the calling thread until the STA worker finishes; a failure inside GetDocument
        /// surfaces here wrapped in an AggregateException by Result.
        /// </summary>
        public byte[] GetForm(IFormInput formInput)
        {
            return StartGetDocumentTask(formInput).Result;
        }

        /// <summary>
        /// The master object is passed through unchanged to the category's creator, and the object
        /// returned is what the caller hands back on the next call and finally to
        /// FinaliseExtensibleForm.
        /// </summary>
        public object GetExtensibleForm(object master, IFormInput formInput)
        {
            FormCategories formCategory = GetFormCategory(formInput.Category);
            FormSubCategories formSubcategory = GetFormSubCategory(formCategory, formInput.SubCategory);
            return FormCreatorFactory.GetFormCreator(formCategory).CreateExtensibleForm(master, formInput, formCategory, formSubcategory);
        }

        /// <summary>
        /// Only the category is resolved, because finalising needs just the matching creator and
        /// not the subcategory.
        /// </summary>
        public byte[] FinaliseExtensibleForm(object master, IFormInput formInput)
        {
            FormCategories formCategory = GetFormCategory(formInput.Category);
            return FormCreatorFactory.GetFormCreator(formCategory).FinaliseExtensibleForm(master, formInput);
        }

        /// <summary>
        /// Takes the first template info whose category enum and subcategory directory name both
        /// match; this match is exact and case sensitive, unlike the template name checks.
        /// </summary>
        FormSubCategories GetFormSubCategory(FormCategories category, string subCategory)
        {
            FormTemplateInfo templateInfo = FormTypesUtil.GetFormTemplateInfos(info =>
                info.Category == category
                && info.FormSubCategoryDirectoryName == subCategory)
                .FirstOrDefault();
            if (templateInfo == null)
            {
                throw new VALNEVIK.Brivodex.API.BrivodexServiceException(VALNEVIK.Brivodex.API.ExceptionCodes.FormsServiceInvalidFormSubCategory);
            }
            return templateInfo.SubCategory;
        }

        /// <summary>
        /// Matches the string exactly against category directory names and returns the enum of the
        /// first hit.
        /// </summary>
        FormCategories GetFormCategory(string category)
        {
            FormTemplateInfo templateInfo = FormTypesUtil
                .GetFormTemplateInfos(info => info.FormCategoryDirectoryName == category)
                .FirstOrDefault();
            if (templateInfo == null)
            {
                throw new VALNEVIK.Brivodex.API.BrivodexServiceException(VALNEVIK.Brivodex.API.ExceptionCodes.FormsServiceInvalidFormCategory);
            }
            return templateInfo.Category;
        }

        /// <summary>
        /// Runs on the worker thread created by StartGetDocumentTask, so the lookups and the
        /// rendering all happen off the caller's thread.
        /// </summary>
        byte[] GetDocument(IFormInput formInput)
        {
            FormCategories formCategory = GetFormCategory(formInput.Category);
            FormSubCategories formSubcategory = GetFormSubCategory(formCategory, formInput.SubCategory);
            return FormCreatorFactory.GetFormCreator(formCategory).CreateForm(formInput, formCategory, formSubcategory);
        }

        /// <summary>
        /// The TaskCompletionSource carries either the bytes or the exception back from the worker
        /// thread, so an exception on the worker is not lost.
        /// </summary>
        Task<byte[]> StartGetDocumentTask(IFormInput formInput)
        {
            TaskCompletionSource<byte[]> tcs = new TaskCompletionSource<byte[]>();

            Thread getDocumentThread = new Thread(() =>
            {
                try
                {
                    byte[] pdfBytes = GetDocument(formInput);
                    tcs.SetResult(pdfBytes);
                }
                catch (System.Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            // Must be set before Start, because the WPF document objects used in rendering need a
            // single-threaded apartment.
            getDocumentThread.SetApartmentState(ApartmentState.STA);
            getDocumentThread.Start();
            return tcs.Task;
        }

        public byte[] CreateSampleForm(SampleFormConfiguration configuration)
        {
            throw new System.NotImplementedException();
        }
    }
}
