/*
 * Wraps txtNumerico as a numeric entry box. Layout setters copy their value to the box. Intro,
 * AutoCero, NumDecimales, PermiteNegativos and SeparadorMiles re-run ConfiguraTexto, which writes
 * client-side handlers whose arguments carry those settings. Text and Numero build a .NET custom
 * number pattern from _numDecimales and _separadorMiles at assignment time, so those two should be
 * set first. The Numero getter parses the box back with Double.TryParse.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Includes_Controles_RalsaraNumerico : System.Web.UI.UserControl
{
    #region <Miembros_y_propiedades>
    private int _height;
    private int _width;
    private bool _enabled;
    private string _text;
    private int _maxLength;
    private string _cssClass;
    private bool _readOnly;
    private bool _intro;
    /// <summary>
    /// Defaults to nine, so until it is changed, assigning 1.5 shows "1.500000000", using the
    /// current culture's decimal separator.
    /// </summary>
    private int _numDecimales = 9;
    /// <summary>
    /// Starts at 0, but the Numero getter always reparses the box and never reads this field.
    /// </summary>
    private double? _numero = 0;
    private bool _permiteNegativos;
    private bool _separadorMiles;
    private bool _ceroAutomatico;
    
    #endregion

    //***************************************************
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    

    #region <Miembros>
    /// <summary>
    /// A second route to the inner box; its setter discards the assigned value.
    /// </summary>
    public TextBox txtNumero
    {
        get { return this.txtNumerico; }
        set { }
    }
    
    public string CssClass
    {
        get
        {
            return _cssClass;
        }
        set
        {
            _cssClass = value;
            txtNumerico.CssClass = value;
        }
    }

    public int MaxLength
    {
        get
        {
            return _maxLength;
        }
        set
        {
            _maxLength = value;
            txtNumerico.MaxLength = value;
        }
    }

    public bool Enabled
    {
        get
        {
            // Reads the box rather than _enabled, so changes made directly through txtNumero show
            // here.
            return txtNumerico.Enabled;
        }
        set
        {
            _enabled = value;
            txtNumerico.Enabled = value;
        }
    }

    public bool ReadOnly
    {
        get
        {
            return _readOnly;
        }
        set
        {
            _readOnly = value;
            txtNumerico.ReadOnly = value;
        }
    }

    public int Height
    {
        get
        {
            return _height;
        }
        set
        {
            _height = value;
            txtNumerico.Height = value;
        }
    }

    public int Width
    {
        get
        {
            return _width;
        }
        set
        {
            _width = value;
            txtNumerico.Width = value;
        }
    }

    public bool Intro
    {
        get
        {
            return _intro;
        }
        set
        {
            _intro = value;
            // ConfiguraTexto runs only from these five setters; if none is set, the box gets none
            // of the client handlers below.
            this.ConfiguraTexto();
        }
    }

    public bool AutoCero
    {
        get
        {
            return _ceroAutomatico;
        }
        set
        {
            _ceroAutomatico = value;
            this.ConfiguraTexto();
        }
    }
    
    public int NumDecimales
    {
        get
        {
            return _numDecimales;
        }
        set
        {
            _numDecimales = value;
            ConfiguraTexto();
        }
    }

    public bool PermiteNegativos
    {
        get
        {
            return _permiteNegativos;
        }
        set
        {
            _permiteNegativos = value;
            ConfiguraTexto();
        }
    }

    public bool SeparadorMiles
    {
        get
        {
            return _separadorMiles;
        }
        set
        {
            _separadorMiles = value;
            ConfiguraTexto();
        }
    }

    /// <summary>
    /// Configura las propiedades del textBox en base a las propiedades
    /// personalizadas.
    /// </summary>
    private void ConfiguraTexto()
    {
        // Propiedades de intro
        if (_intro)
            txtNumerico.Attributes.Add("onkeydown", "Intro(this);");
        else
            txtNumerico.Attributes.Add("onkeydown", "SinIntro(this);");

        // Se agrega la función para evitar caracteres inválidos.
        if (_numDecimales > 0)
            txtNumerico.Attributes.Add("onkeypress", "KeyNumero(event," + _permiteNegativos.ToString().ToLower() + ",true);");
        else
            txtNumerico.Attributes.Add("onkeypress", "KeyNumero(event," + _permiteNegativos.ToString().ToLower() + ",false);");

        // Booleans are lowercased into script literals. Two decimals, the thousands separator on
        // and AutoCero off give the onBlur value "NumeroFormatBusqueda(event,2,true);". Each call
        // overwrites the attribute's previous value.
        if (_ceroAutomatico)
            txtNumerico.Attributes.Add("onBlur", "NumeroFormatBusqueda(event," + _numDecimales + "," +
                         _separadorMiles.ToString().ToLower() + ");Autocero();");
        else
            txtNumerico.Attributes.Add("onBlur", "NumeroFormatBusqueda(event," + _numDecimales + "," +
                         _separadorMiles.ToString().ToLower() + ");");
        // Se elimina los puntos al llegar al foco.
        txtNumerico.Attributes.Add("onFocus", "SinMiles(this);this.select();");
    }

    /// <summary>
    /// Propiedad utilizada para obtener o asignar el texto contenido en el TextBox.
    /// </summary>
    public String Text
    {
        get
        {
            // Returns the raw box text, including any thousands separators the formatting added.
            if (txtNumerico.Text != String.Empty)
            {
                _text = txtNumerico.Text;
                return _text;
            }
            else
                return String.Empty;
        }
        set
        {
            _text = value;

            if (value == String.Empty)
            {
                _text = string.Empty;
                txtNumerico.Text = "";

                string decimales = "0";
                if (_numDecimales > 0)
                {
                    decimales += ".";
                    for (int i = 0; i < _numDecimales; i++)
                    {
                        decimales += "0";
                    }
                }
                Convert.ToDouble(0).ToString(decimales);
            }
            else
            {
                // With the separator on and two decimals the pattern is "#,##0.00", so 1234.5
                // shows as "1,234.50" under a culture that uses comma and point.
                string formato = "0";
                if (_separadorMiles)
                    formato = "#,##0";
                else
                    formato = "0";

                // With zero or negative decimals no fractional part is added and the value is
                // rounded to a whole number, so 2.6 shows "3".
                if (_numDecimales > 0)
                {

                    formato += ".";

                    // Se setean cuantos decimales se utilizarán.
                    for (int i = 0; i < _numDecimales; i++)
                    {
                        formato += "0";
                    }
                }

                // Se aplica el formato al texbox.
                txtNumerico.Text = Convert.ToDouble(value).ToString(formato);

            }
        }
    }

    /// <summary>
    /// Propiedad para obtener un número a través del TextBox,
    /// o para asignar uno.
    /// </summary>
    public Double? Numero
    {
        get
        {

            double numero;
            // Uses the current culture with float and thousands styles, so a formatted "1,234.50"
            // parses back. An empty or non-numeric box gives null.
            if (Double.TryParse(txtNumerico.Text, out numero))
            {
                _numero = numero;
                return _numero;
            }
            else
                return null;

        }
        set
        {
            _numero = value;

            // Unlike Text, a null here leaves the box empty rather than showing zero.
            if (value == null)
            {
                _numero = null;
                txtNumerico.Text = "";

                string decimales = "0";
                if (_numDecimales > 0)
                {
                    decimales += ".";
                    for (int i = 0; i < _numDecimales; i++)
                    {
                        decimales += "0";
                    }
                }
                Convert.ToDouble(0).ToString(decimales);
            }
            else
            {
                // Builds the same pattern as the Text setter.
                string formato = "0";
                if (_separadorMiles)
                    formato = "#,##0";
                else
                    formato = "0";

                if (_numDecimales > 0)
                {

                    formato += ".";

                    // Se setean cuantos decimales se utilizarán.
                    for (int i = 0; i < _numDecimales; i++)
                    {
                        formato += "0";
                    }
                }

                // Se aplica el formato al texbox.
                txtNumerico.Text = Convert.ToDouble(_numero).ToString(formato);

            }
        }
    }
    #endregion
}
