using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.Services.API.Events
{
    /// <summary>
    /// A sale (invoice).
    /// </summary>
    public interface ISAPISaleEvent : IAggregateRoot
    {
    }
}
