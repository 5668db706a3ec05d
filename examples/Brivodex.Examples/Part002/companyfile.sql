-- A company file's version table and two tables of data, in the SQL Server Compact dialect.
CREATE TABLE [DbVersionInfo] (
    [RecordID] INT IDENTITY(1,1) PRIMARY KEY,
    [SchemaMajorVersion] INT NOT NULL,
    [SchemaMinorVersion] INT NOT NULL,
    [ProductVersion] NVARCHAR(50) NULL,
    [FeatureSetMask] INT NOT NULL
)
GO
INSERT INTO [DbVersionInfo] ([SchemaMajorVersion], [SchemaMinorVersion], [ProductVersion], [FeatureSetMask]) VALUES (1, 0, N'2019.1.0.0', 0)
GO
INSERT INTO [DbVersionInfo] ([SchemaMajorVersion], [SchemaMinorVersion], [ProductVersion], [FeatureSetMask]) VALUES (2, 1, N'2020.1.0.0', 0)
GO
CREATE TABLE [Category] (
    [CategoryID] INT IDENTITY(1,1) PRIMARY KEY,
    [Name] NVARCHAR(50) NOT NULL
)
GO
CREATE TABLE [Account] (
    [AccountID] INT IDENTITY(1,1) PRIMARY KEY,
    [Name] NVARCHAR(100) NOT NULL,
    [Balance] MONEY NOT NULL,
    [IsActive] BIT NOT NULL,
    [Opened] DATETIME NULL
)
GO
