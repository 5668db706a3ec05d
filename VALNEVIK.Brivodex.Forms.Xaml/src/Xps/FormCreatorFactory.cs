/*
 * Chooses and builds the form creator for a form category: invoices, statements and purchases each
 * get their own FormCreator subclass, and all of them share the company file given to the
 * factory's constructor. A new creator is made on every call, so no state passes from one call to
 * the next.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.RF.API.FormTemplates;


namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{
    #region Interface IFormCreatorFactory

    public interface IFormCreatorFactory
    {
        IFormCreator GetFormCreator(FormCategories formCategory);
    }

    #endregion

    public class FormCreatorFactory : IFormCreatorFactory
    {
        #region Constructors

        public FormCreatorFactory(ICompanyFile companyFile)
        {
            this.CompanyFile = companyFile;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Passed unchanged to every creator that GetFormCreator builds; only the constructor sets
        /// it.
        /// </summary>
        public ICompanyFile CompanyFile { get; private set; }

        public IFormCreator GetFormCreator(FormCategories formCategory)
        {
            IFormCreator result;

            switch (formCategory)
            {
                case FormCategories.Invoice:
                    result = new InvoiceFormCreator(this.CompanyFile);
                    break;
                case FormCategories.Statement:
                    result = new StatementFormCreator(this.CompanyFile);
                    break;
                case FormCategories.Purchase:
                    result = new PurchaseFormCreator(this.CompanyFile);
                    break;
                // Any other category, including a value outside the enum, ends in a service
                // exception rather than a null creator.
                default:
                    throw new VALNEVIK.Brivodex.API.BrivodexServiceException(VALNEVIK.Brivodex.API.ExceptionCodes.GENERATE_PDF_FORM_ERROR);
            }

            return result;
        } 

        #endregion
    }


}
