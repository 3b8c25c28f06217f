<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RalsaraTexto.ascx.cs" Inherits="Includes_Controles_RalsaraTexto" %>
<script type="text/javascript" src='<%= ResolveUrl("~/Includes/Controles/Ralsara.js") %>'></script>
<asp:TextBox ID="txtTexto" runat="server"></asp:TextBox>
