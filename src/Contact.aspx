<%@ Page Title="Contacto" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="Nortevo.Contact" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% foreach (var b in BannerObservatorio()) { %><img class="banner" src="<%: CargaDesdeDrive(b.url_banner) %>" alt="<%: b.titulo_banner %>" /><% } %>
    <% if (apiCepal != null) { %>
    <ul class="temas">
        <% foreach (var tema in apiCepal) { %>
        <li><%: tema["name"] %><% if (tema.ContainsKey("children")) { %><ul><% foreach (var hijo in tema["children"]) { %><li><%: hijo["name"] %></li><% } %></ul><% } %></li>
        <% } %>
    </ul>
    <% } %>
</asp:Content>
