<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RalsaraNumerico.ascx.cs" Inherits="Includes_Controles_RalsaraNumerico" %>
<script type="text/javascript" src='<%= ResolveUrl("~/Includes/Controles/Ralsara.js") %>'></script>
<asp:TextBox ID="txtNumerico" runat="server"></asp:TextBox>
