<%@ Page Title="Imágenes" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Imagenes.aspx.cs" Inherits="Nortevo.Imagenes" %>
<%@ Import Namespace="System.Linq" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% foreach (var b in BannerObservatorio()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    <asp:TextBox ID="txtBuscar" runat="server" />
    <select id="mes"><option value="0">Mes</option><% for (int m = 1; m <= 12; m++) { %><option value="<%= m %>"><%: System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m) %></option><% } %></select>
    <select id="anio"><option value="0">Año</option><% foreach (var anio in GetAnios()) { %><option value="<%= anio %>"><%= anio %></option><% } %></select>
    <button type="button" onclick="filtrar({ textoBusqueda: '<%= txtBuscar.ClientID %>', mesBusqueda: 'mes', anioBusqueda: 'anio' })">Buscar</button>
    <% const int porPagina = 6; var imagenes = CargaImagenes(); %>
    <% foreach (var imagen in imagenes.Skip((pagina - 1) * porPagina).Take(porPagina)) { %>
    <article class="imagen"><img src="<%: CargaDesdeDrive(imagen.url_imagen) %>" alt="" /><h3><%: imagen.titulo_imagen %></h3><p><%: imagen.descripcion_imagen %></p><p><%: FormatoFecha(imagen.fecha_publicacion) %></p></article>
    <% } %>
    <nav class="paginas"><% var q = HttpUtility.ParseQueryString(Request.Url.Query); for (int p = 1; p <= (imagenes.Count() + porPagina - 1) / porPagina; p++) { q["page"] = p.ToString(); %><a href="Imagenes.aspx?<%: q %>"><%= p %></a> <% } %></nav>
</asp:Content>
