// Stand-in for the DevExpress forms engine's appendix renderers: picks the renderer of an appendix template type.
using System;
using VALNEVIK.Brivodex.RF.API.FormTemplates;

namespace VALNEVIK.Brivodex.Forms.DevExpressForms.FormCreators.FormAppendix
{
    public class FormAppendixPdfRendererResolver
    {
        /// <summary>
        /// The type is a FormTemplateType value; only the monthly hours list has a renderer.
        /// </summary>
        public IFormAppendixPdfRenderer Resolve(int appendixTemplateType)
        {
            if ((FormTemplateType)appendixTemplateType == FormTemplateType.MonthlyHoursList)
            {
                return new MonthlyHoursListPdfRenderer();
            }
            throw new NotSupportedException("No appendix renderer for template type " + appendixTemplateType + ".");
        }
    }
}
