/*
 * Provides a time-entry box around txtHora that shows times as HH:MM or HH:MM:SS. Layout setters
 * copy their value to the text box. Intro, FormatoHora and AutoHora re-run ConfiguraTexto, which
 * writes the client-side handler calls into the box's attributes. Text and Hora format incoming
 * values by _formato at the moment they are set, so FormatoHora should be assigned before either,
 * and both read back from the box's current text. Values that fail to parse leave the blank mask "
 * :  " or "  :  :  " in the box instead of throwing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Drawing.Design;
using System.Web.UI.WebControls;

public partial class Includes_Controles_RalsaraHora : System.Web.UI.UserControl
{
    #region<Miembros_de_las_propiedades(private)>
    private int _height;
    private int _width;
    private bool _enabled;
    private string _text;
    private int _maxLength;
    private string _cssClass;
    private bool _readOnly;
    private bool _intro;
    /// <summary>
    /// Holds the last value returned or assigned through Hora; the Hora getter reparses the box
    /// each time and never reads this field.
    /// </summary>
    private TimeSpan? _hora = null;
    private Formato _formato;
    /// <summary>
    /// Starts true, but its handler is only attached once ConfiguraTexto runs, which happens only
    /// when Intro, FormatoHora or AutoHora is set.
    /// </summary>
    private bool _autohora = true;
    #endregion

    #region<Enum>
    /// <summary>
    /// Enumeración que contiene los dos tipos de formatos 
    /// disponible para utilizar en la propiedad Formato.
    /// </summary>
    public enum Formato
    {
        /// <summary>
        /// HHMM: Hora con formato de dos dígitos separados por el caracter : (Ejemplo HH:MM).
        /// </summary>
        HHMM,
        /// <summary>
        /// HHMMSS: Hora con formato de tres dígitos separados por el caracter : (Ejemplo HH:MM:SS).
        /// </summary>
        HHMMSS
    }
    #endregion

    //***************************************************
    protected void Page_Load(object sender, EventArgs e)
    {

    }//fin_del_metodo_Page_Load
    //***************************************************

    #region<Propiedades>
    public string CssClass
    {
        get
        {
            return _cssClass;
        }
       set
        {
            _cssClass = value;
            txtHora.CssClass = value;
        }
    }

    /// <summary>
    /// The getter returns the last value set through this property, or 0 if it was never set, not
    /// the text box's own limit.
    /// </summary>
    public int MaxLength
    {
        get
        {
            return _maxLength;
        }
       set
        {
            _maxLength = value;
            txtHora.MaxLength = value;
        }
    }

    public bool Enabled
    {
        // Reads the text box rather than _enabled, so it reflects changes made directly through
        // TextBoxResultado.
        get
        {
            return txtHora.Enabled;
        }
       set
        {
            _enabled = value;
            txtHora.Enabled = value;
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
            txtHora.ReadOnly = value;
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
            txtHora.Height = value;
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
            txtHora.Width = value;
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
            this.ConfiguraTexto();
        }
    }

    /// <summary>
    /// Permite cambiar entre HHMM(Ejemplo HH:MM ) or HHMMSS(Ejemplo HH:MM:SS).
    /// </summary>
    public Formato FormatoHora
    {
        get
        {
            return _formato;
        }
        set
        {
            _formato = value;
            // 5 and 8 are the character counts of HH:MM and HH:MM:SS, so the box takes no more
            // than the chosen mask.
            if(_formato == Formato.HHMM)
            {
                this.MaxLength = 5;
            }
            else
            {
                this.MaxLength = 8;
            }
            
            this.ConfiguraTexto();
        }
    }

    public bool AutoHora
    {
        get
        {
            return _autohora;
        }
        set
        {
            _autohora = value;

            this.ConfiguraTexto();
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
            txtHora.Attributes.Add("onkeydown", "Intro(this);");                
        else
            txtHora.Attributes.Add("onkeydown", "SinIntro(this);");

        // Attributes.Add replaces an existing key, so onkeydown is rewritten on every call rather
        // than accumulating. Here the Intro or SinIntro call just written is read back and
        // prefixed, so Intro off and AutoHora on gives "AutoHora(this);SinIntro(this);".
        if (_autohora)
            txtHora.Attributes.Add("onkeydown", "AutoHora(this);" + txtHora.Attributes["onkeydown"]); 
        // Se agrega la función para evitar caracteres inválidos.
        txtHora.Attributes.Add("onkeypress", "KeyHora(event);");
        // The enum is concatenated by name, so the script receives 'HHMM' or 'HHMMSS'.
        txtHora.Attributes.Add("onchange", "HoraFormat(event,'" + _formato + "');");
        
        txtHora.Attributes.Add("onfocus", "Seleccionar(this);");
    }

    /// <summary>
    /// Texto como salia en el text del txtHora pero convertido a un String.
    /// </summary>
    public String Text
    {
        get
        {
            // Returns the box text without validation; the blank mask "  :  " is not empty, so it
            // is returned as is.
            if (txtHora.Text != String.Empty)
            {
                _text = txtHora.Text;
                return _text;
            }
            else
                return String.Empty;
        }
        set
        {
            try
            {

                _text = value;

                // Null does not equal string.Empty, so it goes to the else branch, where
                // value.ToString() throws and the catch below writes the mask.
                if (value == string.Empty)
                {
                    if (_formato == Formato.HHMM)
                        txtHora.Text = "  :  ";
                    else
                        txtHora.Text = "  :  :  ";

                    _text = string.Empty;
                }
                else
                {
                    // Only the hours, minutes and seconds components are printed. "9:5" becomes
                    // "09:05", the day part of "1.02:30" is dropped to give "02:30", and in HHMM
                    // mode seconds are dropped too.
                    if (_formato == Formato.HHMM)
                        txtHora.Text = TimeSpan.Parse(value.ToString()).Hours.ToString("00") + ":" +
                                       TimeSpan.Parse(value.ToString()).Minutes.ToString("00");
                    else
                        txtHora.Text = TimeSpan.Parse(value.ToString()).Hours.ToString("00") + ":" +
                                       TimeSpan.Parse(value.ToString()).Minutes.ToString("00") + ":" +
                                       TimeSpan.Parse(value.ToString()).Seconds.ToString("00");
                }

            }
            catch
            {
                // Any parse failure, such as "25:00" where the hours exceed 23, clears _text and
                // shows the blank mask instead of raising.
                _text = string.Empty;

                if (_formato == Formato.HHMM)
                    txtHora.Text = "  :  ";
                else
                    txtHora.Text = "  :  :  ";
            }
        }
    }

    /// <summary>
    /// Hora como salía en el text del txtHora pero convertido 
    /// al tipo base TimeSpan
    /// </summary>
    public TimeSpan? Hora
    {
        get
        {
            TimeSpan hora;
            // Accepts only hour:minute or hour:minute:second text after trimming. The blank mask
            // trims to ":" or "::", which holds no digits, so the getter returns null.
            if (TimeSpan.TryParseExact(txtHora.Text.Trim(), new[] { @"h\:m", @"h\:m\:s" }, null, out hora))
            {
                _hora = hora;
                return _hora;
            }
            else
                return null;
        }
        set
        {
            try
            {
                // The built strings go through Text, which parses and formats them again, so the
                // same mask and failure rules apply. A TimeSpan prints as hh:mm:ss, with a day
                // prefix past 24 hours.
                _hora = value;

                if (value == null)
                {
                    this.Text = "";
                    _hora = null;
                }
                else
                {
                    // Se asigna la nueva hora
                    if (_formato == Formato.HHMM)
                        this.Text = TimeSpan.Parse(value.ToString()).Hours.ToString("00") + ":" +
                                    TimeSpan.Parse(value.ToString()).Minutes.ToString("00");
                    else
                        this.Text = TimeSpan.Parse(value.ToString()).Hours.ToString("00") + ":" +
                                    TimeSpan.Parse(value.ToString()).Minutes.ToString("00") + ":" +
                                    TimeSpan.Parse(value.ToString()).Seconds.ToString("00");
                }
            }
            catch
            {
                _hora = null;
                this.Text = "";
            }
        }
    }

    /// <summary>
    /// Exposes the inner box. Changes made through it bypass the private fields, so getters such as
    /// CssClass, Height or Width can disagree with the box.
    /// </summary>
    public TextBox TextBoxResultado
    {
        get
        {
            return txtHora;
        }
    }
    #endregion
}
