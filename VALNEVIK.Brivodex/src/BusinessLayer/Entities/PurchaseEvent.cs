/*
 * A purchase event record, stored under its Id, which Insert assigns.
 */
using System;
using VALNEVIK.Brivodex.Services.API.Events;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class PurchaseEvent : ISAPIPurchaseEvent
    {
        public int Id { get; set; }

        public Guid UID { get; set; }
    }
}
