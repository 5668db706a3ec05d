/*
 * A card record holding an int Id and a Guid UID.
 */
using System;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class Card : ISAPICard
    {
        public int Id { get; set; }

        public Guid UID { get; set; }
    }
}
