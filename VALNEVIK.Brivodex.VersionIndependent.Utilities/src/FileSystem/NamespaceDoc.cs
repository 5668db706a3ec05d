namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.FileSystem
{
    /// <summary>
    /// File system helpers shared by the product's versions. No type of this namespace was shipped and
    /// none is called; AR.Common imports the namespace (and aliases its own DirectoryUtils, System.IO.Path
    /// and System.Environment over it), so the namespace is declared here and holds nothing else.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
