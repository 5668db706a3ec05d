/*
 * Wraps a container of type TContainer and exposes it read-only as ObjectContainer.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ICompositeObject<TContainer>
    {
        TContainer ObjectContainer { get; }
    }
}
