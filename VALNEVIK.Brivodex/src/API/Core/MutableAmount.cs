/*
 * Data-contract amount in which only Value is publicly settable. The other three members have
 * private setters, so outside code can only read them as the serializer filled them in. A new
 * instance holds zeros and a null currency id.
 */
using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.API.Core
{
    /// <summary>
    /// An amount whose value the caller may change.
    /// </summary>
    [DataContract(Name = "MutableAmount", Namespace = "https://valnevik.com/services/api/core")]
    public class MutableAmount : IMutableAmount
    {
        [DataMember(Order = 1)]
        public decimal Value { get; set; }

        [DataMember(Order = 2)]
        public decimal ValueInLocalCurrency { get; private set; }

        [DataMember(Order = 3)]
        public int? ForeignCurrencyId { get; private set; }

        [DataMember(Order = 4)]
        public decimal CurrencyExchangeRate { get; private set; }
    }
}
