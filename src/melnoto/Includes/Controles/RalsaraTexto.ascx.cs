/*
 * Wraps txtTexto as a general text box. Most setters copy their value straight to the box, while
 * Intro and Mayusculas re-run ConfiguraTexto, which rewrites the box's client-side handlers. The
 * Style setter applies one entry built from KeyStyle and ValueStyle, so those two must be set
 * before Style is assigned.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Includes_Controles_RalsaraTexto : System.Web.UI.UserControl
{
    #region<Miembros>
    private TextBoxMode _textoMode;
    private int _height;
    private int _width;
    private bool _enabled;
    private bool _readOnly;
    private string _text;
    private string _toolTip;
    private int _maxLength;
    private string _cssClass;
    private bool _intro;
    private bool _mayusculas;
    private string _key;
    private string _value;
    
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        
        

    }

    #region <Propiedades>
    public CssStyleCollection Style
    {
        get
        {
            // Returns the box's own collection, so callers can add entries directly without
            // KeyStyle or ValueStyle.
            if (txtTexto.Style != null)
                return this.txtTexto.Style;
            else
                return null;
        }
        set
        {
            // The assigned collection is ignored; only the _key/_value pair is added to the box's
            // style.
            txtTexto.Style.Add(_key, _value);
        }
    }

    public string KeyStyle
    {
        get { return _key; }
        // Read only by the Style setter.
        set { _key = value; }
    }
    public string ValueStyle
    {
        get { return _value; }
        set { _value = value; }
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
            txtTexto.CssClass = value;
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
            txtTexto.MaxLength = value;
        }
    }
    /// <summary>
    /// Shares _maxLength with MaxLength, so either property sets and reports the same limit.
    /// </summary>
    public int Prueba
    {
        get
        {
            return _maxLength;
        }
        set
        {
            _maxLength = value;
            txtTexto.MaxLength = value;
        }
    }
    
    public string Text
    {
        get
        {
            // Reads the box, so edits made through textBoxResultado are returned; _text is never
            // read.
            return txtTexto.Text;
        }
        set
        {
            _text = value;
            txtTexto.Text = value;
        }
    }

    public string ToolTip
    {
        get
        {
            return txtTexto.ToolTip;
        }
        set
        {
            _toolTip = value;
            txtTexto.ToolTip = value;
        }
    }

    public bool Enabled
    {
        get
        {
            return txtTexto.Enabled;
        }
        set
        {
            _enabled = value;
            txtTexto.Enabled = value;
        }
    }

    public bool ReadOnly
    {
        get
        {
            // Returns the last value set here, or false if it was never set, not the box's own
            // setting.
            return _readOnly;
        }
        set
        {
            _readOnly = value;
            txtTexto.ReadOnly = value;
        }
    }
    
    public TextBoxMode TextMode
    {
        get
        {
            return _textoMode;
        }
        set
        {
            _textoMode = value;
            txtTexto.TextMode = value;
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
            txtTexto.Height = value;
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
            txtTexto.Width = value;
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
            // ConfiguraTexto runs only from Intro and Mayusculas, so until one is set the box has
            // no onfocus selection handler.
            _intro = value;
            this.ConfiguraTexto();
        }
    }

    public bool Mayusculas
    {
        get
        {
            return _mayusculas;
        }
        set
        {
            _mayusculas = value;
            this.ConfiguraTexto();
        }
    }


    /// <summary>
    /// Configura las propiedades del textBox en base a las propiedades
    /// personalizadas.
    /// </summary>
    private void ConfiguraTexto()
    {
        // Permitir propiedad intro
        if (_intro)
            txtTexto.Attributes.Add("onkeydown", "Intro(this);");
        else
            txtTexto.Attributes.Add("onkeydown", "");

        // Propiedad mayusculas
        if (_mayusculas)
            txtTexto.Attributes.Add("onblur", "toUpper();");
        else
            txtTexto.Attributes.Add("onblur", "");

        // Each call rewrites all four handlers. A false Intro or Mayusculas sets its attribute to
        // an empty string, so turning either off removes the earlier script, and onkeypress is
        // always emptied.
        txtTexto.Attributes.Add("onkeypress", "");
        // Se selecciona el contenido del texto en el foco.
        txtTexto.Attributes.Add("onfocus", "Seleccionar(this);");

    }
    #endregion
}
