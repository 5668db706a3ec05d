/*
 * A purchase order record; the store keys it by Id, set on Insert.
 */
using System;
using VALNEVIK.Brivodex.Services.API.OrderQuotes;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class PurchaseOrder : ISAPIPurchaseOrder
    {
        public int Id { get; set; }

        public Guid UID { get; set; }
    }
}
