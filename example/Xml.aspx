<%@ Page Language="C#" %>
<%@ Register TagPrefix="PririNia" Namespace="Zenleno.Web.UI.WebControls" Assembly="PririNia" %>
<html>
<head><title>PririNia: panels from an XML file</title></head>
<body>
    <PririNia:PririNia id="bar" runat="server" PanelSrc="panels.xml" Skin="Rose" />
</body>
</html>
