namespace AR.Common.Database
{
    using System.Data.Common;

    /// <summary>
    /// Defines an interface that provides a wrapper for the database described 
    /// by the underlying <see cref="DbConnection">DbConnection</see> that implements 
    /// the interface.
    /// </summary>
    public interface IDbFileWrapper
    {
        /// <summary>
        /// Returns an <see cref="DbConnection"/> instance for the database described 
        /// by this wrapper.
        /// </summary>
        /// <returns>An <see cref="DbConnection"/> instance for the database described 
        /// by this wrapper.</returns>
        DbConnection GetDbConnection();

        /// <summary>
        /// Returns a connection string that can be used for the database described
        /// by this wrapper.
        /// </summary>
        /// <returns>The connection string.</returns>
        string GetConnectionString();

        /// <summary>
        /// Returns a readonly <see cref="DbConnection">DbConnection</see> instance for the database described 
        /// by this wrapper.
        /// </summary>
        /// <returns>A readonly <see cref="DbConnection">DbConnection</see> instance for the database described 
        /// by this wrapper.</returns>
        DbConnection GetReadOnlyDbConnection();

        /// <summary>
        /// This method returns file extension.
        /// </summary>
        /// <returns>File extension.</returns>
        string GetFileExtension();
    }
}
