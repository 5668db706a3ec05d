// Stand-in for the product's XPS to PDF converter: a plain renderer that writes the text of each fixed page of the
// XPS package (its Glyphs) as one PDF page, through PdfPig.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Forms
{
    public class DocumentConverter : IDocumentConverter
    {
        /// <summary>
        /// Pages in document and page order; throws InvalidDataException for a package without fixed pages.
        /// </summary>
        public byte[] ConvertXpsToPdf(byte[] xps)
        {
            using (var archive = new ZipArchive(new MemoryStream(xps), ZipArchiveMode.Read))
            {
                List<List<string>> pages = archive.Entries
                    .Where(e => e.FullName.EndsWith(".fpage", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(e => Path.GetDirectoryName(e.FullName))
                    .ThenBy(e => int.Parse(Path.GetFileNameWithoutExtension(e.Name)))
                    .Select(ReadGlyphs)
                    .ToList();
                if (pages.Count == 0)
                {
                    throw new InvalidDataException("The XPS package holds no fixed pages.");
                }

                var builder = new PdfDocumentBuilder();
                PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
                foreach (List<string> lines in pages)
                {
                    PdfPageBuilder page = builder.AddPage(PageSize.A4);
                    for (int i = 0; i < lines.Count; i++)
                    {
                        page.AddText(lines[i], 11, new PdfPoint(50, 800 - 16 * i), font);
                    }
                }
                return builder.Build();
            }
        }

        private static List<string> ReadGlyphs(ZipArchiveEntry fixedPage)
        {
            using (Stream stream = fixedPage.Open())
            {
                return XDocument.Load(stream).Descendants()
                    .Where(e => e.Name.LocalName == "Glyphs")
                    .Select(e => (string)e.Attribute("UnicodeString"))
                    .Where(text => !string.IsNullOrEmpty(text))
                    .ToList();
            }
        }
    }
}
