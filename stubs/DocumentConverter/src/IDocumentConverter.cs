// Stand-in for the product's document converter contract (not shipped).
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Forms
{
    public interface IDocumentConverter
    {
        byte[] ConvertXpsToPdf(byte[] xps);
    }
}
