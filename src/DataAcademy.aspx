<%@ Page Title="Data Academy" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="DataAcademy.aspx.cs" Inherits="Nortevo.DataAcademy" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% foreach (var b in BannerDataAcademy()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    <asp:TextBox ID="txtBuscar" runat="server" /> <button type="button" onclick="filtrar({ textoBusqueda: '<%= txtBuscar.ClientID %>' })">Buscar</button>
    <% foreach (var categoria in GetCategorias()) { %>
    <section class="categoria"><h2><%: categoria.nombre_categoria %></h2>
        <% foreach (var curso in GetCurso(categoria.id_categoria)) { %>
        <article class="curso"><h3><%: curso.titulo_curso %></h3><p><%: curso.descripcion_curso %></p><p><%: curso.estrellas_curso %> estrellas</p>
            <img src="<%: CargaDesdeDrive(curso.url_imagen) %>" alt="" /> <a href="<%: curso.url_video %>">Video</a> <a href="<%: curso.urlsilabo_curso %>">Sílabo</a> <a href="<%: curso.urlhtml_curso %>">Ver curso</a>
            <ul><% foreach (var herramienta in GetHerramientasCurso(curso.id_curso)) { %><li class="herramienta"><%: herramienta.nombre_herrramienta %></li><% } %></ul>
        </article>
        <% } %>
    </section>
    <% } %>
</asp:Content>
