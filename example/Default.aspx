<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtab" Namespace="Infragistics.WebUI.UltraWebListbar" Assembly="Pelvalio.WebUI.UltraWebListbar.v6.2" %>
<script runat="server">
	void Page_Init(object sender, EventArgs e)
	{
		Explorer1.SetDefaultExplorerBarStyles();
	}

	void Show(string eventName, string text)
	{
		Events.Text += eventName + ": " + Server.HtmlEncode(text) + "<br />";
	}

	void Bar_GroupClicked(object sender, WebListbarGroupEvent e) { Show("GroupClicked", e.Group.Text); }
	void Bar_ItemClicked(object sender, WebListbarItemEvent e) { Show("ItemClicked", e.Item.Text); }
	void Bar_GroupExpanded(object sender, WebListbarGroupEvent e) { Show("GroupExpanded", e.Group.Text); }
	void Bar_GroupCollapsed(object sender, WebListbarGroupEvent e) { Show("GroupCollapsed", e.Group.Text); }
</script>
<html>
<head><title>UltraWebListbar example</title></head>
<body>
<form id="form1" runat="server">
	<script type="text/javascript">
		function Explorer1_BeforeGroupCollapsed(oListbar, oGroup, oEvent)
		{
			return !confirm("Collapse " + oGroup.Text + "?");
		}
	</script>
	<table><tr valign="top"><td>
	<igtab:UltraWebListbar ID="Listbar1" runat="server" BrowserTarget="UpLevel" Height="300px" Width="420px" BarWidth="40%"
		OnGroupClicked="Bar_GroupClicked" OnItemClicked="Bar_ItemClicked">
		<Groups>
			<igtab:Group Text="Mail">
				<Items>
					<igtab:Item Text="Inbox" />
					<igtab:Item Text="Sent Items" />
				</Items>
			</igtab:Group>
			<igtab:Group Text="Notes">
				<Items>
					<igtab:Item Text="Today" />
					<igtab:Item Text="Archive" />
				</Items>
			</igtab:Group>
			<igtab:Group Text="Links">
				<Items>
					<igtab:Item Text="Home" TargetUrl="Default.aspx" />
				</Items>
			</igtab:Group>
		</Groups>
	</igtab:UltraWebListbar>
	</td><td>
	<igtab:UltraWebListbar ID="Explorer1" runat="server" ViewType="ExplorerBar" BrowserTarget="UpLevel" Width="200px"
		AllowGroupMoving="OnClient" OnGroupExpanded="Bar_GroupExpanded" OnGroupCollapsed="Bar_GroupCollapsed"
		OnItemClicked="Bar_ItemClicked">
		<ClientSideEvents BeforeGroupCollapsed="Explorer1_BeforeGroupCollapsed" />
		<Groups>
			<igtab:Group Text="Tasks">
				<Items>
					<igtab:Item Text="New task" />
					<igtab:Item Text="Done" />
				</Items>
			</igtab:Group>
			<igtab:Group Text="Places">
				<Items>
					<igtab:Item Text="Documents" />
				</Items>
			</igtab:Group>
		</Groups>
	</igtab:UltraWebListbar>
	</td><td>
		<asp:Button ID="Post" runat="server" Text="Post back" />
		<p><asp:Label ID="Events" runat="server" EnableViewState="false" /></p>
	</td></tr></table>
</form>
</body>
</html>
