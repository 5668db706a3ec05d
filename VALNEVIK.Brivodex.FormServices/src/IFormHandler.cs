/*
 * Form renderer contract: final and draft forms as bytes, an extensible form built on a master
 * then finalised, selectable templates and sample forms.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.FormServices
{
    public interface IFormHandler
    {
        byte[] GetForm(IFormInput formInput);
        byte[] GetDraftForm(IFormInput formInput);
        object GetExtensibleForm(object master, IFormInput formInput);
        byte[] FinaliseExtensibleForm(object master, IFormInput formInput);
        IEnumerable<ISelectableTemplate> GetSelectableTemplates(string category, string subCategory);
        byte[] CreateSampleForm(SampleFormConfiguration configuration);
    }
}
