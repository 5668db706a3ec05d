/*
 * A company image record: its id, a type string, the image bytes and a default flag.
 */
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class CompanyImages : ISAPICompanyImages
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public byte[] Image { get; set; }

        public bool IsDefault { get; set; }
    }
}
