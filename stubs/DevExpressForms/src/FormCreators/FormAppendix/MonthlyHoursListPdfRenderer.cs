// Stand-in for the DevExpress forms engine's monthly hours list: one PDF page listing the hours by day, with the total.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;

namespace VALNEVIK.Brivodex.Forms.DevExpressForms.FormCreators.FormAppendix
{
    public class MonthlyHoursListPdfRenderer : IFormAppendixPdfRenderer
    {
        public byte[] Render(IFormAppendixData appendixData)
        {
            var lines = new List<string> { "Monthly Hours List", appendixData.Title };
            lines.AddRange(appendixData.Hours.OrderBy(h => h.Key).Select(h => h.Key.ToString("d") + "  " + h.Value.ToString("0.##")));
            lines.Add("Total hours  " + appendixData.Hours.Values.Sum().ToString("0.##"));
            return PdfPages.Write(new[] { lines });
        }
    }
}
