using System;

namespace VALNEVIK.Brivodex.API.Core
{
    /// <summary>
    /// A business entity as the services hand it out: its record id and its unique id.
    /// </summary>
    public interface IBusinessObject
    {
        int Id { get; }
        Guid UID { get; }
    }
}
