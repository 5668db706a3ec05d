/*
 * Describes a business rule by the object type it applies to and by its parameters.
 */
using System;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.Core.Validation
{
    public interface IBusinessRuleDescriptor
    {
        Type ObjectType { get; }
        IEnumerable<RuleParameter> Parameters { get; }
    }
}
