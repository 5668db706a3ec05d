using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.Services.API.Events
{
    /// <summary>
    /// A purchase (bill).
    /// </summary>
    public interface ISAPIPurchaseEvent : IAggregateRoot
    {
    }
}
