<%@ Page Title="Servicios" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Servicios.aspx.cs" Inherits="Nortevo.Servicios" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% foreach (var b in BannerObservatorio()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    <% foreach (var categoria in GetCategoria()) { %>
    <section class="categoria"><h2><%: categoria.nombre_categoria %></h2>
        <ul><% foreach (var servicio in GetServicio(categoria.id_categoria)) { %><li class="servicio"><%: servicio.nombre_servicio %>: <%: servicio.descripcion_servicio %></li><% } %></ul>
    </section>
    <% } %>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Label ID="lblCategoriaServicio" runat="server" Text="Categoría" AssociatedControlID="ddlCategoriaServicio" />
            <asp:DropDownList ID="ddlCategoriaServicio" runat="server" AutoPostBack="true" />
            <asp:Label ID="lblServicio" runat="server" Text="Servicio" AssociatedControlID="ddlServicio" />
            <asp:DropDownList ID="ddlServicio" runat="server" AutoPostBack="true"><asp:ListItem Text="Seleccione una opción" Value="0" /></asp:DropDownList>
            <asp:Panel ID="UpdatePanelVariables" runat="server" />
            <asp:Button ID="btnCalcular" runat="server" Text="Calcular" OnClick="btnCalcular_Click" />
            <asp:Button ID="btnLimpiar" runat="server" Text="Limpiar" OnClick="btnLimpiar_Click" />
            <asp:Label ID="lblResultado" runat="server" Visible="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
