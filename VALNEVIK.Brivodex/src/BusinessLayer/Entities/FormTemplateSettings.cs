/*
 * A plain record of a form template's settings, stored by Id and found by TemplateName or
 * IsDefault.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class FormTemplateSettings : ISAPIFormTemplateSettings
    {
        public int Id { get; set; }

        public string TemplateName { get; set; }

        public bool IsDefault { get; set; }

        public bool IsEditable { get; set; }

        public HeaderBusinessDetailsStyle HeaderBusinessDetailsStyle { get; set; }

        /// <summary>
        /// Reads copy records shallowly, so each copy shares this dictionary with the stored
        /// record.
        /// </summary>
        public IDictionary<string, byte[]> Images { get; set; }

        public int? LogoImageId { get; set; }
    }
}
