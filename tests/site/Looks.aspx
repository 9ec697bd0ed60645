<%@ Page Language="C#" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Register TagPrefix="igtab" Namespace="Infragistics.WebUI.UltraWebListbar" Assembly="Pelvalio.WebUI.UltraWebListbar.v6.2" %>
<script runat="server">
	// Styles set in code on the first load only: the control's own, a group's set before it is added,
	// a default style's font, and the explorer bar look.
	void Page_Load(object sender, EventArgs e)
	{
		if (IsPostBack)
			return;
		Bar.CssClass = "codebar";
		Bar.BackColor = Color.Linen;
		Bar.BorderStyle = BorderStyle.Solid;
		Bar.Width = Unit.Pixel(330);
		Infragistics.WebUI.UltraWebListbar.Group alpha = new Infragistics.WebUI.UltraWebListbar.Group("Alpha");
		alpha.ButtonStyle.BackColor = Color.Khaki;
		alpha.Items.Add(new Item());
		Bar.Groups.Add(alpha);
		Bar.DefaultGroupButtonSelectedStyle.Font.Bold = true;
		Explorer.SetDefaultExplorerBarStyles();
		Infragistics.WebUI.UltraWebListbar.Group beta = new Infragistics.WebUI.UltraWebListbar.Group("Beta");
		beta.HeaderAppearance.CollapsedStyle.BackColor = Color.Pink;
		beta.Expanded = false;
		Explorer.Groups.Add(beta);
	}
</script>
<html><body><form id="form1" runat="server">
<igtab:UltraWebListbar ID="Bar" runat="server" BrowserTarget="UpLevel" />
<igtab:UltraWebListbar ID="Explorer" runat="server" BrowserTarget="UpLevel" ViewType="ExplorerBar" />
</form></body></html>
