using System;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix
{
    public interface IFormAppendixDataService : IServiceBase
    {
        /// <summary>
        /// Null when nothing is recorded for the record.
        /// </summary>
        IFormAppendixData GetFormAppendixData(Guid entityUid);
    }
}
