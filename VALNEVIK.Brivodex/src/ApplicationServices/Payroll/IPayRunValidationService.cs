/*
 * Declares pay run validation over any object. It can check the whole object, one named property,
 * or several named properties. It can also check the object with reference data, either as an
 * aggregate or plainly. A last member lists the business rule descriptors for a type.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Payroll
{
    public interface IPayRunValidationService : IService
    {
        IEnumerable<IValidationResult> Validate(object entity);
        IEnumerable<IValidationResult> Validate(object entity, string propertyName);
        IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames);
        IEnumerable<IValidationResult> ValidateAggregate(object entity, IPayRunValidationReferenceData referenceData);
        IEnumerable<IValidationResult> Validate(object entity, IPayRunValidationReferenceData referenceData);
        IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type);
    }
}
