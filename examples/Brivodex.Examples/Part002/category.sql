-- Adds a category named by the $(CategoryName) parameter.
INSERT INTO [Category] ([Name]) VALUES (N'$(CategoryName)')
GO
