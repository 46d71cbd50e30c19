<%@ Page Language="C#" %>
<%@ Register TagPrefix="PririNia" Namespace="Zenleno.Web.UI.WebControls" Assembly="PririNia" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        DataTable table = new DataTable();
        table.Columns.Add("id", typeof(int));
        table.Columns.Add("parent", typeof(int));
        table.Columns.Add("title", typeof(string));
        table.Columns.Add("url", typeof(string));
        table.Columns.Add("style", typeof(string));
        table.Rows.Add(1, -1, "Reports", "", "");
        table.Rows.Add(2, -1, "Settings", "", "");
        table.Rows.Add(10, 1, "Sales", "Default.aspx", "none");
        table.Rows.Add(11, 1, "Stock", "Xml.aspx", "none");
        table.Rows.Add(20, 2, "Users", "Bound.aspx", "none");
        bar.DataSource = table;
        bar.DataBind();
    }
</script>
<html>
<head><title>PririNia: panels bound to data</title></head>
<body>
    <PririNia:PririNia id="bar" runat="server" Skin="Metal" DataKeyField="id" DataParentKeyField="parent"
        DataTitleField="title" DataUrlField="url" DataImageStyleField="style" />
</body>
</html>
