using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Enums;

namespace VALNEVIK.Brivodex.Services.API.Entities
{
    /// <summary>
    /// A company's settings for one form template. Images holds the company images by CompanyImageType name.
    /// </summary>
    public interface IFormTemplateSettings
    {
        int Id { get; }

        string TemplateName { get; set; }

        bool IsDefault { get; set; }

        bool IsEditable { get; set; }

        HeaderBusinessDetailsStyle HeaderBusinessDetailsStyle { get; set; }

        IDictionary<string, byte[]> Images { get; set; }

        int? LogoImageId { get; }
    }
}
