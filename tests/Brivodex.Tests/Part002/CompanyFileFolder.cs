namespace Brivodex.Tests.Part002
{
    using System;
    using System.IO;
    using AR.Common.Database;

    /// <summary>
    /// A temporary folder for company files, holding one SQL CE file made through the product's
    /// wrapper with a version table and an account table.
    /// </summary>
    public sealed class CompanyFileFolder : IDisposable
    {
        public const string Schema = @"CREATE TABLE [DbVersionInfo] ([RecordID] INT IDENTITY(1,1) PRIMARY KEY, [SchemaMajorVersion] INT NOT NULL, [SchemaMinorVersion] INT NOT NULL, [ProductVersion] NVARCHAR(50) NULL, [FeatureSetMask] INT NOT NULL)
GO
INSERT INTO [DbVersionInfo] ([SchemaMajorVersion], [SchemaMinorVersion], [ProductVersion], [FeatureSetMask]) VALUES (2, 1, N'2020.1.0.0', 0)
GO
INSERT INTO [DbVersionInfo] ([SchemaMajorVersion], [SchemaMinorVersion], [ProductVersion], [FeatureSetMask]) VALUES (1, 0, N'2019.1.0.0', 0)
GO
CREATE TABLE [Account] ([AccountID] INT IDENTITY(1,1) PRIMARY KEY, [Name] NVARCHAR(100) NOT NULL, [Balance] MONEY NOT NULL, [IsActive] BIT NULL, [Opened] DATETIME NULL)
GO";

        public CompanyFileFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "brivodex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public string Folder { get; }

        public string PathOf(string name) => Path.Combine(Folder, name);

        /// <summary>
        /// Creates Acme.myox with the schema and returns its wrapper.
        /// </summary>
        public SqlCeFileWrapper CreateCompanyFile()
        {
            var wrapper = new SqlCeFileWrapper(PathOf("Acme.myox"));
            wrapper.CreateDatabase();
            wrapper.ExecuteScripts(new[] { Schema });
            return wrapper;
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
