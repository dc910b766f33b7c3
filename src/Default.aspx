<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" ValidateRequest="false" CodeBehind="_Default.aspx.cs" Inherits="Nortevo._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <section class="banners">
        <% foreach (var b in BannerObservatorio()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    </section>
    <section class="dashboards">
        <% foreach (var d in CargaDashboards()) { %>
        <article class="dashboard"><h3><%: d.titulo_dashboard %></h3><p><%: d.fuente_dashboard %>, <%: string.Format("{0:d}", d.fecha_dashboard) %></p><a href="<%: d.url_dashboard %>">Ver dashboard</a></article>
        <% } %>
    </section>
    <section class="cursos">
        <% foreach (var c in CargaCursos()) { %><article class="curso"><h3><%: c.titulo_curso %></h3><p><%: c.descripcion_curso %></p></article><% } %>
    </section>
    <section class="servicios">
        <% foreach (var c in CargaCategoriaServicios()) { %>
        <h3 class="categoria"><img src="<%: c.UrlIcono %>" alt="" /><%: c.Categoria.nombre_categoria %></h3>
        <ul><% foreach (var s in CargaServicio(c.Categoria.id_categoria)) { %><li class="servicio"><%: s.nombre_servicio %></li><% } %></ul>
        <% } %>
    </section>
    <section class="contacto">
        <asp:TextBox ID="txtnombre" runat="server" placeholder="Nombre" />
        <asp:TextBox ID="txtemail" runat="server" placeholder="Correo" />
        <asp:TextBox ID="txtmessage" runat="server" TextMode="MultiLine" placeholder="Mensaje" />
        <asp:Button ID="btnEnviaCorreo" runat="server" Text="Enviar" OnClick="EnviaCorreo" />
    </section>
    <script>
        function MostrarAlertaExito() { alert('Tu mensaje fue enviado.'); }
        function MostrarAlertaError() { alert('No se pudo enviar tu mensaje.'); }
    </script>
</asp:Content>
