-- Rows for the tests, loaded through the SQL Server stand-in; ids follow the order of insertion.
INSERT INTO [dbo].[Banner] ([url_banner], [titulo_banner], [tipo_banner]) VALUES (N'img-obs', N'Banner Observatorio', N'O'), (N'img-p', N'P', N'O'), (N'img-da', N'Banner Academia', N'D')
GO
INSERT INTO [dbo].[Dashboard] ([titulo_dashboard], [fuente_dashboard], [fecha_dashboard], [url_dashboard], [estado_dashboard], [prioridad])
VALUES (N'Tablero Dos', N'INEI', '2024-02-01', N'url-d2', N'A', 2), (N'Tablero Uno', N'BCRP', '2024-01-01', N'url-d1', N'A', 1), (N'Tablero Inactivo', N'X', NULL, N'url-d3', N'I', 0)
GO
INSERT INTO [dbo].[CategoriaServicio] ([nombre_categoria]) VALUES (N'Analítica'), (N'Consultoría'), (N'Encuestas')
GO
INSERT INTO [dbo].[IconoCategoriServicio] ([nombre_icono], [url_icono], [id_categoria], [class_icono]) VALUES (N'grafico', N'icon-a.png', 1, N'fa-chart')
GO
INSERT INTO [dbo].[Servicio] ([nombre_servicio], [descripcion_servicio], [precio_minimo], [precio_maximo], [id_categoria], [estadocalcu_servicio], [urlficha_servicio])
VALUES (N'Tableros BI', N'Paneles', 10, 20, 1, N'N', N'ficha-bi'), (N'Encuesta de hogares', N'Campo', 100, 300, 3, N'A', N'ficha-enc'),
    (N'Taller', N'Aula', 200, 400, 3, N'A', N'ficha-tal')
GO
INSERT INTO [dbo].[VariableDeCosto] ([nombre_variable], [peso_variable], [id_servicio]) VALUES (N'Alcance', 50, 2), (N'Plazo', 50, 2), (N'Modalidad', 100, 3)
GO
INSERT INTO [dbo].[ValorDeVariable] ([nombre_valor], [id_variable]) VALUES (N'Local', 1), (N'Regional', 1), (N'Nacional', 1), (N'Corto', 2), (N'Largo', 2), (N'Virtual', 3)
GO
INSERT INTO [dbo].[Colaborador] ([nombre_colaborador], [cargo_colaborador], [descripcion_colaborador], [url_foto], [url_cv], [likedin_colaborador], [email_colaborador])
VALUES (N'Ana Pérez', N'Analista', N'Datos abiertos', N'foto-ana', N'https://docs.google.com/document/d/CVANA/edit', N'https://linkedin.example/ana', N'ana@sitio.example')
GO
INSERT INTO [dbo].[CategoriaCurso] ([nombre_categoria]) VALUES (N'Programación'), (N'Estadística')
GO
INSERT INTO [dbo].[Curso] ([titulo_curso], [descripcion_curso], [url_imagen], [url_video], [pagina_principal], [id_categoria], [urlsilabo_curso], [urlhtml_curso], [estrellas_curso])
VALUES (N'Python básico', N'Variables y bucles', N'img-py', N'vid-py', N'A', 1, N'sil-py', N'html-py', 4.5), (N'R avanzado', N'Modelos de regresión', N'img-r', N'vid-r', N'N', 2, N'sil-r', N'html-r', 4)
GO
INSERT INTO [dbo].[HerramientaCurso] ([nombre_herrramienta], [id_curso]) VALUES (N'Jupyter', 1), (N'RStudio', 2)
GO
INSERT INTO [dbo].[RepoImagen] ([titulo_imagen], [descripcion_imagen], [fecha_publicacion], [url_imagen])
VALUES (N'Mapa de lluvias', N'Precipitación', '2023-03-05', N'i1'), (N'Mapa de costas', N'Litoral', '2024-03-10', N'i2'), (N'Censo', N'Población', '2024-07-01', N'i3'),
    (N'Imagen 4', N'Otra', '2022-01-01', N'i4'), (N'Imagen 5', N'Otra', '2022-01-02', N'i5'), (N'Imagen 6', N'Otra', '2022-01-03', N'i6'), (N'Imagen 7', N'Otra', NULL, N'i7')
GO
INSERT INTO [dbo].[Color] ([nombre_color], [hexadecimal_color]) VALUES (N'Rojo', N'#ff0000')
GO
INSERT INTO [dbo].[CategoriaReporte] ([titulo_categoria]) VALUES (N'Economía'), (N'Salud')
GO
INSERT INTO [dbo].[Reporte] ([titulo_reporte], [descripcion_reporte], [fecha_reporte], [numero_descargas], [url_reporte], [id_color], [id_categoria])
VALUES (N'Informe PBI', N'Crecimiento', '2024-03-15', 5, N'rep-pbi', 1, 1), (N'Boletín de salud', N'Vacunación', '2023-07-20', 0, N'rep-sal', NULL, 2),
    (N'Alerta sanitaria', N'Brotes', '2022-03-01', 0, N'rep-ale', NULL, 2), (N'Informe fiscal', N'Deuda', '2022-10-01', 0, N'rep-fis', NULL, 1)
GO
