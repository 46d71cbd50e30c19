/*
 * Drives the bar in memory. Panels and items are built in code or by data binding, rendered
 * through the control's own pre-render and render steps, and the output is searched for fragments
 * of style and script. In that script each panel becomes a variable mmN made with new ba(...), and
 * each item becomes an mmN.j(new s(...)) call carrying the big picture, small picture, text,
 * address, target and picture style. Reflection reaches the protected lifecycle and view-state
 * methods because no page hosts these bars.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using Xunit;
using Zenleno.Web.UI.WebControls;
using Bar = Zenleno.Web.UI.WebControls.PririNia;

namespace PririNia.Tests
{
    public class BarTests
    {
        // The control's own two steps: OnPreRender, then Render.
        internal static string Html(Bar bar)
        {
            // OnPreRender is protected, so it is invoked by reflection, in the same place the page
            // lifecycle would run it: before rendering.
            typeof(Bar).GetMethod("OnPreRender", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
            StringWriter text = new StringWriter();
            bar.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        /// <summary>
        /// Adds one empty panel per title in argument order, so the first title becomes mm0 and the
        /// second mm1.
        /// </summary>
        static Bar BarOf(params string[] titles)
        {
            Bar bar = new Bar();
            foreach (string title in titles)
            {
                CoolBarPanel panel = new CoolBarPanel();
                panel.Value = title;
                bar.Panels.Add(panel);
            }
            return bar;
        }

        [Fact]
        public void PanelsAndItemsBecomeScriptCalls()
        {
            Bar bar = BarOf("Mail <box>");
            CoolBarItem item = new CoolBarItem();
            item.Value = "Inbox 'new'";
            item.Url = "in.aspx?a=1&b=2";
            item.Target = "main";
            item.BigImageUrl = "big.gif";
            item.SmallImageUrl = "small.gif";
            item.ImageStyle = ImageStyle.Small;
            bar.Panels[0].Items.Add(item);
            bar.Panels[0].Items.Add(new CoolBarItem());
            string html = Html(bar);
            // Text and address come out HTML-encoded, for example < as &lt;, ' as &#39; and & as
            // &amp;. The unset item shows what null renders as: '#' for the pictures and the
            // address, a space for the text, an empty target, and Big.
            Assert.Contains("var mm0=new ba('#','Mail &lt;box&gt;','#');mm0.j(new s('big.gif','small.gif','Inbox &#39;new&#39;','in.aspx?a=1&amp;b=2','main','Small'));"
                + "mm0.j(new s('#','#',' ','#','','Big'));var mm2=", html);
        }

        /// <summary>
        /// Serves as a bound row in the list case, where the bar reads values through properties of
        /// these names; Url is derived from Title, so Inbox gives Inbox.aspx.
        /// </summary>
        public class Row
        {
            private int id;
            private int parent;
            private string title;
            private string style;
            public Row(int id, int parent, string title, string style)
            {
                this.id = id;
                this.parent = parent;
                this.title = title;
                this.style = style;
            }
            public int Id { get { return id; } }
            public int Parent { get { return parent; } }
            public string Title { get { return title; } }
            public string Url { get { return title + ".aspx"; } }
            public string Style { get { return style; } }
        }

        /// <summary>
        /// Rows with parent -1 are the top level. Sent names Mail as its parent although it comes
        /// after Notes, and Lost names parent 3, which no row has.
        /// </summary>
        static readonly Row[] Rows = new Row[] {
            new Row(1, -1, "Mail", ""),
            new Row(10, 1, "Inbox", "SMALL"),
            new Row(2, -1, "Notes", ""),
            new Row(20, 2, "Today", "none"),
            new Row(11, 1, "Sent", "Big"),
            new Row(30, 3, "Lost", "small"),
        };

        static DataTable Table()
        {
            DataTable table = new DataTable("Menu");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Parent", typeof(int));
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Url", typeof(string));
            table.Columns.Add("Style", typeof(string));
            foreach (Row row in Rows)
            {
                table.Rows.Add(row.Id, row.Parent, row.Title, row.Url, row.Style);
            }
            return table;
        }

        static Bar BoundBar()
        {
            Bar bar = new Bar();
            bar.DataKeyField = "Id";
            bar.DataParentKeyField = "Parent";
            bar.DataTitleField = "Title";
            bar.DataUrlField = "Url";
            bar.DataImageStyleField = "Style";
            return bar;
        }

        [Theory]
        [InlineData("table")]
        [InlineData("set")]
        [InlineData("list")]
        public void DataBindMakesPanelsOfTopRowsAndItemsOfTheRest(string kind)
        {
            Bar bar = BoundBar();
            // The wanted table is the second one, so only DataMember can pick it; the first table
            // is empty and has none of the fields.
            if (kind == "table")
            {
                bar.DataSource = Table();
            }
            else if (kind == "set")
            {
                DataSet set = new DataSet();
                set.Tables.Add(new DataTable("First"));
                set.Tables.Add(Table());
                bar.DataSource = set;
                bar.DataMember = "Menu";
            }
            else
            {
                bar.DataSource = new ArrayList(Rows);
            }
            bar.DataBind();
            // Top rows become panels and the rest become items of the panel whose Id they name.
            // Sent lands under Mail despite its position, Lost is left out, and style text is
            // matched regardless of case, so SMALL gives Small and none gives None. After two
            // panels the next variable is mm3.
            Assert.Contains("var mm0=new ba('#','Mail','#');mm0.j(new s('#','#','Inbox','Inbox.aspx','','Small'));mm0.j(new s('#','#','Sent','Sent.aspx','','Big'));"
                + "var mm1=new ba('#','Notes','#');mm1.j(new s('#','#','Today','Today.aspx','','None'));var mm3=", Html(bar));
        }

        [Fact]
        public void DataBindRefusesSourcesItCannotRead()
        {
            Bar bar = BoundBar();
            // An unreadable source is refused as soon as it is assigned, but a DataMember naming
            // no table passes until DataBind looks it up.
            Assert.Throws<ArgumentException>(delegate { bar.DataSource = 42; });
            DataSet set = new DataSet();
            set.Tables.Add(Table());
            bar.DataSource = set;
            bar.DataMember = "Nothing";
            Exception e = Assert.ThrowsAny<Exception>(delegate { bar.DataBind(); });
            Assert.Equal("The selected field of DataMember can't find", e.Message);
        }

        [Fact]
        public void SkinReachesStyleAndScript()
        {
            Bar bar = BarOf("One", "Two");
            bar.Skin = BarStyle.Sunflower;
            bar.WriteDirectory = "/files";
            string html = Html(bar);
            Assert.Contains(".titleStyle{\r\n      background-color:#F9C041;color:#666666;", html);
            Assert.Contains(".contentStyle{\r\n\t\t\t\tbackground-color:#FFFFCC;", html);
            // With the default title height of 21 and two panels, the figures fit 300 − 2 × 21 =
            // 258; the view-state test below gives 300 − 2 × 30 = 240.
            Assert.Contains("this.d=21;this.dd=258;", html);
            Assert.Contains("border:1px Solid #F9C041;", html);
            // WriteDirectory is put in front of each picture path, and the title cell swaps
            // between two pictures on mouse over and mouse out.
            Assert.Contains("background=\\\"/files/PririNia/2_0/images/jskh2.gif\\\" onmouseout=\\\"this.background='/files/PririNia/2_0/images/jskh2.gif';\\\" onmouseover=\\\"this.background='/files/PririNia/2_0/images/jskh1.gif';\\\"", html);
            Assert.Contains("<TD background='/files/PririNia/2_0/images/jskhbg.gif' style=\\\"background-position:bottom left;background-repeat:no-repeat;\\\"", html);
        }

        [Fact]
        public void EmptyColoursLeaveTheirStylesBlank()
        {
            Bar bar = BarOf("One");
            // Each Color.Empty renders as an empty CSS value rather than as a colour.
            bar.BackColor = Color.Empty;
            bar.BorderColor = Color.Empty;
            bar.ForeColor = Color.Empty;
            bar.TitleBgColor = Color.Empty;
            bar.TitleFontColor = Color.Empty;
            Assert.Contains(".titleStyle{\r\n      background-color:;color:;", Html(bar));
        }

        [Fact]
        public void TitleHeightComesBackFromViewState()
        {
            Bar bar = BarOf("One", "Two");
            // View state records only changes made after tracking starts, so TrackViewState has to
            // run before TitleHeight is set, or the value would not be saved.
            typeof(Control).GetMethod("TrackViewState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, null);
            bar.TitleHeight = 30;
            object state = typeof(Bar).GetMethod("SaveViewState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, null);
            Bar posted = BarOf("One", "Two");
            // A fresh bar with the same panels receives the saved state, as a bar rebuilt on
            // postback would.
            typeof(Bar).GetMethod("LoadViewState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(posted, new object[] { state });
            Assert.Contains("this.d=30;this.dd=240;", Html(posted));
        }

        [Fact]
        public void BackGroundReachesContentCells()
        {
            Bar bar = BarOf("One");
            string html = Html(bar);
            // Without a picture, the cell has no background attribute and uses center and repeat.
            Assert.Contains("<TD style=\\\"background-position:center;background-repeat:repeat;\\\" class=contentStyle height=280>", html);
            bar.BackGround = "sky.png";
            bar.BackGroundPosition = BackGroundPositions.TopRight;
            bar.BackGroundRepeat = RepeatStyles.Y_Repeat;
            html = Html(bar);
            // TopRight is written horizontal part first, as right top, and Y_Repeat becomes
            // repeat-y.
            Assert.Contains("<TD background='sky.png' style=\\\"background-position:right top;background-repeat:repeat-y;\\\" class=contentStyle height=280>", html);
            // Splitting on the attribute gives one more piece than there are matches, so this
            // asserts exactly two occurrences for a one-panel bar.
            Assert.Equal(2, html.Split(new string[] { "background='sky.png'" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void DefaultItemOpensThatPanel()
        {
            Bar bar = BarOf("One", "Two");
            bar.DefaultItem = 1;
            // DefaultItem is passed to the final ue call as the panel to open.
            Assert.EndsWith("ue(1); //--></script>", Html(bar));
            bar.DefaultItem = 3;
            // With two panels, index 3 is out of range and the call falls back to 0.
            Assert.EndsWith("ue(0); //--></script>", Html(bar));
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("someone", "1234-5678-1234-5678")]
        [InlineData("someone", "short")]
        public void VendorPanelIsLastWithoutAValidCode(string user, string code)
        {
            Bar bar = BarOf("One");
            bar.RegisterUser = user;
            bar.RegisterCode = code;
            string html = Html(bar);
            // Each user and code pair here still yields the extra panel after the real ones,
            // numbered mm2 after the single mm0.
            Assert.Contains("var mm0=new ba('#','One','#');var mm2=new ba('#','Zenleno','http://www.vendor.example');", html);
            Assert.Contains("mm2.j(new s('/wakictrl_client/PririNia/2_0/images/buy.gif','#','Buy Now',", html);
        }
    }
}
