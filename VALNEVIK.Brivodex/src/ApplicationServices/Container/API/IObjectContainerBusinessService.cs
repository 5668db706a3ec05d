/*
 * Validating form of ProcessContainer, which returns a bool and hands back validation results
 * through its out parameter.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IObjectContainerBusinessService<TContainer> : IService
    {
        bool ProcessContainer(TContainer container, out IEnumerable<IValidationResult> results);
    }
}
