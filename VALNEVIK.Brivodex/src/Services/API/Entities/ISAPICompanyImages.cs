/*
 * Company image whose image bytes, unlike those of ICompanyImages, can be replaced.
 */
namespace VALNEVIK.Brivodex.Services.API.Entities
{
    public interface ISAPICompanyImages : ICompanyImages
    {
        new byte[] Image { get; set; }
    }
}
