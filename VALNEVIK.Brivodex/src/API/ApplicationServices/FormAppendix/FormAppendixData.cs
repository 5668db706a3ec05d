/*
 * Settable implementation of IFormAppendixData that adds an integer Id. Hours maps each date to a
 * decimal hour count and starts null.
 */
using System;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix
{
    public class FormAppendixData : IFormAppendixData
    {
        public int Id { get; set; }

        public Guid EntityUid { get; set; }

        public string Title { get; set; }

        public IDictionary<DateTime, decimal> Hours { get; set; }
    }
}
