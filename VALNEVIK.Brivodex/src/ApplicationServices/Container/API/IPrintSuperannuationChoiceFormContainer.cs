/*
 * Container that exposes get-only custom lists for the superannuation choice form.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPrintSuperannuationChoiceFormContainer : IObjectContainer
    {
        IEnumerable<ICustomList> CustomList { get; }
    }
}
