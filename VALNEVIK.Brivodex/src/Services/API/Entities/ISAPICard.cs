using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.Services.API.Entities
{
    /// <summary>
    /// A customer, supplier or employee card.
    /// </summary>
    public interface ISAPICard : IAggregateRoot
    {
    }
}
