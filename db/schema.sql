-- Nortevo database schema (SQL Server, T-SQL): one table per entity class of src/Acceso_a_Datos.
CREATE TABLE [dbo].[Banner] ([id_banner] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [url_banner] nvarchar(max) NULL, [titulo_banner] nvarchar(max) NULL,
    [nombre_reporte] nvarchar(max) NULL, [url_reporte] nvarchar(max) NULL, [tipo_banner] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[CategoriaReporte] ([id_categoria] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [titulo_categoria] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[Colaborador] ([id_colaborador] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_colaborador] nvarchar(max) NULL, [cargo_colaborador] nvarchar(max) NULL,
    [descripcion_colaborador] nvarchar(max) NULL, [url_foto] nvarchar(max) NULL, [url_cv] nvarchar(max) NULL, [likedin_colaborador] nvarchar(max) NULL, [email_colaborador] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[Color] ([id_color] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_color] nvarchar(max) NULL, [hexadecimal_color] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[RepoImagen] ([id_imagen] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [titulo_imagen] nvarchar(max) NULL, [descripcion_imagen] nvarchar(max) NULL,
    [fecha_publicacion] datetime NULL, [url_imagen] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[Reporte] ([id_reporte] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [titulo_reporte] nvarchar(max) NULL, [descripcion_reporte] nvarchar(max) NULL,
    [fecha_publicacion] datetime NULL, [fecha_reporte] datetime NULL, [numero_descargas] int NULL, [url_reporte] nvarchar(max) NULL,
    [id_color] int NULL REFERENCES [dbo].[Color] ([id_color]), [id_categoria] int NULL REFERENCES [dbo].[CategoriaReporte] ([id_categoria]))
GO
CREATE TABLE [dbo].[CategoriaServicio] ([id_categoria] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_categoria] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[Servicio] ([id_servicio] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_servicio] nvarchar(max) NULL, [descripcion_servicio] nvarchar(max) NULL,
    [precio_minimo] decimal(18,2) NULL, [precio_maximo] decimal(18,2) NULL, [id_categoria] int NULL REFERENCES [dbo].[CategoriaServicio] ([id_categoria]),
    [estadocalcu_servicio] nvarchar(max) NULL, [urlficha_servicio] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[VariableDeCosto] ([id_variable] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_variable] nvarchar(max) NULL, [peso_variable] int NULL,
    [id_servicio] int NULL REFERENCES [dbo].[Servicio] ([id_servicio]))
GO
CREATE TABLE [dbo].[ValorDeVariable] ([id_valor] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_valor] nvarchar(max) NULL,
    [id_variable] int NULL REFERENCES [dbo].[VariableDeCosto] ([id_variable]))
GO
CREATE TABLE [dbo].[Dashboard] ([id_dashboard] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [titulo_dashboard] nvarchar(max) NULL, [fuente_dashboard] nvarchar(max) NULL,
    [fecha_dashboard] datetime NULL, [url_dashboard] nvarchar(max) NULL, [estado_dashboard] nvarchar(max) NULL, [prioridad] int NULL)
GO
CREATE TABLE [dbo].[IconoCategoriServicio] ([id_icono] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_icono] nvarchar(max) NULL, [url_icono] nvarchar(max) NULL,
    [id_categoria] int NULL REFERENCES [dbo].[CategoriaServicio] ([id_categoria]), [class_icono] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[CategoriaCurso] ([id_categoria] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_categoria] nvarchar(max) NULL)
GO
CREATE TABLE [dbo].[Curso] ([id_curso] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [titulo_curso] nvarchar(max) NULL, [descripcion_curso] nvarchar(max) NULL,
    [url_imagen] nvarchar(max) NULL, [url_video] nvarchar(max) NULL, [pagina_principal] nvarchar(max) NULL,
    [id_categoria] int NULL REFERENCES [dbo].[CategoriaCurso] ([id_categoria]), [urlsilabo_curso] nvarchar(max) NULL, [urlhtml_curso] nvarchar(max) NULL,
    [estrellas_curso] decimal(18,2) NULL)
GO
CREATE TABLE [dbo].[HerramientaCurso] ([id_herramienta] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [nombre_herrramienta] nvarchar(max) NULL,
    [id_curso] int NULL REFERENCES [dbo].[Curso] ([id_curso]))
GO
CREATE TABLE [dbo].[sysdiagrams] ([name] nvarchar(128) NOT NULL, [principal_id] int NOT NULL, [diagram_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [version] int NULL, [definition] varbinary(max) NULL)
GO
-- The share of the service's price that value @id_valor of cost variable @id_variable carries:
-- peso_variable / 100 x (precio_minimo + (precio_maximo - precio_minimo) x k / (n - 1)), where n is
-- the number of values of the variable and k the 0-based place of @id_valor among them by id_valor
-- (0 when n = 1). No row when @id_valor is not a value of @id_variable.
CREATE PROCEDURE [dbo].[CalcularValor] @id_valor int, @id_variable int AS
SELECT CAST(v.peso_variable / 100.0 * (s.precio_minimo + (s.precio_maximo - s.precio_minimo)
        * CASE WHEN n.total = 1 THEN 0 ELSE 1.0 * k.lugar / (n.total - 1) END) AS decimal(18,2)) AS valor
FROM [dbo].[VariableDeCosto] v
    JOIN [dbo].[Servicio] s ON s.id_servicio = v.id_servicio
    CROSS JOIN (SELECT COUNT(*) AS total FROM [dbo].[ValorDeVariable] WHERE id_variable = @id_variable) n
    CROSS JOIN (SELECT COUNT(*) AS lugar FROM [dbo].[ValorDeVariable] WHERE id_variable = @id_variable AND id_valor < @id_valor) k
WHERE v.id_variable = @id_variable
    AND EXISTS (SELECT 1 FROM [dbo].[ValorDeVariable] WHERE id_valor = @id_valor AND id_variable = @id_variable)
GO
