using System;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix
{
    /// <summary>
    /// The hours recorded against a record (by its unique id), printed as a monthly hours list after its form.
    /// </summary>
    public interface IFormAppendixData
    {
        Guid EntityUid { get; }

        string Title { get; }

        IDictionary<DateTime, decimal> Hours { get; }
    }
}
