/*
 * A WebForms control that renders a stack of panels, each with a clickable title bar over a
 * content area of link items, as an inline style block plus client script. Panels come from child
 * tags added to Panels by AddParsedSubObject, from a data source turned into panels and items by
 * DataBind and CreateControlHierarchy, or from an XML file named by PanelSrc that Render reads
 * itself. Appearance properties fill plain fields. OnPreRender reapplies the chosen skin, checks
 * the registration values and turns colours, position and font into the strings that Render
 * splices into CSS and script, so OnPreRender has to run before Render. The emitted script builds
 * an array of panel objects, writes their HTML with document.write and slides item divs up or down
 * when a title is clicked.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections;
using Zenleno.Web.UI.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Resources;

namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// Summary description for CoolBar.
    /// </summary>
    [
    DefaultProperty("Panels"),
    ToolboxData("<{0}:PririNia runat=server></{0}:PririNia>"),
    Designer(typeof(Zenleno.Web.UI.Design.CoolBarDesign)),
    ControlBuilder(typeof(PanelControlBuilder)),
    ParseChildren(false),
    PersistChildren(false)
    ]
    public class PririNia : WebControl
    {
        /// <summary>
        /// CSS colour string for ForeColor; this field and the next two are filled from the Color
        /// properties in OnPreRender and stay null until it runs.
        /// </summary>
        private string foreColor;
        private string bgColor;
        private string borderColor;
        /// <summary>
        /// Numeric part of the LEFT style value, or "0" when the style has none; OnPreRender fills
        /// it and Render writes it into the script as ed.bc. The top field below works the same way
        /// for TOP and ed.b.
        /// </summary>
        private string left;
        private string top;
        /// <summary>
        /// CSS font keywords ("Bold", "Italic", "underline" or "Normal"/"None") and the font
        /// family, taken from Font in OnPreRender; this field and the next three are spliced into
        /// the title and item link styles.
        /// </summary>
        private string foreBold;
        private string foreItalic;
        private string foreFace;
        private string foreUnder;
        /// <summary>
        /// CSS form of TitleBgColor, built in OnPreRender and used for the title cells'
        /// background-color.
        /// </summary>
        private string strTitleBgColor;
        /// <summary>
        /// Title image URL that Render swaps in on mouseover; outTitleImage on the next line is the
        /// one shown first and restored on mouseout.
        /// </summary>
        private string inTitleImage;
        private string outTitleImage;
        /// <summary>
        /// Backing fields for TitleFontColor and TitleBgColor; they are not kept in view state, so
        /// each request starts from the constructor values unless markup, code or a skin sets them
        /// again.
        /// </summary>
        private Color titleFontColor;
        private Color titleBgColor;
        /// <summary>
        /// Fallback title height, used only when view state holds no TitleHeight entry.
        /// </summary>
        private int titleHeight;
        /// <summary>
        /// CSS form of TitleFontColor, built in OnPreRender.
        /// </summary>
        private string strTitleFontColor;
        /// <summary>
        /// Holds the same ArrayList as panelArray, set up in the constructor; AddParsedSubObject
        /// and CreateControlHierarchy both add to it.
        /// </summary>
        private CoolBarPanelCollection _Panels;
        private ResourceManager _ResManager;
        private String _BackGround = String.Empty;
        private RepeatStyles _RepeatStyle = RepeatStyles.Repeat;
        private BackGroundPositions _BackGroundPosition = BackGroundPositions.MiddleCenter;
        /// <summary>
        /// Number of panels Render writes. Render sets it from the XML node count or Panels.Count,
        /// and sets it to 0 when loading the XML fails. It also sizes contentHeight, names the
        /// vendor panel and bounds DefaultItem.
        /// </summary>
        private int MaxCount = 0;
        /// <summary>
        /// Backing field of PanelSrc, an application path that Render maps with Server.MapPath.
        /// </summary>
        private string xmlContentUrl = String.Empty;
        /// <summary>
        /// Panel index passed to the client ue function at the end of the script, which opens that
        /// panel on load.
        /// </summary>
        private int defaultItem = 0;
        /// <summary>
        /// Height in pixels of the one open content area, computed in Render from Height,
        /// TitleHeight and MaxCount.
        /// </summary>
        private int contentHeight = 0;
        /// <summary>
        /// With BarStyle.None no skin branch in the Skin setter or OnPreRender matches, so the
        /// current colours and images are left as they are.
        /// </summary>
        private BarStyle skin = BarStyle.None;
        /// <summary>
        /// Stays 100 unless the registration check in OnPreRender matches and sets it to 200. At
        /// 200 Render leaves out the extra vendor panel, and a DefaultItem equal to MaxCount falls
        /// back to ue(0).
        /// </summary>
        private int barbottom=100;
        /// <summary>
        /// Prefix for every skin image path and for the vendor panel images; the WriteDirectory
        /// setter keeps it with doubled backslashes.
        /// </summary>
        private string _WriteDirectory="/wakictrl_client";
        /// <summary>
        /// Values returned by the read-only Version, Author and WebSite properties.
        /// </summary>
        private string _Version="1.0";
        private string _Author="John Smith john.smith@example.com";
        private string _WebSite="http://www.vendor.example";
        /// <summary>
        /// Set through RegisterCode and RegisterUser; in OnPreRender a non-empty value here
        /// replaces temp2 or temp1.
        /// </summary>
        private string _RegisterCode="";
        private string _RegisterUser="";
        /// <summary>
        /// Registration user and code read from the appSettings keys PririNiaUser and PririNiaPsw
        /// when the control is built; either is null when its key is missing, and OnPreRender
        /// checks for null before using them.
        /// </summary>
        private string temp1=ConfigurationSettings.AppSettings.Get("PririNiaUser");
        private string temp2=ConfigurationSettings.AppSettings.Get("PririNiaPsw");


        # region databind
        /// <summary>
        /// <@Register Tagprefix="PririNia" Namespace="Zenleno.Web.UI.WebControls" Assembly="PririNia" >
        /// </summary>
        private ArrayList panelArray=null;
        /// <summary>
        /// Kept only for the current request, not in view state, so DataSource has to be set again
        /// before each DataBind; GetDataSource unwraps it.
        /// </summary>
        private object _DataSource = null;
        #endregion
        /// <summary>
        /// Sets the look the Outlook skin reproduces. Height is assigned 200 and then 300, so a new
        /// bar starts 300 high. panelArray is created here and shared with _Panels, so both refer
        /// to one list.
        /// </summary>
        public PririNia()
        {
            BackColor =Color.Gray;
            BorderColor =  Color.Black;
            ForeColor =  Color.Black;
            Font.Size = 9;
            Width = 160;
            Height = 200;
            BorderStyle = BorderStyle.Solid;
            BorderWidth = Unit.Pixel(1);
            titleHeight = 20;
            Height = 300;
            titleFontColor = Color.Black;
            // Color.FromName with a hex string gives a named colour whose Name is that same
            // string, so OnPreRender takes the named branch and writes "#d4d0c8" into the CSS
            // unchanged; every skin colour given this way behaves the same.
            titleBgColor = Color.FromName("#d4d0c8");
            panelArray = new ArrayList() ;
            _Panels = new CoolBarPanelCollection(panelArray);
        }

        /// <summary>
        /// don't show the property of "ToolTip"
        /// </summary>
        [Browsable(false)]
        public override String ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }

        /// <summary>
        /// don't show the property of "Visible"
        /// </summary>
        [Browsable(false)]
        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        /// <summary>
        /// don't show the property of "IsEnabled"
        /// </summary>
        [Browsable(false)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }


        /// <summary>
        /// Read-only, with no setter, so the designer shows it but cannot change it; Version and
        /// Author below behave the same.
        /// </summary>
        [
		    Description("Author's website,read only"),
		    Category("Zenleno"),
		    Bindable(false)
	    ]
        public string WebSite
        {
             get
            {
                    return _WebSite;
            }

        }

         [
            Category("Zenleno")
        ]
        [
            Description("Control version,read only")
        ]
        [Bindable(false)]
        public string Version
        {
            get
            {
                    return _Version;
            }
        }

        [
            Category("Zenleno"),
            Bindable(false),
            Description("Author,read only")
        ]
        public string Author
        {
            get
            {
                    return _Author;
            }
        }


        [
	    DefaultValue(""),
        Category("Data"),
        Description("Setup the title's height"),
        Bindable(false)
        ]
        public int TitleHeight
        {
            get
            {
                // A value in view state takes precedence over the field titleHeight, so Render
                // reads this property rather than titleHeight.
                object val = ViewState["TitleHeight"];
                if(val != null)
                    return (int)val;
                 else return titleHeight;

            }
            set
            {
                // Writing both keeps the field and view state equal; the view state copy is the
                // one the getter prefers, and skins Sunflower to Tiger set this property, so their
                // heights go through here.
                ViewState["TitleHeight"] = value;
                titleHeight = value;
            }
        }

        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup the title's font color"),
        Bindable(false)
        ]
        public Color TitleFontColor
        {
            get
            {
                // A plain field read; nothing here goes to view state, so a value set in code on
                // one request is gone on the next unless it is set again.
                return titleFontColor;
            }
            set
            {
                titleFontColor = value;
            }
        }

        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup the title's background color"),
        Bindable(false)
        ]
        public Color TitleBgColor
        {
            get
            {
               return titleBgColor;
            }
            set
            {
                titleBgColor = value;
            }
        }



        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup the bar's background picture"),
        Bindable(false)
        ]
        public string BackGround
        {
            get
            {
                // URL written as the background attribute of every content cell; an empty string
                // writes no attribute, while the position and repeat styles are written either
                // way.
                return _BackGround;
            }
            set
            {
                _BackGround = value;
            }
        }

        [
        Category("Data"),
        DefaultValue(BackGroundPositions.MiddleCenter),
        Description("Setup background picture's location on show"),
        Editor(typeof(Zenleno.Web.UI.Design.PositionEditor),typeof(System.Drawing.Design.UITypeEditor)),
        Bindable(false)
        ]
        public BackGroundPositions BackGroundPosition
        {
            get
            {
                // Render maps this enum to a CSS background-position keyword pair; the Sunflower,
                // Rose, Mist and Tiger skins set BottomLeft.
                return _BackGroundPosition;
            }
            set
            {
                _BackGroundPosition = value;
            }
        }

        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup background's style of repeat"),
        Bindable(false)
        ]
        public RepeatStyles BackGroundRepeat
        {
            get
            {
                // Render maps this to repeat, no-repeat, repeat-x or repeat-y; the default is
                // Repeat.
                return _RepeatStyle;
            }
            set
            {
                _RepeatStyle = value;
            }
        }

        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup the title's background when mouse out"),
        Bindable(false),
        Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string InTitleImage
        {
            get
            {
                // Render uses this as the title cell background while the mouse is over the title.
                return inTitleImage;
            }
            set
            {
                inTitleImage = value;
            }
        }

        [
        Category("Data"),
         Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor)),
        DefaultValue(""),
        Description("Setup the title's background when mouse in"),
        Bindable(false)
        ]
        public string OutTitleImage
        {
            get
            {
                // Render uses this as the title cell's first background and puts it back on
                // mouseout.
                return outTitleImage;
            }
            set
            {
                outTitleImage = value;
            }
        }



        [
        Category("Data"),
        DefaultValue((string)null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
        MergableProperty(false)
        ]
        public CoolBarPanelCollection Panels
        {
            get
            {
                // There is no setter: the one collection made in the constructor is filled by
                // parsed child tags or by CreateControlHierarchy, and Render reads it when
                // PanelSrc is empty.
                return _Panels;
            }
        }

        [
        Category("Data"),
        DefaultValue("0"),
        Description("Setup the default item when start"),
        Bindable(false)
        ]
        public int DefaultItem
        {
            get
            {
                // Zero-based panel index. Render opens panel 0 instead when the value is above
                // MaxCount, or equal to it when no vendor panel is written.
                return defaultItem;
            }
            set
            {
                defaultItem = value;
            }
        }

        [
        Category("Data"),
        DefaultValue("wakictrl_client"),
        Description("Setup the directory to write"),
        Bindable(false)
        ]
        public string WriteDirectory
        {
             get
            {
                    // Returns the escaped form, so a directory set as "a\b" comes back as "a\\b".
                    return _WriteDirectory;
            }
            set
            {
                // Doubles every backslash because the directory is pasted into single-quoted
                // script strings and HTML attributes in Render; a null value throws here. The Skin
                // setter reads this directory when Skin is assigned, so set WriteDirectory first,
                // although OnPreRender rebuilds the skin paths anyway.
                _WriteDirectory = value.Replace("\\","\\\\");
            }
        }

        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup the source of XML file"),
        Bindable(false)
        ]
        public string PanelSrc
        {
            get
            {
                // When this is non-blank after trimming, Render reads panels from the XML file and
                // ignores Panels.
                return xmlContentUrl;
            }
            set
            {
                xmlContentUrl = value;
            }
        }


        [
        Category("Data"),
        DefaultValue(""),
        Description("Setup the default style of skin"),
        Bindable(false)
        ]
        public BarStyle Skin
        {
            get
            {
                return skin;
            }
            set
            {
                // The assignments below run at the moment Skin is set. OnPreRender repeats them
                // before rendering, so a skin wins over individual colours set earlier in the same
                // request, and also over those set later.
                skin = value;
            // Each branch tests skin on its own value, so exactly one preset applies; the ones
            // that set only colours and images also clear BackGround.
            if (skin == BarStyle.Violet)
            {
                this.BackColor =  System.Drawing.Color.FromName("#E3E4E6");
                this.BorderColor = System.Drawing.Color.FromName("#7E7C8D");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/zqdl1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/zqdl2.gif";
                this.BackGround = "";
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor = System.Drawing.Color.FromName("#BEC0CF");
            }
            // Puts back the constructor defaults, with no title images and no content background.
            if (skin == BarStyle.Outlook)
            {
                this.BackColor = Color.Gray;
                this.BorderColor = Color.Black;
                this.ForeColor = Color.Black;
                this.BorderWidth = Unit.Pixel(1);
                this.InTitleImage = String.Empty;
                this.OutTitleImage = String.Empty;
                this.TitleFontColor = Color.Black;
                this.TitleBgColor =Color.FromName("#d4d0c8");
                this.BackGround = "";
                }
            if (skin == BarStyle.Metal)
            {
                this.BackColor = System.Drawing.Color.FromName("#CCCCCC");
                this.BorderColor = System.Drawing.Color.FromName("#7E7C8D");
                this.ForeColor = Color.Black;
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/ahzs1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/ahzs2.gif";
                this.BackGround = "";
                this.TitleFontColor = Color.Black;
                this.TitleBgColor =System.Drawing.Color.FromName("#919392");
            }
            if (skin == BarStyle.Crystal)
            {
                this.BackColor = System.Drawing.Color.FromName("#D3E9F3");
                this.BorderColor = System.Drawing.Color.FromName("#0080C0");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/sjzl1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/sjzl2.gif";
                this.BackGround = "";
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor =System.Drawing.Color.FromName("#ACD9FF");
            }
            if (skin == BarStyle.GrassLand)
            {
                this.BackColor = System.Drawing.Color.FromName("#F8FAF5");
                this.BorderColor = System.Drawing.Color.FromName("#88CB45");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/qqsj1.gif";
                this.OutTitleImage =WriteDirectory+"/PririNia/2_0/images/qqsj1.gif";
                this.BackGround ="";
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor =System.Drawing.Color.FromName("#DFF2AA");
            }
            // This skin and the three after it also set a bottom-left, non-repeating content
            // background and a title height (21, 22, 23 and 24); TitleHeight goes through view
            // state.
            if (skin == BarStyle.Sunflower)
            {
                this.BackColor = Color.FromName("#FFFFCC");
                this.BorderColor = System.Drawing.Color.FromName("#F9C041");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/jskh1.gif";
                this.OutTitleImage =WriteDirectory+"/PririNia/2_0/images/jskh2.gif";
                this.BackGround = WriteDirectory+"/PririNia/2_0/images/jskhbg.gif";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor =System.Drawing.Color.FromName("#F9C041");
                this.TitleHeight = 21;

            }
            if (skin == BarStyle.Rose)
            {
                this.BackColor = Color.FromName("#FFFFFF");
                this.BorderColor =System.Drawing.Color.FromName("#ED8FAD");
                this.ForeColor = Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage =WriteDirectory+"/PririNia/2_0/images/mgzy1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/mgzy2.gif";
                this.BackGround =WriteDirectory+"/PririNia/2_0/images/mgzybg.jpg";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = Color.FromName("#666666");
                this.TitleBgColor=System.Drawing.Color.FromName("#ED8FAD");
                this.TitleHeight = 22;
            }
            if(skin==BarStyle.Mist)
            {
                this.BackColor=Color.FromName("#FFFFFF");
                this.BorderColor = System.Drawing.Color.FromName("#ACE0F9");
                this.ForeColor = Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage =WriteDirectory+"/PririNia/2_0/images/yymm1.gif";
                this.OutTitleImage =WriteDirectory+"/PririNia/2_0/images/yymm2.gif";
                this.BackGround =WriteDirectory+"/PririNia/2_0/images/yymmbg.jpg";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = Color.FromName("#666666");
                this.TitleBgColor=System.Drawing.Color.FromName("#ACE0F9");
                this.TitleHeight = 23;
            }
            if(skin==BarStyle.Tiger)
            {
                this.BackColor=Color.FromName("#FFFAEB");
                this.BorderColor = System.Drawing.Color.FromName("#81B577");
                this.ForeColor = Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage =WriteDirectory+"/PririNia/2_0/images/lxwc1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/lxwc1.gif";
                this.BackGround =WriteDirectory+"/PririNia/2_0/images/lxwcbg.gif";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = Color.FromName("#666666");
                this.TitleBgColor=System.Drawing.Color.FromName("#81B577");
                this.TitleHeight = 24;
            }
            }
        }

        # region "databind"
        ///		<summary>
        ///			Specifies the table that the <see cref="DataBoundListControl.DataSource" />
        ///			should use when binding to a data source.
        ///		</summary>
        ///		<value>
        ///			A string that is set to the name of a table in a data source.
        ///			The default is <see cref="String.Empty" />.
        ///		</value>
        ///		<remarks>
        ///			When binding to an <see cref="DataSet" /> type of data source,
        ///			use the property to determine which DataTable will be bound to the control. By
        ///			default, the DataMember is empty and the first table in the DataSet is bound.
        ///		</remarks>
        [Category("Data")]
        [DefaultValue("")]
        [Description("Setup the table name ,when the datasource is DataSet")]
        public virtual String DataMember
        {
            // Kept in view state; empty means GetDataSource takes the first list a DataSet-style
            // source exposes.
            get
            {
                String s = (String)ViewState["DataMember"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataMember"] = value;
            }
        }

        #region DataBinding Defines

        /// <summary>
        /// The datasource to binding
        /// </summary>
        [
         Category("Data"),
         DefaultValue(null),
         Description("Appoint datasource"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual Object DataSource
        {
            get
            {
                return _DataSource;
            }

            set
            {
                // Accepts null, any IListSource (such as a DataSet or DataTable) or any
                // IEnumerable (a string also passes, as it enumerates chars); any other value,
                // such as a boxed int, throws ArgumentException and leaves the old source in
                // place.
                if (value == null || value is IListSource || value is IEnumerable)
                {
                    this._DataSource = value;
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// The mail key
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the main key field")
        ]
        public virtual String DataKeyField
        {
            get
            {
                // CreateControlHierarchy compares this name with column names using case-sensitive
                // ==; the matching column's text becomes the panel or item ID that items use to
                // find their parent.
                String s = (String)ViewState["DataKeyField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataKeyField"] = value;
            }
        }

        /// <summary>
        /// The parant key
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the parent key field")
        ]
        public virtual String DataParentKeyField
        {
            get
            {
                // A row whose value in this column converts to the integer -1 becomes a panel; on
                // any other row the value is the key of its parent panel. CreateControlHierarchy
                // runs int.Parse on this column for every row, so every value must be integer
                // text.
                String s = (String)ViewState["DataParentKeyField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataParentKeyField"] = value;
            }
        }

        /// <summary>
        /// The title field
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the title field")
        ]
        public virtual String DataTitleField
        {
            get
            {
                // The matching column supplies both a panel's title and an item's text.
                String s = (String)ViewState["DataTitleField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataTitleField"] = value;
            }
        }

        /// <summary>
        /// The datasource url
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the URL field")
        ]
        public virtual String DataUrlField
        {
            get
            {
                // The matching column becomes the item's link href; Render writes "#" when it is
                // null.
                String s = (String)ViewState["DataUrlField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataUrlField"] = value;
            }
        }

        /// <summary>
        /// The datasource target
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the target field")
        ]
        public virtual String DataTargetField
        {
            get
            {
                // The matching column becomes the target of the item's links.
                String s = (String)ViewState["DataTargetField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataTargetField"] = value;
            }
        }

        /// <summary>
        /// The datasource big image field
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the big image style field")
        ]
        public virtual String DataBigImageField
        {
            get
            {
                // The matching column is the image shown above the text for items that are neither
                // small nor none style.
                String s = (String)ViewState["DataBigImageField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataBigImageField"] = value;
            }
        }

        /// <summary>
        /// The datasource small image field
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the small image style field")
        ]
        public virtual String DataSmallImageField
        {
            get
            {
                // The matching column is the image shown beside the text for small-style items.
                String s = (String)ViewState["DataSmallImageField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataSmallImageField"] = value;
            }
        }

        /// <summary>
        /// The datasource image style
        /// </summary>
        [
         Category("Data"),
         DefaultValue(""),
         Description("Appoint the image style field")
        ]
        public virtual String DataImageStyleField
        {
            get
            {
                // The matching column's text is upper-cased and matched against BIG, SMALL and
                // NONE, so "small" and "Small" both work; any other text leaves the item's default
                // style.
                String s = (String)ViewState["DataImageStyleField"];
                if (s != null)
                {
                    return s;
                }
                return String.Empty;
            }

            set
            {
                ViewState["DataImageStyleField"] = value;
            }
        }
        #endregion
    #endregion


     [
     Category("Zenleno"),
     DefaultValue(""),
     Description("Input the regist username"),
     Bindable(false)
     ]
        public string RegisterUser
        {
            get
            {
                // In OnPreRender a non-empty value replaces the PririNiaUser app setting as the
                // registration user.
                return _RegisterUser;
            }
            set
            {
                _RegisterUser = value;
            }
        }


     [
     Category("Zenleno"),
     DefaultValue(""),
     Description("Input the regist code"),
     Bindable(false)
     ]
        public string RegisterCode
        {
            get
            {
                // In OnPreRender a non-empty value replaces the PririNiaPsw app setting as the
                // registration code.
                return _RegisterCode;
            }
            set
            {
                _RegisterCode = value;
            }
        }




        /// <summary>
        /// add parsing child to hasmap
        /// </summary>
        /// <param name="obj">parsing child</param>
        protected override void AddParsedSubObject(object obj)
        {
            // when the parsing child belongs to CoolBarPanel class then add it to Panels[]
            if (obj is CoolBarPanel)
            {
                // Any other parsed child, including literal text between the tags, is dropped,
                // because base.AddParsedSubObject is never called.
                _Panels.Add((CoolBarPanel)obj);
            }
        }






        /// <summary>
        /// do something before render
        ///  deal with the skin
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            // Reapplies the Skin preset on every request before the colour strings are built.
            // Unlike the setter, the Violet to GrassLand and Outlook branches here leave
            // BackGround alone, so a background set after one of those skins survives, while
            // Sunflower, Rose, Mist and Tiger overwrite it.
            if (skin == BarStyle.Violet)
            {
                this.BackColor =  System.Drawing.Color.FromName("#E3E4E6");
                this.BorderColor = System.Drawing.Color.FromName("#7E7C8D");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/zqdl1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/zqdl2.gif";
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor =System.Drawing.Color.FromName("#BEC0CF");
            }
            if (skin == BarStyle.Outlook)
            {
                this.BackColor = Color.Gray;
                this.BorderColor = Color.Black;
                this.ForeColor = Color.Black;
                this.BorderWidth = Unit.Pixel(1);
                this.InTitleImage = String.Empty;
                this.OutTitleImage = String.Empty;
                this.TitleFontColor = Color.Black;
                this.TitleBgColor =Color.FromName("#d4d0c8");
                }
            if (skin == BarStyle.Metal)
            {
                this.BackColor = System.Drawing.Color.FromName("#CCCCCC");
                this.BorderColor =System.Drawing.Color.FromName("#7E7C8D");
                this.ForeColor = Color.Black;
                this.BorderWidth = 1;
                this.InTitleImage =WriteDirectory+"/PririNia/2_0/images/ahzs1.gif";
                this.OutTitleImage =WriteDirectory+"/PririNia/2_0/images/ahzs2.gif";
                this.TitleFontColor = Color.Black;
                this.TitleBgColor = System.Drawing.Color.FromName("#919392");
            }
            if (skin == BarStyle.Crystal)
            {
                this.BackColor = System.Drawing.Color.FromName("#D3E9F3");
                this.BorderColor = System.Drawing.Color.FromName("#0080C0");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/sjzl1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/sjzl2.gif";
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor =System.Drawing.Color.FromName("#ACD9FF");
            }
            if (skin == BarStyle.GrassLand)
            {
                this.BackColor = Color.FromName("#F8FAF5");
                this.BorderColor = Color.FromName("#88CB45");
                this.ForeColor = Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage =WriteDirectory+"/PririNia/2_0/images/qqsj1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/qqsj1.gif";
                this.TitleFontColor = Color.FromName("#666666");
                this.TitleBgColor =System.Drawing.Color.FromName("#DFF2AA");
            }
            if (skin == BarStyle.Sunflower)
            {
                this.BackColor = System.Drawing.Color.FromName("#FFFFCC");
                this.BorderColor = System.Drawing.Color.FromName("#F9C041");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/jskh1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/jskh2.gif";
                this.BackGround =WriteDirectory+"/PririNia/2_0/images/jskhbg.gif";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = Color.FromName("#666666");
                this.TitleBgColor=System.Drawing.Color.FromName("#F9C041");
                this.TitleHeight = 21;
            }
            if (skin == BarStyle.Rose)
            {
                this.BackColor = Color.FromName("#FFFFFF");
                this.BorderColor = System.Drawing.Color.FromName("#ED8FAD");
                this.ForeColor = Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage =WriteDirectory+"/PririNia/2_0/images/mgzy1.gif";
                this.OutTitleImage =WriteDirectory+"/PririNia/2_0/images/mgzy2.gif";
                this.BackGround = WriteDirectory+"/PririNia/2_0/images/mgzybg.jpg";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor = System.Drawing.Color.FromName("#ED8FAD");
                this.TitleHeight = 22;
            }
            if(skin==BarStyle.Mist)
            {
                this.BackColor = System.Drawing.Color.FromName("#FFFFFF");
                this.BorderColor = System.Drawing.Color.FromName("#ACE0F9");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/yymm1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/yymm2.gif";
                this.BackGround =WriteDirectory+"/PririNia/2_0/images/yymmbg.jpg";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor =System.Drawing.Color.FromName("#666666");
                this.TitleBgColor=System.Drawing.Color.FromName("#ACE0F9");
                this.TitleHeight = 23;
            }
            if(skin==BarStyle.Tiger)
            {
                this.BackColor = System.Drawing.Color.FromName("#FFFAEB");
                this.BorderColor = System.Drawing.Color.FromName("#81B577");
                this.ForeColor = System.Drawing.Color.FromName("#666666");
                this.BorderWidth = 1;
                this.InTitleImage = WriteDirectory+"/PririNia/2_0/images/lxwc1.gif";
                this.OutTitleImage = WriteDirectory+"/PririNia/2_0/images/lxwc1.gif";
                this.BackGround = WriteDirectory+"/PririNia/2_0/images/lxwcbg.gif";
                this.BackGroundPosition = BackGroundPositions.BottomLeft;
                this.BackGroundRepeat = RepeatStyles.NoRepeat;
                this.TitleFontColor = System.Drawing.Color.FromName("#666666");
                this.TitleBgColor=System.Drawing.Color.FromName("#81B577");
                this.TitleHeight = 24;
            }

            #region judge the user

            // A registration user and code set on the control replace the ones read from the app
            // settings PririNiaUser and PririNiaPsw.
            if(RegisterUser!=null && RegisterUser!=String.Empty && RegisterUser!="")   temp1=RegisterUser;
            if(RegisterCode!=null && RegisterCode!=String.Empty && RegisterCode!="")   temp2=RegisterCode;
            // Only a non-empty user is checked. The user's string hash code, with any minus sign
            // removed, seeds two derived numbers; digit runs taken from each are joined with a
            // hyphen into text2 and text3.
            if(temp1!=null && temp1!=String.Empty && temp1!="")
            {
                string text1=temp1.GetHashCode().ToString();
                // Removing the sign keeps long.Parse working when GetHashCode returns a negative
                // value.
                if(text1.Substring(0,1)=="-") text1=text1.Substring(1);

                long num1=long.Parse(text1);
                num1=num1*32+297592316422;
                string text2=num1.ToString().Substring(2,4);
                text2+="-"+num1.ToString().Substring(6,4);

                num1=num1*7+344436810971;
                string text3=num1.ToString().Substring(3,4);
                text3+="-"+num1.ToString().Substring(7,4);

                // The code must be at least 19 characters long. Characters 0 to 8 must equal text2
                // and 10 to 18 must equal text3; the character at index 9 is not compared. The
                // length test comes first, so a short code fails instead of throwing from
                // Substring.
                if(temp2!=null && temp2.Length>=19 && temp2.Substring(0,9)==text2 && temp2.Substring(10,9)==text3)
                {
                    barbottom=200;
                }
                else
                {
                    // A second derivation with other factors and offsets is also accepted, tested
                    // in the same way; either match sets barbottom to 200.
                    num1=long.Parse(text1);
                    num1=num1*15+183452322420;
                    text2=num1.ToString().Substring(2,4);
                    text2+="-"+num1.ToString().Substring(6,4);

                    num1=num1*57+748435317979;
                    text3=num1.ToString().Substring(3,4);
                    text3+="-"+num1.ToString().Substring(7,4);

                    if(temp2!=null && temp2.Length>=19 && temp2.Substring(0,9)==text2 && temp2.Substring(10,9)==text3)
                    {
                        barbottom=200;
                    }

                }
            }

            #endregion

            // Named colours keep their name and an empty colour gives "". Other colours have an
            // ARGB hex name, and the alpha byte is dropped; for example, "ff7e7c8d" gives "#7e7c8d".
            if (this.BackColor.IsNamedColor) this.bgColor = this.BackColor.Name;
            else
            {
                // Color.Empty is not a named colour, so it reaches this branch and is written as
                // "", which leaves the CSS property empty instead of throwing on a short name.
                this.bgColor = this.BackColor.IsEmpty ? "" : "#" + this.BackColor.Name.Substring(2, 6);
            }
            if (this.BorderColor.IsNamedColor) this.borderColor = this.BorderColor.Name;
            else
            {
                this.borderColor = this.BorderColor.IsEmpty ? "" : "#" + this.BorderColor.Name.Substring(2, 6);
            }
            if (this.ForeColor.IsNamedColor) this.foreColor = this.ForeColor.Name;
            else
            {
                this.foreColor = this.ForeColor.IsEmpty ? "" : "#" + this.ForeColor.Name.Substring(2, 6);
            }
            if (this.TitleFontColor.IsNamedColor) this.strTitleFontColor = this.TitleFontColor.Name;
            else
            {
                this.strTitleFontColor = this.TitleFontColor.IsEmpty ? "" : "#" + this.TitleFontColor.Name.Substring(2, 6);
            }
            if (this.TitleBgColor.IsNamedColor) this.strTitleBgColor = this.TitleBgColor.Name;
            else
            {
                // Reads the field instead of the property, which holds the same value, since the
                // TitleBgColor getter returns titleBgColor.
                this.strTitleBgColor = this.titleBgColor.IsEmpty ? "" : "#" + this.titleBgColor.Name.Substring(2, 6);
            }
            if (this.Style["LEFT"] != null)
            {
                // Cuts the last two characters, meant for "px", so "15px" gives "15" and "2em"
                // gives "2". The result is written into the script as a bare number, so other
                // units lose their meaning, and a value shorter than two characters throws.
                this.left = this.Style["LEFT"].ToString().Substring(0, this.Style["LEFT"].ToString().Length - 2);
            }
            else
            {
                this.left = "0";
            }
            if (this.Style["TOP"] != null)
            {
                this.top = this.Style["TOP"].ToString().Substring(0, this.Style["TOP"].ToString().Length - 2);
            }
            else
            {
                this.top = "0";
            }
            // These map Font flags to CSS values for font-style, font-weight and text-decoration;
            // when a flag is off the value is "Normal" or "None".
            if (this.Font.Italic) this.foreItalic = "Italic";
            else
                this.foreItalic = "Normal";
            if (this.Font.Bold) this.foreBold = "Bold";
            else
                this.foreBold = "Normal";
            if (this.Font.Underline) this.foreUnder = "underline";
            else
                this.foreUnder = "None";
            // The primary font name only; when no name is set, the font-family written by Render
            // is empty.
            this.foreFace = this.Font.Name;


        }


        /// <summary>
        /// do the render
        /// </summary>
        /// <param name="output"></param>
        protected override void Render(HtmlTextWriter output)
        {
            // With XmlResolver null, Load does not fetch DTDs or external entities named by the
            // PanelSrc file.
            XmlDocument myDoc=new XmlDocument();
            myDoc.XmlResolver=null;
            myDoc.PreserveWhitespace=false;
            XmlNodeList myNodeList=null;
            try
            {
                // A PanelSrc of only spaces counts as empty, so the Panels collection is used
                // instead.
                if(this.xmlContentUrl!=null && this.xmlContentUrl.Trim()!=String.Empty )
                {
                    // Needs a live HttpContext. When there is none, or the file is missing or
                    // malformed, the exception is caught below.
                    myDoc.Load(HttpContext.Current.Server.MapPath(this.xmlContentUrl));
                    // Only CoolBar elements directly under a Zenleno root count as panels; other
                    // elements in the file are ignored.
                    myNodeList=myDoc.SelectNodes("/Zenleno/CoolBar");
                    // Panels from the file are counted here and written later by walking
                    // myNodeList with this count, so the two have to stay in step.
                    this.MaxCount=myNodeList.Count;
                }
                else MaxCount=_Panels.Count;
            }
            catch
            {
                // Any failure leaves no panels. The XML loop in the script section runs zero
                // times, so it never touches the null myNodeList, and only the vendor panel, if
                // any, is written.
                MaxCount=0;
            }

            // contentHeight is the height left for the open panel's content once every title bar
            // is stacked. With Height 300, TitleHeight 20 and 4 panels, contentHeight is
            // 300 - 20*4 = 220. It can go to zero or below when the titles alone fill the height.
            // The vendor panel appended further down is not counted here.
            this.contentHeight = (int)(this.Height.Value - this.TitleHeight * MaxCount);

            // WriteBeginTag writes "<style" without a closing bracket, so the next Write supplies
            // the type attribute and the ">".
            output.WriteBeginTag("style");
            output.Write(" type=\"text/css\">");
            output.Write(" .DivScroll{\r\n\t\t\tSCROLLBAR-FACE-COLOR: #0ff0ff; \r\n\r\n\t\t\tSCROLLBAR-HIGHLIGHT-COLOR: #dd0000;\r\n\r\n\t\t\tSCROLLBAR-SHADOW-COLOR: #efef00; \r\n\r\n\t\t\tSCROLLBAR-3DLIGHT-COLOR: #ffffc4;\r\n\r\n\t\t\tSCROLLBAR-ARROW-COLOR: #000dd0; \r\n\r\n\t\t\tSCROLLBAR-TRACK-COLOR: #525200;\r\n\r\n\t\t\tSCROLLBAR-DARKSHADOW-COLOR: #005252;\r\n\t\t\t}");
            // titleStyle and contentStyle carry the strings OnPreRender built; any still null
            // become empty text in the concatenation, which leaves those CSS values blank.
            output.Write("  .titleStyle{\r\n      background-color:" + this.strTitleBgColor + ";color:" + this.strTitleFontColor + ";\r\n      border-top:" + this.BorderWidth.ToString() + " solid #ffffff;font-size:" + this.Font.Size.ToString() + ";cursor:hand;\r\n\t\tfont-weight:" + this.foreBold + ";font-style:" + this.foreItalic + ";font-family:" + this.foreFace + ";text-decoration:" + this.foreUnder + "}\r\n\t\t\t.contentStyle{\r\n\t\t\t\tbackground-color:" + this.bgColor + ";color:black;font-size:9pt;}");
            output.WriteEndTag("style");


            // The tag name passed here already includes the language attribute and the closing
            // ">", since WriteBeginTag adds only "<" before it.
            output.WriteBeginTag("script language=\"javascript\">");
            output.Write("<!--\r\n");

            //define 1
            output.Write("function a()");
            output.Write("{");
            output.Write("this.aa = new Array();");
            output.Write("this.b=" + this.top + ";");
            output.Write("this.bc=" + this.left + ";");
            output.Write("this.c=" + this.Width.Value.ToString() + ";");
            output.Write("this.d=" + this.TitleHeight.ToString() + ";");
            output.Write("this.dd=" + this.contentHeight.ToString() + ";");
            output.Write("this.cc=1;");
            output.Write("this.cb=0;");
            output.Write("}\r\n");

            //define 2
            output.Write("function dc(cd){");
            output.Write("ed.aa[ed.aa.length]=cd;\r\n");
            output.Write("return ed.aa.length-1;");
            output.Write("}");

            // Emits ba, a panel object whose ii holds the title text, whose id is its index in
            // ed.aa and whose j method appends an item.
            output.Write("function ba(bd,ii,k){");
            output.Write("this.items=new Array();");
            output.Write("this.bd=bd;");
            output.Write("this.ii=ii;");
            output.Write("this.k=k;");
            output.Write("this.id=dc(this);\r\n");
            output.Write("this.j = function(item){");
            output.Write("this.items[this.items.length]=item;");
            output.Write("}");
            output.Write("} \r\n");

            // Emits s, an item object: bd is the big image, sb the small image, ii the text, k the
            // URL, at the target and mn the image style.
            output.Write("function s(bd,sb,ii,k,at,mn){");
            output.Write("this.bd=bd;");
            output.Write("this.sb=sb;");
            output.Write("this.ii=ii;");
            output.Write("this.k=k;");
            output.Write("this.at=at;");
            output.Write("this.mn=mn;");
            output.Write("}\r\n");

            //define 3
            output.Write("function lt(yl){\r\n");
            output.Write("var nt='';\r\n");

            //define 4
            output.Write("nt+=\"<span id=itemsLayer style=\\\"position:absolute;overflow:hidden;border:" + this.BorderWidth.ToString() + " " + BorderStyle.ToString() + " " + this.borderColor + ";left:'\"+ed.bc+\"';top:'\"+ed.b+\"';width:'\"+ed.c+\"';\\\">\";\r\n");

            //define 5
            output.Write("for(var i=0;i<yl.length;i++){\r\n");
            //define c
            output.Write("nt+=\"<div id=item\"+i+\" style=\\\"LEFT: 0px; WIDTH: \"+ed.c+\"; POSITION: relative; TOP:-\"+ed.dd*i+\"px\\\" itemIndex=\\\"\"+i+\"\\\"><TABLE align=center border=0 cellSpacing=0 cellPadding=0 width=\\\"" + this.Width + "\\\">");
            // Title cell: starts with outTitleImage, swaps images on hover, and calls ue with its
            // own index on click; the title text is placed in the HTML as already escaped by
            // ScriptText.
            output.Write("<TBODY><TR><TD class=titleStyle  background=\\\"" + this.outTitleImage + "\\\" onmouseout=\\\"this.background='" + this.outTitleImage + "';\\\" onmouseover=\\\"this.background='" + this.inTitleImage + "';\\\" onclick=ue(\"+i+\") align=middle height=\"+ed.d+\">\"+yl[i].ii+\"</TD></tr>\";\r\n");


            // A panel with items gets a content cell that holds them. The else branch further down
            // writes an empty cell of the same height, so every div is d+dd tall, which the
            // sliding arithmetic needs.
            output.Write("if(yl[i].items.length!=0){\r\n");
            //define 6
            output.Write("nt+=\"<TR><TD");
            if (_BackGround != String.Empty)
            {
                output.Write(" background='" + _BackGround + "'");
            }

            output.Write(" style=\\\"background-position:");
            // A position with no case here writes nothing after "background-position:"; the same
            // holds for the repeat switch below.
            switch (_BackGroundPosition)
            {
                case BackGroundPositions.BottomCenter:
                    output.Write("bottom center;");
                    break;
                case BackGroundPositions.BottomLeft:
                    output.Write("bottom left;");
                    break;
                case BackGroundPositions.BottomRight:
                    output.Write("bottom right;");
                    break;
                case BackGroundPositions.MiddleCenter:
                    output.Write("center;");
                    break;
                case BackGroundPositions.MiddleLeft:
                    output.Write("left center;");
                    break;
                case BackGroundPositions.MiddleRight:
                    output.Write("right center;");
                    break;
                case BackGroundPositions.TopCenter:
                    output.Write("center top;");
                    break;
                case BackGroundPositions.TopLeft:
                    output.Write("left top;");
                    break;
                case BackGroundPositions.TopRight:
                    output.Write("right top;");
                    break;
            }

            output.Write("background-repeat:");
            switch (_RepeatStyle)
            {
                case RepeatStyles.NoRepeat:
                    output.Write("no-repeat;");
                    break;
                case RepeatStyles.Repeat:
                    output.Write("repeat;");
                    break;
                case RepeatStyles.X_Repeat:
                    output.Write("repeat-x;");
                    break;
                case RepeatStyles.Y_Repeat:
                    output.Write("repeat-y;");
                    break;
            }

            // Content height equals contentHeight, so a panel whose items need more room scrolls inside its
            // own div rather than stretching the bar.
            output.Write("\\\" class=contentStyle height=" + contentHeight.ToString() + "><div style=\\\"overflow:auto;height:" + contentHeight.ToString() + ";\\\">\";\n\r");

            //define 7
            output.Write("for(var q=0;q<yl[i].items.length;q++){\r\n");
            // Item layout by mn: 'small' or 'Small' puts the small image left of the text, 'none'
            // or 'None' shows text only, and any other value, including 'Big', shows the big image
            // above the text. The test is case-sensitive in exactly these two spellings.
            output.Write("if(yl[i].items[q].mn=='small'||yl[i].items[q].mn=='Small'){\n\r");
            //define 8
            output.Write("nt+=\"<br><CENTER><table border=0 align=center cellSpacing=0 cellPadding=1><tr><td align=center>\";\r\n");
            //define 9
            output.Write("nt+=\"<table border=0 cellSpacing=\\\"1\\\" cellPadding=\\\"1\\\" borderColorDark=\\\"" + bgColor + "\\\" borderColorLight=\\\"" + this.bgColor + "\\\"\";\r\n");
            //define 10
            output.Write("nt+=\" onmousedown=\\\"this.borderColorLight='#000000';this.borderColorDark='#cccccc'\\\"\";\r\n");
            //define 11
            output.Write("nt+=\" onmouseout=\\\"this.border=0;this.cellSpacing=1;this.cellPadding=1;this.borderColorLight='" + bgColor + "';this.borderColorDark='" + bgColor + "'\\\" onmouseover=\\\"this.border=1;this.cellSpacing=0;this.cellPadding=0;this.borderColorLight='#cccccc';this.borderColorDark='#000000'\\\"\";\r\n");
            //define 12
            output.Write("nt+=\" onmouseup=\\\"this.borderColorLight='" + bgColor + "';this.borderColorDark='" + bgColor + "'\\\">\";\r\n");
            //define 13
            output.Write("nt+=\"<tr><td><a href='\"+yl[i].items[q].k+\"' target='\"+yl[i].items[q].at+\"'><img src=\\\"\"+yl[i].items[q].sb+\"\\\" border=0></a></td></tr></table></td><td align=left>&nbsp;"
                + "<a style=\\\"" + "font-weight:" + this.foreBold + ";font-style:" + this.foreItalic + ";font-family:" + this.foreFace + ";text-decoration:" + foreUnder + ";color:" + this.foreColor + ";font-size:" + this.Font.Size.ToString() + "\\\" href='\"+yl[i].items[q].k+\"' target='\"+yl[i].items[q].at+\"'>\"+yl[i].items[q].ii+\"</a></td></tr></table></CENTER>\";\r\n");
            output.Write("} \r\n");
            output.Write("else {if(yl[i].items[q].mn=='none'||yl[i].items[q].mn=='None'){\n\r");
            output.Write("nt+=\"<br><CENTER><table border=0 align=center cellSpacing=0 cellPadding=1><tr><td align=center>\";\r\n");
            output.Write("nt+=\"</td></tr><tr><td align=center>");
            output.Write("<a style=\\\"" + "font-weight:" + this.foreBold + ";font-style:" + this.foreItalic + ";font-family:" + this.foreFace + ";text-decoration:" + foreUnder + ";color:" + this.foreColor + ";font-size:" + this.Font.Size.ToString() + "\\\" href='\"+yl[i].items[q].k+\"' target='\"+yl[i].items[q].at+\"'>\"+yl[i].items[q].ii+\"</a></td></tr></table></CENTER>\";\r\n");
            output.Write("} \n\r");
            output.Write("else {\n\r");
            output.Write("nt+=\"<br><CENTER><table border=0 align=center cellSpacing=0 cellPadding=1><tr><td align=center>\";\r\n");
            //define 9
            output.Write("nt+=\"<table border=0 cellSpacing=\\\"1\\\" cellPadding=\\\"1\\\" borderColorDark=\\\"" + bgColor + "\\\" borderColorLight=\\\"" + this.bgColor + "\\\"\";\r\n");
            //define 10
            output.Write("nt+=\" onmousedown=\\\"this.borderColorLight='#000000';this.borderColorDark='#cccccc'\\\"\";\r\n");
            //define 11
            output.Write("nt+=\" onmouseout=\\\"this.border=0;this.cellSpacing=1;this.cellPadding=1;this.borderColorLight='" + bgColor + "';this.borderColorDark='" + bgColor + "'\\\" onmouseover=\\\"this.border=1;this.cellSpacing=0;this.cellPadding=0;this.borderColorLight='#cccccc';this.borderColorDark='#000000'\\\"\";\r\n");
            //define 12
            output.Write("nt+=\" onmouseup=\\\"this.borderColorLight='" + bgColor + "';this.borderColorDark='" + bgColor + "'\\\">\";\r\n");

            //define way 1
            output.Write("nt+=\"<tr><td><a href='\"+yl[i].items[q].k+\"' target='\"+yl[i].items[q].at+\"'><img src=\\\"\"+yl[i].items[q].bd+\"\\\" border=0></a></td></tr></table></td></tr><tr><td></td></tr><tr><td align=center>");
            output.Write("<a style=\\\"" + "font-weight:" + this.foreBold + ";font-style:" + this.foreItalic + ";font-family:" + this.foreFace + ";text-decoration:" + foreUnder + ";color:" + this.foreColor + ";font-size:" + this.Font.Size.ToString() + "\\\" href='\"+yl[i].items[q].k+\"' target='\"+yl[i].items[q].at+\"'>\"+yl[i].items[q].ii+\"</a></td></tr></table></CENTER>\";\r\n");
            output.Write("} ");
            output.Write("} ");
            output.Write("}");

            // Closes the scrolling div and content row for a panel that has items.
            output.Write("nt+=\"</div></TD></TR>\";\r\n");
            output.Write("}");

            //define 14
            output.Write("else {\n\r");
            output.Write("nt +=\"<TR><TD");
            if (_BackGround != String.Empty)
            {
                output.Write(" background='" + _BackGround + "'");
            }

            output.Write(" style=\\\"background-position:");
            switch (_BackGroundPosition)
            {
                case BackGroundPositions.BottomCenter:
                    output.Write("bottom center;");
                    break;
                case BackGroundPositions.BottomLeft:
                    output.Write("bottom left;");
                    break;
                case BackGroundPositions.BottomRight:
                    output.Write("bottom right;");
                    break;
                case BackGroundPositions.MiddleCenter:
                    output.Write("center;");
                    break;
                case BackGroundPositions.MiddleLeft:
                    output.Write("left center;");
                    break;
                case BackGroundPositions.MiddleRight:
                    output.Write("right center;");
                    break;
                case BackGroundPositions.TopCenter:
                    output.Write("center top;");
                    break;
                case BackGroundPositions.TopLeft:
                    output.Write("left top;");
                    break;
                case BackGroundPositions.TopRight:
                    output.Write("right top;");
                    break;
            }

            output.Write("background-repeat:");
            switch (_RepeatStyle)
            {
                case RepeatStyles.NoRepeat:
                    output.Write("no-repeat;");
                    break;
                case RepeatStyles.Repeat:
                    output.Write("repeat;");
                    break;
                case RepeatStyles.X_Repeat:
                    output.Write("repeat-x;");
                    break;
                case RepeatStyles.Y_Repeat:
                    output.Write("repeat-y;");
                    break;
            }

            // Same height as a filled content cell, so an empty panel still slides by exactly dd.
            output.Write("\\\" class=contentStyle height=" + contentHeight.ToString() + "><div style=\\\"overflow:auto;height:" + contentHeight.ToString() + ";\\\"></div></TD></TR>\";\n\r");


            output.Write("}");



            //define c
            output.Write("nt+=\"</TBODY></TABLE></DIV>\";\r\n");
            output.Write("}");

            //define 4
            output.Write("nt+=\"</span>\";\r\n");
            output.Write("return nt;\r\n");
            output.Write("}");






            //define 20
            output.Write("var ed = new a();");
            if (this.xmlContentUrl != null && this.xmlContentUrl.Trim() != String.Empty)
            {
                for (int i = 0; i < MaxCount; i++)
                {
                    // Each CoolBar element must carry a value attribute. Without one,
                    // Attributes["value"] is null and .Value throws, and this code is outside the
                    // try, so the exception leaves Render.
                    output.Write("var mm" + i.ToString() + "=new ba('#','" + ScriptText(myNodeList.Item(i).Attributes["value"].Value) + "','#');");
                    // Items are the BarItem children of the panel element. Missing bigimage,
                    // smallimage or url give "#", a missing value gives " " and a missing target
                    // gives "".
                    for (int j = 0; j < myNodeList.Item(i).SelectNodes("BarItem").Count; j++)
                    {
                        output.Write("mm" + i.ToString() + ".j(new s('");
                        if (myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["bigimage"] != null)
                            output.Write(ScriptText(myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["bigimage"].Value));
                        else
                            output.Write("#");
                        output.Write("','");
                        if (myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["smallimage"] != null)
                            output.Write(ScriptText(myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["smallimage"].Value));
                        else
                            output.Write("#");
                        output.Write("','");
                        if (myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["value"] != null)
                            output.Write(ScriptText(myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["value"].Value));
                        else
                            output.Write(" ");
                        output.Write("','");
                        if (myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["url"] != null)
                            output.Write(ScriptText(myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["url"].Value));
                        else output.Write("#");
                        output.Write("','");

                        if (myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["target"] != null)
                            output.Write(ScriptText(myNodeList.Item(i).SelectNodes("BarItem").Item(j).Attributes["target"].Value));
                        else
                            output.Write("");
                        output.Write("','");
                        // The image style comes from the panel element, not the BarItem, so every
                        // item of an XML panel uses the same layout.
                        if (myNodeList.Item(i).Attributes["imagestyle"] != null)
                            output.Write(ScriptText(myNodeList.Item(i).Attributes["imagestyle"].Value));
                        else
                            output.Write("");
                        output.Write("'));");
                    }
                }
            }
            else
            {
                // Gives the same count the try block set, since this branch runs only when
                // PanelSrc is blank.
                MaxCount = Panels.Count;
                for (int i = 0; i < MaxCount; i++)
                {
                    output.Write("var mm" + i.ToString() + "=new ba('#','" + ScriptText(Panels[i].Value) + "','#');");
                    for (int j = 0; j < Panels[i].Items.Count; j++)
                    {
                        output.Write("mm" + i.ToString() + ".j(new s('");
                        if (Panels[i].Items[j].BigImageUrl != null)
                            output.Write(ScriptText(Panels[i].Items[j].BigImageUrl));
                        else output.Write("#");
                        output.Write("','");
                        if (Panels[i].Items[j].SmallImageUrl != null)
                            output.Write(ScriptText(Panels[i].Items[j].SmallImageUrl));
                        else output.Write("#");
                        output.Write("','");
                        if (Panels[i].Items[j].Value != null)
                            output.Write(ScriptText(Panels[i].Items[j].Value));
                        else output.Write(" ");
                        output.Write("','");
                        if (Panels[i].Items[j].Url != null)
                            output.Write(ScriptText(Panels[i].Items[j].Url));
                        else output.Write("#");
                        output.Write("','");

                        if (Panels[i].Items[j].Target != null)
                            output.Write(ScriptText(Panels[i].Items[j].Target));
                        else output.Write("");
                        output.Write("','");
                        // The enum name, such as "Small" or "None", is what the script's mn
                        // comparisons test against.
                        output.Write(Panels[i].Items[j].ImageStyle.ToString());
                        output.Write("'));");
                    }
                }
            }

            // Runs unless the registration check matched. The vendor panel's variable is named
            // mm(MaxCount+1), but dc gives it index MaxCount; with 3 panels, mm0 to mm2 sit at 0
            // to 2 and mm4 at 3.
            if(barbottom!=200)
            {
                    output.Write("var mm"+(MaxCount+1).ToString()+"=new ba('#','Zenleno','http://www.vendor.example');");
                    output.Write("mm"+(MaxCount+1).ToString()+".j(new s('"+WriteDirectory+"/PririNia/2_0/images/web.gif','#','Website','http://www.vendor.example','zenleno','big'));");
                    output.Write("mm"+(MaxCount+1).ToString()+".j(new s('"+WriteDirectory+"/PririNia/2_0/images/example.gif','#','Sample','http://www.vendor.example/pririnia/en/sample.aspx','zenleno','big'));");
                    output.Write("mm"+(MaxCount+1).ToString()+".j(new s('"+WriteDirectory+"/PririNia/2_0/images/buy.gif','#','Buy Now','http://www.vendor.example/pririnia/cn/buy.htm','zenleno','big'));");
            }

            //define 15
            output.Write("document.write (lt(ed.aa));");

            //define 16
            output.Write("document.all.itemsLayer.style.height =ed.aa.length*ed.d+ed.dd;\r\n");

            //define 17
            output.Write(" var toItemIndex=ed.aa.length-1;\r\n");
            output.Write("var onItemIndex=ed.aa.length-1;\r\n");
            output.Write("var runtimes=0; \r\n");

            //define 18
            output.Write("function ue(clickItemIndex){");
            output.Write("toItemIndex=clickItemIndex;\r\n");
            output.Write("if(toItemIndex-onItemIndex>0) moveUp(); \r\n");
            output.Write("else moveDown();");
            output.Write("runtimes++;");
            output.Write("if(runtimes>=ed.cc){");
            output.Write("onItemIndex=toItemIndex;");
            output.Write("runtimes=0;}\r\n");
            output.Write("else\r\n");
            output.Write("setTimeout(\"ue(toItemIndex)\",12);");
            output.Write("}\r\n");

            //define 19
            output.Write("function moveUp(){\r\n");
            output.Write("for(i=onItemIndex+1;i<=toItemIndex;i++)\r\n");
            output.Write("eval('document.all.item'+i+'.style.top=parseInt(document.all.item'+i+'.style.top)-ed.dd/ed.cc;');");
            output.Write("}");


            // Emits moveDown, for a target above the open panel: divs from the target plus one to
            // the open panel drop by dd, uncovering the target's content.
            output.Write("function moveDown(){");


            output.Write("for(i=onItemIndex;i>toItemIndex;i--)\r\n");
            output.Write("eval('document.all.item'+i+'.style.top=parseInt(document.all.item'+i+'.style.top)+ed.dd/ed.cc;');");
            output.Write("}\r\n");

            //define 20
            if(defaultItem>MaxCount || (defaultItem==MaxCount && barbottom==200))
                output.Write("ue(0); ");
            else output.Write("ue(" + this.defaultItem.ToString() + "); ");
            output.Write("//-->");
            output.WriteEndTag("script");


        }


        # region render
        ///		<summary>
        ///			Provides a self-contained <see cref="IEnumerable" /> object
        ///			for the control to use for databinding.
        ///		</summary>
        ///		<returns>
        ///			An enumerable object that can be used by the control
        ///			when it is making its own call to <see cref="Control.DataBind" />.
        ///		</returns>
        protected virtual IEnumerable GetDataSource()
        {
            // Turns DataSource into something CreateControlHierarchy can enumerate, or null when
            // there is nothing to bind.
            if (_DataSource == null)
            {
                return null;
            }

            // A plain IEnumerable, such as a DataView or an array, is returned as is.
            IEnumerable ienumerable = _DataSource as IEnumerable;
            if (ienumerable != null)
            {
                return ienumerable;
            }

            IListSource ids = _DataSource as IListSource;
            if (ids != null)
            {
                IList l = ids.GetList();
                // An IListSource that does not expose a list of lists, such as a DataTable, gives
                // its list directly.
                if (!ids.ContainsListCollection)
                {
                    return l;
                }
                // A list of lists, as from a DataSet, is read through ITypedList, whose item
                // properties name the inner lists. When the list is not an ITypedList, the method
                // falls through to null.
                ITypedList itl = l as ITypedList;
                if (itl != null)
                {
                    PropertyDescriptorCollection propCollection = itl.GetItemProperties(new PropertyDescriptor[0]);
                    PropertyDescriptor listPropDesc = null;
                    if (propCollection != null && propCollection.Count > 0)
                    {

                        String listName = this.DataMember;
                        if (listName.Length == 0)
                        {
                            listPropDesc = propCollection[0];
                        }
                        else
                        {
                            // Find with ignoreCase true, so the DataMember "orders" matches a list
                            // named "Orders".
                            listPropDesc = propCollection.Find(listName, true);
                        }
                        if (listPropDesc != null)
                        {
                            // The inner lists are read from the first element of the outer list.
                            Object dataItem = l[0];
                            Object val = listPropDesc.GetValue(dataItem);
                            if (val is IEnumerable)
                            {
                                return (IEnumerable)val;
                            }
                        }
                        // Reached when DataMember names no list or its value is not enumerable.
                        throw new Exception("The selected field of DataMember can't find");
                    }
                    throw new Exception("The selected datasource don't include any content to databind");
                }
            }
            return null;
        }


        #endregion

        /// <summary>
        /// Override the CreateCildControl()
        /// </summary>
        protected override void CreateChildControls()
        {
            // Rebuilds from view state only when both RowCount and ColumnCount are stored. With
            // useDataSource false, the hierarchy clears Panels and reads no columns, so no panels
            // come from this path.
            Controls.Clear();
            if (ViewState["RowCount"] != null && ViewState["ColumnCount"] != null)
            {
                this.CreateControlHierarchy(false);
            }
        }


        /// <summary>
        /// create the controls
        /// </summary>
        /// <param name="useDataSource">whether use the datasource or not</param>
        protected virtual void CreateControlHierarchy(bool useDataSource)
        {
            // Builds Panels from rows in two passes over the same source: rows whose parent key is
            // -1 become panels, then every other row becomes an item of the panel whose ID equals
            // its parent key. The source is enumerated twice, so one that can be read only once
            // yields no items in the second pass.
            IEnumerable dataSource = null;
            int count = 0;
            if (useDataSource)
            {
                dataSource = GetDataSource();
            }
            else
            {
                // Without a data source only the row count is known, so the rows are nulls and no
                // field is read from them.
                dataSource = new Object[((int)ViewState["RowCount"])];
            }

            if (dataSource != null)
            {
                // Bound data replaces any panels parsed from child tags.
                Panels.Clear();
                PropertyDescriptor[] columnProps = null;
                // A local list that hides the field of the same name; new panels gather here and
                // are added to Panels only at the end.
                ArrayList panelArray = new ArrayList();
                ArrayList parentKeyFieldArray = new ArrayList();
                /*
                 * prepare the panel
                 * */
                foreach (Object dataIns in dataSource)
                {
                    if (useDataSource)
                    {
                        columnProps = GetColumnPropertyDescriptors(dataIns);
                        count = columnProps.Length;
                    }
                    else
                    {
                        count = (int)ViewState["ColumnCount"];
                    }
                    bool isPanel = false;
                    for (int i = 0; i < count; i++)
                    {
                        if (useDataSource)
                        {
                            PropertyDescriptor desc = columnProps[i];
                            Object value = desc.GetValue(dataIns);
                            // Panel detection: the parent key text must parse as an integer, and
                            // -1 marks a panel. Non-numeric or empty text, such as from a null
                            // value, throws FormatException.
                            if (columnProps[i].Name == DataParentKeyField && int.Parse((String)desc.Converter.ConvertTo(value, typeof(String))) == -1)
                            {
                                parentKeyFieldArray.Add(dataIns);
                                isPanel = true;
                            }
                        }
                    }
                /*
                 * create the panel
                 * */
                    if (isPanel)
                    {
                        CoolBarPanel panel = new CoolBarPanel();
                        for (int i = 0; i < count; i++)
                        {
                            if (useDataSource == false)
                                break;
                            PropertyDescriptor desc = columnProps[i];
                            Object value = desc.GetValue(dataIns);
                            if (columnProps[i].Name == DataKeyField)
                            {
                                // The panel ID is the key column's text. Items match it by exact
                                // string, so a key of 2 gives "2", and an item whose parent key
                                // reads "2" joins it.
                                panel.ID = (String)desc.Converter.ConvertTo(value, typeof(String));
                            }
                            if (columnProps[i].Name == DataTitleField)
                            {
                                panel.Value = (String)desc.Converter.ConvertTo(value, typeof(String));
                            }
                        }
                        panelArray.Add(panel);
                    }
                }
                /*
                 * create the item
                 * */
                foreach (Object dataIns in dataSource)
                {
                    // Rows already taken as panels are skipped by Contains, which compares with
                    // Equals against the rows the first pass recorded.
                    if (!parentKeyFieldArray.Contains(dataIns))
                    {
                        if (useDataSource)
                        {
                            columnProps = GetColumnPropertyDescriptors(dataIns);
                            count = columnProps.Length;
                        }
                        else
                        {
                            count = (int)ViewState["ColumnCount"];
                        }

                        CoolBarItem item = new CoolBarItem();
                        string parent = string.Empty;
                        for (int i = 0; i < count; i++)
                        {
                            if (useDataSource == false)
                                break;
                            PropertyDescriptor desc = columnProps[i];
                            Object value = desc.GetValue(dataIns);


                            //do something when it is a item
                            if (columnProps[i].Name == DataTitleField) item.Value = (String)desc.Converter.ConvertTo(value, typeof(String));
                            if (columnProps[i].Name == DataBigImageField) item.BigImageUrl = (String)desc.Converter.ConvertTo(value, typeof(String));
                            if (columnProps[i].Name == DataImageStyleField)
                            {
                                // Upper-cased so "small", "Small" and "SMALL" all give
                                // ImageStyle.Small; other text leaves the item's default style.
                                string myStyle = ((string)desc.Converter.ConvertTo(value, typeof(String))).ToUpper();
                                switch (myStyle)
                                {
                                    case "BIG":
                                        item.ImageStyle = ImageStyle.Big;
                                        break;
                                    case "SMALL":
                                        item.ImageStyle = ImageStyle.Small;
                                        break;
                                    case "NONE":
                                        item.ImageStyle = ImageStyle.None;
                                        break;

                                }
                            }
                            if (columnProps[i].Name == DataKeyField) item.ID = (String)desc.Converter.ConvertTo(value, typeof(String));
                            if (columnProps[i].Name == DataSmallImageField) item.SmallImageUrl = (String)desc.Converter.ConvertTo(value, typeof(String));
                            if (columnProps[i].Name == DataTargetField) item.Target = (String)desc.Converter.ConvertTo(value, typeof(String));
                            if (columnProps[i].Name == DataUrlField) item.Url = (String)desc.Converter.ConvertTo(value, typeof(String));
                            // The parent key is kept as text for the panel lookup below; an item
                            // that points at another item or at a missing key matches no panel and
                            // is dropped.
                            if (columnProps[i].Name == DataParentKeyField) parent = (String)desc.Converter.ConvertTo(value, typeof(String));
                        }

                        // is a item
                        for (int i = 0; i < panelArray.Count; i++)
                            if (((CoolBarPanel)panelArray[i]).ID == parent)
                            {
                                ((CoolBarPanel)panelArray[i]).Items.Add(item);
                                // Stops at the first panel with that ID, so with duplicate panel
                                // keys the item joins the earliest such panel in data order.
                                break;
                            }
                    }
                }
                // add panel
                for (int i = 0; i < panelArray.Count; i++)
                    Panels.Add((CoolBarPanel)panelArray[i]);
            }
        }

        public override void DataBind()
        {
            // Raises the DataBinding event. base.DataBind is not called, so child controls are not
            // bound by this method.
            this.OnDataBinding(EventArgs.Empty);
            Controls.Clear();
            ClearChildViewState();
            // View state tracking starts before the hierarchy is built, so values set while
            // building are recorded.
            TrackViewState();
            this.CreateControlHierarchy(true);
            // Marks children as created so a later EnsureChildControls does not call
            // CreateChildControls, which would clear the controls built from the data.
            ChildControlsCreated = true;
        }

        /// <summary>
        /// Lists a row's properties whose type converter can produce a string, since every field is
        /// read through ConvertTo(value, typeof(String)); others cannot be used as key, title, URL
        /// or image columns.
        /// </summary>
        private PropertyDescriptor[] GetColumnPropertyDescriptors(Object dataItem)
        {
            ArrayList columnPropList = new ArrayList();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(dataItem);
            foreach (PropertyDescriptor prop in props)
            {
                Type t = prop.PropertyType;
                TypeConverter converter = TypeDescriptor.GetConverter(t);
                if (converter != null && converter.CanConvertTo(typeof(System.String)))
                {
                    columnPropList.Add(prop);
                }
            }
            // Sorted by name with culture-aware String.Compare. Fields are matched by exact name
            // in CreateControlHierarchy, so the order does not change which column fills which
            // field.
            columnPropList.Sort(new PropertyDescriptorComparer());
            PropertyDescriptor[] columnProps = new PropertyDescriptor[columnPropList.Count];
            columnPropList.CopyTo(columnProps, 0);
            return columnProps;
        }

        /// <summary>
        /// Prepares text for a single-quoted script literal whose content is later written as HTML
        /// by document.write. Null becomes "".
        /// </summary>
        private static string ScriptText(string value)
        {
            if (value == null) return String.Empty;
            // HTML-encoding turns <, >, & and " into entities, and apostrophes become &#39;, so
            // "a'b" is written as "a&#39;b" and cannot end the literal.
            string html = HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
            // Encoding runs first and adds no backslashes, so only backslashes from the input are
            // doubled. Line breaks and the two Unicode line separators become escapes, because a
            // raw one would end the script string.
            return html.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }

        /// <summary>
        /// Orders property descriptors by Name for the Sort in GetColumnPropertyDescriptors.
        /// </summary>
        private sealed class PropertyDescriptorComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                PropertyDescriptor propX = (PropertyDescriptor)x;
                PropertyDescriptor propY = (PropertyDescriptor)y;
                return String.Compare(propX.Name, propY.Name);
            }
        }
    }

}
