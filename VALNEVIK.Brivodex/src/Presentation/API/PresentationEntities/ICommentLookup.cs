/*
 * Has no members; a reference of this type is also an ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICommentLookup : ILookupKey
    {
    }
}
