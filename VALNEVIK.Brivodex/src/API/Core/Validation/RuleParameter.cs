/*
 * Serializable rule parameter whose three members are all strings, so Type names a type as text
 * and not as a System.Type. Members serialize in the order Name, Type, Value.
 */
using System;
using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.API.Core.Validation
{
    /// <summary>
    /// One named parameter of a business rule.
    /// </summary>
    [DataContract(Name = "RuleParameter", Namespace = "https://valnevik.com/services/api/core/validation")]
    public class RuleParameter
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public string Type { get; set; }

        [DataMember(Order = 3)]
        public string Value { get; set; }
    }
}
