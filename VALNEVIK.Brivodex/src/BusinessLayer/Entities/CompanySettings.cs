/*
 * Company settings entity holding a single flag, ExcludeARLForms.
 */
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class CompanySettings : IIntCompanySettings
    {
        public bool ExcludeARLForms { get; set; }
    }
}
