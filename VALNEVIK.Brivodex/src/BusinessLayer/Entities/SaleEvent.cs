/*
 * A sale event record, stored by Id and serving three interfaces; OnlinePaymentMethod is null
 * until a value is set.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.Services.API.Events;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class SaleEvent : ISAPISaleEvent, ISaleEvent, IUidable
    {
        public int Id { get; set; }

        public Guid UID { get; set; }

        public OnlinePaymentMethods? OnlinePaymentMethod { get; set; }
    }
}
