/*
 * Declares an object container holding pay run parameters, which can be read and replaced.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.DTO;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IStartPayRunContainer : IObjectContainer
    {
        IPayRunParameters PayRunParameters { get; set; }
    }
}
