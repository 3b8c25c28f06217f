using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Drawing.Design;
using System.Web.UI.WebControls;

public partial class Includes_Controles_RalsaraHora
{
    /// <summary>
    /// Control de campo localizado en el código.
    /// </summary>
    protected TextBox txtHora;
}
