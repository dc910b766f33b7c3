<%@ Page Title="Nosotros" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="Nortevo.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% foreach (var b in BannerObservatorio()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    <section class="equipo">
        <% foreach (var c in CargaColaborador()) { %>
        <article class="colaborador">
            <img src="<%: CargaDesdeDrive(c.url_foto) %>" alt="" /><h3><%: c.nombre_colaborador %></h3><p><%: c.cargo_colaborador %></p><p><%: c.descripcion_colaborador %></p>
            <a href="<%: c.likedin_colaborador %>">LinkedIn</a> <a href="mailto:<%: c.email_colaborador %>"><%: c.email_colaborador %></a> <a href="About.aspx?ruta=<%: c.url_cv %>">CV</a>
        </article>
        <% } %>
    </section>
    <section class="categorias">
        <% foreach (var c in CargaCategoriaServicios()) { %><p class="categoria"><i class="<%: c.icono %>"></i> <%: c.Categoria.nombre_categoria %></p><% } %>
    </section>
</asp:Content>
