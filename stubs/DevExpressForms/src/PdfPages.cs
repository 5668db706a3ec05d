// Part of the DevExpress forms engine stand-in: writes pages of text lines as a PDF, through PdfPig.
using System.Collections.Generic;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace VALNEVIK.Brivodex.Forms.DevExpressForms
{
    internal static class PdfPages
    {
        /// <summary>
        /// One A4 page per entry, its lines from the top in 11 pt Helvetica.
        /// </summary>
        public static byte[] Write(IEnumerable<IEnumerable<string>> pages)
        {
            var builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (IEnumerable<string> lines in pages)
            {
                PdfPageBuilder page = builder.AddPage(PageSize.A4);
                double y = 800;
                foreach (string line in lines)
                {
                    page.AddText(line, 11, new PdfPoint(50, y), font);
                    y -= 16;
                }
            }
            return builder.Build();
        }
    }
}
