/*
 * Declares what a form creator offers: creating a form as bytes in one call, with or without a
 * contact template name and default template type, and a two-step extensible form whose
 * object-typed master comes from one call and is passed to the finishing call.
 */
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.RF.API.FormTemplates;


namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{

    public interface IFormCreator
    {
        #region Public Members

        byte[] CreateForm(IFormInput formInput, FormCategories formCategory, FormSubCategories formSubcategory);

        byte[] CreateForm(IFormInput formInput, string contactTemplateName, FormCategories formCategory, FormSubCategories formSubcategory, FormTemplateType defaultTemplate);

        object CreateExtensibleForm(object master, IFormInput formInput, FormCategories formCategory, FormSubCategories formSubcategory);

        byte[] FinaliseExtensibleForm(object master, IFormInput formInput);

        #endregion
    }
}
