using System;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// A session over a company file's data: its writes are kept until SubmitChanges, and dropped when it is
    /// disposed first.
    /// </summary>
    public interface IUnitOfWork : IDataSession, IDisposable
    {
        void SubmitChanges();
    }
}
