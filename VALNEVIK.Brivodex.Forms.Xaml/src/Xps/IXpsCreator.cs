/*
 * Declares turning a fixed document into XPS bytes and appending one fixed document's pages to
 * another.
 */
using System.Windows.Documents;


namespace VALNEVIK.Brivodex.Forms.Xaml.Xps
{
    public interface IXpsCreator
    {
        #region Public Members

        byte[] GetXps(FixedDocument mergedDocument);


        void MergePrintDocuments(FixedDocument masterDocument, FixedDocument sourceDoc); 

        #endregion
    }
}
