using System;

namespace VALNEVIK.Brivodex.ServiceModel
{
    /// <summary>
    /// The contract a service class is published under as a service endpoint.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EndpointContractAttribute : Attribute
    {
        public EndpointContractAttribute(Type contractType)
        {
            ContractType = contractType;
        }

        public Type ContractType { get; }
    }
}
