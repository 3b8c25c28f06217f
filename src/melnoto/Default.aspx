<%@ Page Language="C#" %>
<%@ Register TagPrefix="ralsara" TagName="Hora" Src="~/Includes/Controles/RalsaraHora.ascx" %>
<%@ Register TagPrefix="ralsara" TagName="Numerico" Src="~/Includes/Controles/RalsaraNumerico.ascx" %>
<%@ Register TagPrefix="ralsara" TagName="Texto" Src="~/Includes/Controles/RalsaraTexto.ascx" %>

<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Valores iniciales a través de las propiedades de los controles.
            horaEntrada.Hora = new TimeSpan(9, 5, 0);
            horaSalida.Hora = null;
            numCantidad.Numero = 1500;
            numImporte.Text = "1234,5";
            txtNombre.Text = "Ralsara";
        }
        else
        {
            // Lo que el servidor lee de vuelta.
            lblResultado.Text = "Entrada: " + ((object)horaEntrada.Hora ?? "vacía") +
                                "; Salida: " + ((object)horaSalida.Hora ?? "vacía") +
                                "; Cantidad: " + ((object)numCantidad.Numero ?? "vacío") +
                                "; Importe: " + ((object)numImporte.Numero ?? "vacío") +
                                "; Nombre: " + txtNombre.Text;
        }
    }
</script>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Controles Ralsara</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Hora de entrada: <ralsara:Hora ID="horaEntrada" runat="server" FormatoHora="HHMM" Intro="true" AutoHora="false" /></p>
        <p>Hora de salida: <ralsara:Hora ID="horaSalida" runat="server" FormatoHora="HHMMSS" /></p>
        <p>Cantidad: <ralsara:Numerico ID="numCantidad" runat="server" NumDecimales="0" SeparadorMiles="true" /></p>
        <p>Importe: <ralsara:Numerico ID="numImporte" runat="server" NumDecimales="2" SeparadorMiles="true" PermiteNegativos="true" AutoCero="true" /></p>
        <p>Nombre: <ralsara:Texto ID="txtNombre" runat="server" Mayusculas="true" Intro="true" MaxLength="20" ToolTip="Nombre en mayúsculas" /></p>
        <asp:Button ID="btnEnviar" runat="server" Text="Enviar" />
        <p><asp:Label ID="lblResultado" runat="server" /></p>
    </form>
</body>
</html>
