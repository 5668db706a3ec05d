namespace VALNEVIK.Brivodex.UI.Forms.IndustryConnect
{
    /// <summary>
    /// The industry connection screens. No type of this namespace was shipped and none is called; the Modern skin's
    /// EnterPurchasesModern imports the namespace, so the namespace is declared here and holds nothing else.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
