<%@ Page Title="Reportes" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Reportes.aspx.cs" Inherits="Nortevo.Reportes" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% foreach (var b in BannerObservatorio()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    <asp:TextBox ID="txtBuscar" runat="server" />
    <select id="mes"><option value="0">Mes</option><% for (int m = 1; m <= 12; m++) { %><option value="<%= m %>"><%: System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m) %></option><% } %></select>
    <select id="anio"><option value="0">Año</option><% foreach (var anio in GetAnios()) { %><option value="<%= anio %>"><%= anio %></option><% } %></select>
    <button type="button" onclick="filtrar({ textoBusqueda: '<%= txtBuscar.ClientID %>', mesBusqueda: 'mes', anioBusqueda: 'anio' })">Buscar</button>
    <% foreach (var categoria in GetCategorias()) { %>
    <section class="categoria"><h2><%: categoria.titulo_categoria %></h2>
        <% foreach (var reporte in GetReportes(categoria.id_categoria)) { %>
        <article class="reporte" style="border-color: <%: GetColor(reporte.id_color) %>"><h3><%: reporte.titulo_reporte %></h3><p><%: reporte.descripcion_reporte %></p>
            <p><%: FormatFecha(reporte.fecha_reporte) %></p><p>Descargas: <span class="descargas"><%: reporte.numero_descargas %></span></p>
            <a href="<%: CargaDesdeDrive(reporte.url_reporte) %>" onclick="return descargar(this, <%= reporte.id_reporte %>)">Descargar</a></article>
        <% } %>
    </section>
    <% } %>
    <script>
        function descargar(enlace, idReporte) {
            PageMethods.ActualizarReporte(idReporte, function () { window.open(enlace.href); });
            return false;
        }
    </script>
</asp:Content>
