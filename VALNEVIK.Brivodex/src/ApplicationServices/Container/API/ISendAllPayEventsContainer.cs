/*
 * Declares an object container whose only added member is a read-only Guid, UID.
 */
using System;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISendAllPayEventsContainer : IObjectContainer
    {
        Guid UID { get; }
    }
}
