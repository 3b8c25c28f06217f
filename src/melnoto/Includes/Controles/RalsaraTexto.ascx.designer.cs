using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Includes_Controles_RalsaraTexto
{
    /// <summary>
    /// Control de campo localizado en el código.
    /// </summary>
    protected TextBox txtTexto;

    public TextBox textBoxResultado
    {
        get
        {
            return txtTexto;
        }
        set { }
    }
}
