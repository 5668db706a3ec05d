/*
 * Product codes for a profile; None is the default, zero value.
 */
namespace VALNEVIK.Brivodex.API.Configuration
{
    public enum ProductCode
    {
        None,
        Brivodex1
    }
}
