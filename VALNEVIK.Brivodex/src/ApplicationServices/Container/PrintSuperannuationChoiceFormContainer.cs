/*
 * Holds a sequence of custom list entities for the superannuation choice form; only the class
 * itself can set it.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class PrintSuperannuationChoiceFormContainer : IPrintSuperannuationChoiceFormContainer
    {
        public IEnumerable<ICustomList> CustomList { get; private set; }
    }
}
