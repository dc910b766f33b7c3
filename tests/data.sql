-- Rows for the tests, loaded through the SQL Server stand-in; ids follow the order of insertion.
INSERT INTO [dbo].[Banner] ([url_banner], [titulo_banner], [tipo_banner]) VALUES (N'img-obs', N'Banner Observatorio', N'O'), (N'img-p', N'P', N'O'), (N'img-da', N'Banner Academia', N'D')
GO
