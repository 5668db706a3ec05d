// Stand-in for the report and form engine's appendix rule: which forms take an appendix, and the record it is for.
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.RF.API.FormTemplates;

namespace VALNEVIK.Brivodex.RF.Data.Models.FormsDataModels.Composition
{
    public static class FormAppendixTemplatePolicy
    {
        /// <summary>
        /// Service invoices bill hours, so they take the monthly hours list.
        /// </summary>
        public static bool IsAppendixCandidate(FormTemplateDefinition formDefinition)
        {
            return formDefinition.TemplateType == FormTemplateType.ServicesInvoice;
        }

        /// <summary>
        /// The unique id of the record a form model shows; null for a model without one.
        /// </summary>
        public static Guid? GetUid(object formModel)
        {
            return (formModel as IUidable)?.UID;
        }
    }
}
