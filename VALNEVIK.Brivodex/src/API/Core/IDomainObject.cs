/*
 * An object that raises ObjectPropertyChanged when one of its properties changes.
 */
using System.ComponentModel;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface IDomainObject
    {
        event PropertyChangedEventHandler ObjectPropertyChanged;
    }
}
