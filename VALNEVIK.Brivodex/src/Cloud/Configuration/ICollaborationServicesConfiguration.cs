namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Configuration of the collaboration services.
    /// </summary>
    public interface ICollaborationServicesConfiguration
    {
        /// <summary>
        /// A JSON object that maps each data-centre location code to its storage account connection string.
        /// </summary>
        string StorageAccountConnectionStrings { get; }
    }
}
