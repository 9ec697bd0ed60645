<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtab" Namespace="Infragistics.WebUI.UltraWebListbar" Assembly="Pelvalio.WebUI.UltraWebListbar.v6.2" %>
<script runat="server">
	void Page_Init(object sender, EventArgs e)
	{
		if (Request.QueryString["target"] != null)
			Bar.BrowserTarget = (BrowserTarget)Enum.Parse(typeof(BrowserTarget), Request.QueryString["target"]);
		if (Request.QueryString["view"] != null)
			Bar.ViewType = (ViewType)Enum.Parse(typeof(ViewType), Request.QueryString["view"]);
	}

	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			Infragistics.WebUI.UltraWebListbar.Group added = new Infragistics.WebUI.UltraWebListbar.Group("Added in code");
			Item item = new Item();
			item.Text = "Added item";
			added.Items.Add(item);
			Bar.Groups.Add(added);
		}
		Show("Groups", Bar.Groups.Count + " " + Bar.Groups[Bar.Groups.Count - 1].Items[0].Text);
		Show("InTemplate", "" + (Bar.FindControl("InTemplate") != null && Bar.Groups[1].FindControl("InTemplate") != null));
		Show("InUserControl", "" + (Bar.Groups[2].UserControl != null && Bar.FindControl("Missing") == null));
		Show("OtherGroups", "" + (Bar.Groups[1].FindControl("InUserControl") != null || Bar.Groups[2].FindControl("InTemplate") != null));
	}

	void Show(string eventName, string text)
	{
		Events.Text += eventName + ": " + text + ";";
	}

	void Bar_GroupClicked(object sender, WebListbarGroupEvent e) { Show("GroupClicked", e.Group.Text); }
	void Bar_ItemClicked(object sender, WebListbarItemEvent e) { Show("ItemClicked", e.Item.Text); }
	void Bar_GroupExpanded(object sender, WebListbarGroupEvent e) { Show("GroupExpanded", e.Group.Text); }
	void Bar_GroupCollapsed(object sender, WebListbarGroupEvent e) { Show("GroupCollapsed", e.Group.Text); }
	void Page_PreRender(object sender, EventArgs e) { Show("State", Bar.SelectedGroup + "," + Bar.Groups[0].Expanded); }
</script>
<html><body><form id="form1" runat="server">
<igtab:UltraWebListbar ID="Bar" runat="server" OnGroupClicked="Bar_GroupClicked" OnItemClicked="Bar_ItemClicked"
	OnGroupExpanded="Bar_GroupExpanded" OnGroupCollapsed="Bar_GroupCollapsed">
	<Groups>
		<igtab:Group Text="Mail" Key="mail">
			<Items>
				<igtab:Item Text="Inbox" />
				<igtab:Item Text="Sent Items" />
			</Items>
		</igtab:Group>
		<igtab:Group Text="Templated">
			<Template><asp:Label ID="InTemplate" runat="server" Text="Inside the template" /></Template>
		</igtab:Group>
		<igtab:Group Text="User control" UserControlUrl="Part.ascx" />
	</Groups>
</igtab:UltraWebListbar>
<asp:Label ID="Events" runat="server" EnableViewState="false" />
</form></body></html>
