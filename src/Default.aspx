<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="Nortevo._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
