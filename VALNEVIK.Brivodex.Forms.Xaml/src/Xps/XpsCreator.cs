/*
 * Turns a WPF FixedDocument into an in-memory XPS byte array, and moves the printable pages of one
 * fixed document into another. GetXps writes the document through an XpsDocumentWriter while
 * PrintPreviewHelper keeps it shown in an invisible window. The XPS document is closed before the
 * bytes are read. MergePrintDocuments takes the first child of each source page when that child is
 * an RFPrintPage, detaches it and wraps it in a new page of the master document.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.IO;
using System.IO.Packaging;
using VALNEVIK.Brivodex.RF.Core.Presentation.Documents;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{
    public class XpsCreator : IXpsCreator
    {
        #region PrintPreviewHelper Class

        /// <summary>
        /// Shows a fixed document in a DocumentViewer inside a transparent, borderless, zero-size
        /// window with zero opacity, so WPF lays out and renders its pages with nothing visible;
        /// disposing closes the window. Because it creates a Window, it must run on an STA thread.
        /// </summary>
        private sealed class PrintPreviewHelper : IDisposable
        {
            private bool _disposed;

            public PrintPreviewHelper(FixedDocument fixedDocument)
            {
                this.DocumentWindow = new Window
                {
                    AllowsTransparency = true,
                    Background = Brushes.Transparent,
                    WindowStyle = WindowStyle.None,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Width = 0,
                    Height = 0,
                    Opacity = 0
                };

                this.Document = fixedDocument;

                this.RenderDocumentTemp();
            }

            private FixedDocument Document { get; set; }

            private Window DocumentWindow { get; set; }


            private void RenderDocumentTemp()
            {
                DocumentViewer viewer = new DocumentViewer { Document = this.Document };
                this.DocumentWindow.Content = viewer;
                this.DocumentWindow.Show();
            }

            private void Close()
            {
                this.DocumentWindow.Close();
            }


            private void Dispose(bool disposing)
            {
                // Makes repeated Dispose calls harmless. The only caller passes true, so the
                // window is always closed on the first call.
                if (_disposed) return;
                if (disposing) this.Close();
                this._disposed = true;
            }

            #region Implementation of IDisposable

            public void Dispose()
            {
                this.Dispose(true);
            }

            #endregion
        }

        #endregion

        #region Public Members

        public byte[] GetXps(FixedDocument mergedDocument)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Package package = Package.Open(stream, FileMode.Create))
                {
                    XpsDocument xpsDocument = new XpsDocument(package);
                    XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
                    // The helper lives only for the Write call, so the window is open while the
                    // paginator produces pages and closes right after.
                    using (PrintPreviewHelper helper = new PrintPreviewHelper(mergedDocument))
                    {
                        writer.Write(mergedDocument.DocumentPaginator);
                    }

                    // Closing the XPS document before the package is disposed flushes its parts.
                    // ToArray still works on the MemoryStream after the package has closed it.
                    xpsDocument.Close();
                }

                return stream.ToArray();
            }
        }

        public void MergePrintDocuments(FixedDocument masterDocument, FixedDocument sourceDoc)
        {
            if (masterDocument == null || sourceDoc == null)
            {
                return;
            }
            
            // Pages are gathered into a list first, so the query is fully read before the loop
            // moves its elements. For example, a source of three pages, where one is empty and one
            // starts with a non-RFPrintPage, adds one page to the master.
            List<RFPrintPage> pages = new List<RFPrintPage>();

            pages.AddRange(sourceDoc.Pages
                .Select(pageContent => pageContent.Child)
                .Where(fixedpage => fixedpage.Children.Count > 0)
                .Select(fixedpage => fixedpage.Children[0])
                .OfType<RF.Core.Presentation.Documents.RFPrintPage>());

            foreach (var page in pages)
            {
                if (page != null)
                {
                    // A WPF element can have only one parent, so it must leave its old FixedPage
                    // before it joins a new one. The source document is left with empty pages.
                    if (page.Parent != null && page.Parent is FixedPage) // if it is a FixedPage, then it will have a parent.
                    {
                        (page.Parent as FixedPage).Children.Remove(page); // FIRST REMOVE THE PAGE FROM THE CURRENT PARENT.
                    }

                    FixedPage fixedPage = new FixedPage(); // CREATE A NEW FixedPage.
                    fixedPage.Children.Add(page); // ADD THE SOURCE PAGE WITHIN THAT FIXED PAGE.

                    PageContent content = new PageContent(); // CREATE A PAGECONTENT FOR THAT NEW FIXED PAGE.
                    ((IAddChild)content).AddChild(fixedPage); // ADD THE FIXED PAGE WITHIN THAT PAGECONTENT.

                    masterDocument.Pages.Add(content); // NOW ADD THE PAGECONTENT TO THE MASTER DOCUMENT.
                }
            }
        } 

        #endregion

    }


}
