<%@ Page Language="C#" %>
<%@ Register TagPrefix="PririNia" Namespace="Zenleno.Web.UI.WebControls" Assembly="PririNia" %>
<html>
<head><title>PririNia: panels in markup</title></head>
<body>
    <PririNia:PririNia id="bar" runat="server" Skin="Crystal" DefaultItem="1">
        <PririNia:CoolBarPanel Value="Mail">
            <PririNia:CoolBarItem Value="Inbox" Url="Xml.aspx" Target="_self" BigImageUrl="/wakictrl_client/PririNia/2_0/images/web.gif" ImageStyle="Big" />
            <PririNia:CoolBarItem Value="Sent" Url="Bound.aspx" Target="_self" SmallImageUrl="/wakictrl_client/PririNia/2_0/images/example.gif" ImageStyle="Small" />
        </PririNia:CoolBarPanel>
        <PririNia:CoolBarPanel Value="Notes">
            <PririNia:CoolBarItem Value="Today" Url="Default.aspx" ImageStyle="None" />
        </PririNia:CoolBarPanel>
        <PririNia:CoolBarPanel Value="Empty" />
    </PririNia:PririNia>
</body>
</html>
