<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RalsaraHora.ascx.cs" Inherits="Includes_Controles_RalsaraHora" %>
<script type="text/javascript" src='<%= ResolveUrl("~/Includes/Controles/Ralsara.js") %>'></script>
<asp:TextBox ID="txtHora" runat="server"></asp:TextBox>
