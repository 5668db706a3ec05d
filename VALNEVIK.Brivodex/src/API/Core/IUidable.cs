using System;

namespace VALNEVIK.Brivodex.API.Core
{
    /// <summary>
    /// A record known by a unique id.
    /// </summary>
    public interface IUidable
    {
        Guid UID { get; }
    }
}
