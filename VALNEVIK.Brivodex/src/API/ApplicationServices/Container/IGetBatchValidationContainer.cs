/*
 * An empty marker interface that declares no members at all.
 */
namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public interface IGetBatchValidationContainer
    {
    }
}
