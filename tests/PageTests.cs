/*
 * Runs real ASP.NET pages against the library. PageHost copies the example site, puts both
 * assemblies in its bin folder, starts an application host in a separate application domain, and
 * returns each page's output as text. The tests then check the script that markup, XML and
 * data-bound pages produce, and the error pages the parser returns for content the control
 * builders refuse.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Xunit;
using Zenleno.Web.UI.Design;
using Zenleno.Web.UI.WebControls;

namespace PririNia.Tests
{
    // Serves a copy of the example site through the in-process ASP.NET host, with the library and
    // this assembly in its bin folder.
    public class PageHost : MarshalByRefObject
    {
        /// <summary>
        /// Created once and reused by every later request in the test process, so the site is
        /// copied only on the first call.
        /// </summary>
        static PageHost host;
        static string site;

        public string Run(string page)
        {
            StringWriter text = new StringWriter();
            // Processes the request inside the host's application domain and writes the whole
            // response, error pages included, into the writer.
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", text));
            return text.ToString();
        }

        static PageHost Host()
        {
            if (host == null)
            {
                string example = AppDomain.CurrentDomain.BaseDirectory;
                // Climbs parent folders from the test output until one of them contains an example
                // folder.
                while (!Directory.Exists(Path.Combine(example, "example")))
                {
                    // A trailing slash is trimmed first so that the call yields the parent folder
                    // rather than the same folder.
                    example = Path.GetDirectoryName(example.TrimEnd('/'));
                }
                site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
                if (Directory.Exists(site))
                {
                    // A copy left by an earlier run is removed so that its files, such as pages
                    // written by tests, do not carry over.
                    Directory.Delete(site, true);
                }
                Copy(Path.Combine(example, "example"), site);
                Directory.CreateDirectory(Path.Combine(site, "bin"));
                foreach (Type type in new Type[] { typeof(Zenleno.Web.UI.WebControls.PririNia), typeof(PageHost) })
                {
                    // The host type must load inside the new domain, so this test assembly goes
                    // into bin beside the library.
                    File.Copy(type.Assembly.Location, Path.Combine(site, "bin", Path.GetFileName(type.Assembly.Location)));
                }
                // Returns a proxy into the new domain, which is why PageHost derives from
                // MarshalByRefObject; Run executes on the other side.
                host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
            }
            return host;
        }

        public static string Get(string page)
        {
            return Host().Run(page);
        }

        // Adds a page of the test's own to the served copy.
        public static string Get(string page, string markup)
        {
            PageHost served = Host();
            // Host runs first because its first call deletes and recopies the site, which would
            // remove a page written before it.
            File.WriteAllText(Path.Combine(site, page), markup);
            return served.Run(page);
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                // Bin folders are skipped at every depth; the root's bin is filled with fresh
                // assemblies instead.
                if (Path.GetFileName(folder) != "bin")
                {
                    Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
                }
            }
        }
    }

    public class PageTests
    {
        /// <summary>
        /// Page header for test pages that registers the PririNia tag prefix for the library's
        /// control namespace.
        /// </summary>
        const string Head = "<%@ Page Language=\"C#\" %>\n<%@ Register TagPrefix=\"PririNia\" Namespace=\"Zenleno.Web.UI.WebControls\" Assembly=\"PririNia\" %>\n";
        const string Vendor = "new ba('#','Zenleno','http://www.vendor.example');";

        [Fact]
        public void MarkupPanelsReachTheScript()
        {
            // Markup items keep their enum names Big, Small and None, and the empty panel still
            // takes a variable, so the extra panel is mm4 after three panels.
            Assert.Contains("var ed = new a();var mm0=new ba('#','Mail','#');"
                + "mm0.j(new s('/wakictrl_client/PririNia/2_0/images/web.gif','#','Inbox','Xml.aspx','_self','Big'));"
                + "mm0.j(new s('#','/wakictrl_client/PririNia/2_0/images/example.gif','Sent','Bound.aspx','_self','Small'));"
                + "var mm1=new ba('#','Notes','#');mm1.j(new s('#','#','Today','Default.aspx','','None'));"
                + "var mm2=new ba('#','Empty','#');var mm4=" + Vendor, PageHost.Get("Default.aspx"));
        }

        [Fact]
        public void XmlPanelsReachTheScript()
        {
            // Picture style comes through from the XML as written, in lower case, unlike the Big
            // and Small produced from markup.
            Assert.Contains("var ed = new a();var mm0=new ba('#','Pages','#');"
                + "mm0.j(new s('/wakictrl_client/PririNia/2_0/images/web.gif','#','Markup','Default.aspx','_self','big'));"
                + "mm0.j(new s('/wakictrl_client/PririNia/2_0/images/example.gif','#','Bound','Bound.aspx','_self','big'));"
                + "var mm1=new ba('#','Links','#');mm1.j(new s('#','/wakictrl_client/PririNia/2_0/images/buy.gif','This page','Xml.aspx','','small'));"
                + "var mm3=" + Vendor, PageHost.Get("Xml.aspx"));
        }

        [Fact]
        public void MissingXmlFileLeavesOnlyTheVendorPanel()
        {
            string html = PageHost.Get("Missing.aspx", Head + "<PririNia:PririNia id=\"bar\" runat=\"server\" PanelSrc=\"nothing.xml\" />");
            // With no panels read, the content height stays at 300 and the extra panel becomes
            // mm1.
            Assert.Contains("this.dd=300;", html);
            Assert.Contains("var ed = new a();var mm1=" + Vendor, html);
        }

        [Fact]
        public void BoundRowsReachTheScript()
        {
            Assert.Contains("var ed = new a();var mm0=new ba('#','Reports','#');"
                + "mm0.j(new s('#','#','Sales','Default.aspx','','None'));mm0.j(new s('#','#','Stock','Xml.aspx','','None'));"
                + "var mm1=new ba('#','Settings','#');mm1.j(new s('#','#','Users','Bound.aspx','','None'));"
                + "var mm3=" + Vendor, PageHost.Get("Bound.aspx"));
        }

        [Theory]
        [InlineData("TextInPanel.aspx", "<PririNia:CoolBarPanel Value=\"A\">text</PririNia:CoolBarPanel>", "InvalidLiteralString")]
        [InlineData("TextInBar.aspx", "text<PririNia:CoolBarPanel Value=\"A\" />", "InvalidLiteralString")]
        [InlineData("TagInPanel.aspx", "<PririNia:CoolBarPanel Value=\"A\"><PririNia:CoolBarLink Value=\"B\" /></PririNia:CoolBarPanel>", "No Type was found")]
        public void BuildersRefuseOtherContent(string page, string content, string error)
        {
            string html = PageHost.Get(page, Head + "<PririNia:PririNia id=\"bar\" runat=\"server\">" + content + "</PririNia:PririNia>");
            // The parser's refusal comes back as an error page rather than an exception, so the
            // test looks for the message in the page and checks that the script is absent.
            Assert.Contains(error, html);
            Assert.DoesNotContain("var ed = new a();", html);
        }

        [Fact]
        public void ItemTagIsFoundUnderATurkishCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                Assert.Equal(typeof(CoolBarItem), new BarItemControlBuilder().GetChildControlType("PririNia:CoolBarItem", new Hashtable()));
            }
            finally
            {
                // Restores the thread's culture so that later tests on this thread are not
                // affected.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
