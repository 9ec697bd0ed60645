using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;
using Group = Infragistics.WebUI.UltraWebListbar.Group;
using Listbar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

namespace UltraWebListbar.Tests
{
	/// <summary>
	/// The renderers, through the control as a page renders it: each view and target, design time, the resolve rules.
	/// </summary>
	public class RendererTests
	{
		// The design host's site of a control: in design mode.
		internal class DesignSite : ISite
		{
			public IComponent Component { get; set; }
			public IContainer Container { get { return null; } }
			/// <summary>
			/// DesignMode true is what makes the control render as in the designer.
			/// </summary>
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			/// <summary>
			/// The site offers no services; the control renders without them.
			/// </summary>
			public object GetService(Type type) { return null; }
		}

		// Three groups: Mail (items, the second selected), Off (disabled), Templated (a template set in code).
		static Listbar Bar(ViewType view, BrowserTarget target)
		{
			var bar = new Listbar { ID = "Bar", ViewType = view, BrowserTarget = target, ImageDirectory = "/img", RenderAnchors = true, CssClass = "bar wide" };
			// Text and Key carry characters that HTML and script strings must escape. AccessKey n
			// underlines the N of News.
			Group mail = bar.Groups.Add(new Group("Mail & <News>") { AccessKey = "n", Key = "say \"hi\" \\" });
			mail.Items.Add(new Item { Text = "Inbox", Image = "inbox.gif" });
			// An absolute URL gets no ImageDirectory prefix. SelectedImage replaces Image because
			// this item is selected.
			bar.SelectedItem = mail.Items.Add(new Item { Text = "Sent", Image = "http://h/sent.gif", SelectedImage = "sel.gif", TargetUrl = "/sent.aspx" });
			// A disabled group gets no postback argument.
			bar.Groups.Add(new Group("Off") { Enabled = false });
			Group templated = bar.Groups.Add(new Group("Templated"));
			templated.Template = new CompiledTemplateBuilder(c => c.Controls.Add(new LiteralControl("Inside the template")));
			return bar;
		}

		// Renders the bar on a page after its PreRender; ie renders it with the IE down-level list bar, which Auto picks for IE 4.
		static string Render(Listbar bar, bool ie = false)
		{
			var page = new Page { AppRelativeVirtualPath = "~/t.aspx" };
			page.Controls.Add(bar);
			// No page life cycle runs here, so the bar's PreRender handler is called by hand
			// before rendering.
			bar.PreRenderLBar(bar, EventArgs.Empty);
			var text = new StringWriter();
			if (ie)
				new RenderDownLevelListbarIE((RenderProps)typeof(Listbar).GetField("rp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar)).Render(new HtmlTextWriter(text));
			else
				bar.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		// Every tag and attribute value is closed; elements whose end tag HTML requires are balanced.
		static void AssertWellFormed(string html)
		{
			// Script and style bodies are emptied so their text is not read as tags.
			html = Regex.Replace(html, "(<(script|style)[^>]*>).*?(</\\2>)", "$1$3", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			var open = new Stack<string>();
			// Every '<' matches: a full tag fills group 2, and anything else matches just '<' and
			// leaves group 2 empty. Quoted values may not hold < or >, which catches unescaped
			// text.
			foreach (Match m in Regex.Matches(html, "<(?:(/?)([a-zA-Z]+)(?:\\s+[\\w-]+(?:=(?:\"[^\"<>]*\"|'[^'<>]*'|[^\\s\"'<>=]+))?)*\\s*/?>)?"))
			{
				Assert.True(m.Groups[2].Success, "broken tag: " + html.Substring(m.Index, Math.Min(80, html.Length - m.Index)));
				string tag = m.Groups[2].Value.ToLowerInvariant();
				// Only these tags are stacked; cells, rows, images and the like may go unclosed.
				if (!Regex.IsMatch(tag, "^(table|div|span|a|font|b|i|u|nobr|iframe|style|script)$"))
					continue;
				if (m.Groups[1].Value.Length == 0)
					open.Push(tag);
				else
					Assert.Equal(open.Count > 0 ? open.Pop() : "nothing open", tag);
			}
			Assert.Empty(open);
		}

		static string ImageUrl(string name)
		{
			// The embedded images' URLs, built from resource names under the img namespace.
			return new Page().ClientScript.GetWebResourceUrl(typeof(Listbar), "Infragistics.WebUI.UltraWebListbar.img." + name);
		}

		[Theory]
		[InlineData(ViewType.Listbar, BrowserTarget.UpLevel, false)]
		[InlineData(ViewType.ExplorerBar, BrowserTarget.UpLevel, false)]
		[InlineData(ViewType.Listbar, BrowserTarget.DownLevel, false)]
		[InlineData(ViewType.Listbar, BrowserTarget.DownLevel, true)]
		[InlineData(ViewType.ExplorerBar, BrowserTarget.DownLevel, false)]
		public void EachViewAndTargetRendersTheGroupsItemsIdsClassesAndTrialNotice(ViewType view, BrowserTarget target, bool ie)
		{
			string html = Render(Bar(view, target), ie);
			AssertWellFormed(html);
			// The netscape case is the down-level list bar without the IE renderer. It writes no
			// classes, only attributes such as bgcolor.
			bool up = target == BrowserTarget.UpLevel, netscape = !up && !ie && view == ViewType.Listbar;

			Assert.Contains("Mail &amp; &lt;<u>N</u>ews&gt;", html);
			Assert.Contains("Off", html);
			Assert.Contains("Templated", html);
			// Templates render in every view except the down-level list bar.
			Assert.Equal(up || view == ViewType.ExplorerBar, html.Contains("Inside the template"));
			Assert.Matches("<div id=\"Bar_0_Item_0\"[^>]*><img id=\"Bar_0_Item_0_img\" src=\"/img/inbox.gif\"", html);
			Assert.Contains("<img id=\"Bar_0_Item_1_img\" src=\"/img/sel.gif\"", html);
			Assert.Contains("<span id=\"Bar_0_Item_1_text\"><a href=\"/sent.aspx\">", html);
			// The notice appears exactly once, whichever renderer runs.
			Assert.Equal(1, Regex.Matches(html, "UltraWebListbar - Trial Version").Count);
			Assert.Equal(up, html.Contains("iglbar_init(\"Bar\")"));
			Assert.Contains("class=\"bar wide\"", html);
			// Key is escaped as a script string and written only up-level.
			Assert.Equal(up, html.Contains("\"say \\\"hi\\\" \\\\\""));

			string links = HttpUtility.HtmlDecode(html);
			// Up-level links do nothing and leave the click to the script; down-level ones post
			// back.
			Assert.Equal(up, links.Contains("<span id=\"Bar_0_Item_0_text\"><a href=\"javascript:void(0)\">"));
			Assert.Equal(!up, links.Contains("__doPostBack('Bar','Bar_0_Item_0:ItemSelected')"));
			// Group 2 starts expanded, so the down-level explorer bar posts GroupCollapsed for it
			// and the list bar posts GroupSelected. Disabled group 1 posts nothing.
			Assert.Equal(!up, links.Contains("__doPostBack('Bar','Bar_Group_2:" + (view == ViewType.Listbar ? "GroupSelected')" : "GroupCollapsed')")));
			Assert.DoesNotContain("Bar_Group_1:", links);

			List<string> classes = Regex.Matches(html, "class=\"?(Bar_\\w+)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
			Assert.Equal(netscape, classes.Count == 0);
			Assert.Equal(!netscape, Regex.IsMatch(html, "id=\"Bar_0_Item_1\" class=\"Bar_ItemSelected_0_1\""));
			// Every class used has its rule in the output.
			foreach (string name in classes)
				Assert.Contains("." + name + "{", html);
			if (netscape)
				Assert.Contains("<td id=\"Bar_Group_0\" align=\"Left\" bgcolor=\"#D4D0C8\"><a", html);
		}

		[Theory]
		[InlineData(ViewType.Listbar, BrowserTarget.UpLevel)]
		[InlineData(ViewType.ExplorerBar, BrowserTarget.UpLevel)]
		[InlineData(ViewType.Listbar, BrowserTarget.DownLevel)]
		[InlineData(ViewType.ExplorerBar, BrowserTarget.DownLevel)]
		public void DesignerShowsTheDesignTimeHtmlWithNoPageInlineStylesAndNoScript(ViewType view, BrowserTarget target)
		{
			// The design host's part: site the control in design mode and make the designer its [Designer] names. Mono's
			// ControlDesigner constructor and Initialize throw NotImplementedException: the designer is made without them
			// and handed the component the way Initialize does.
			Type type = Type.GetType(((DesignerAttribute)TypeDescriptor.GetAttributes(typeof(Listbar))[typeof(DesignerAttribute)]).DesignerTypeName);
			var designer = (System.Web.UI.Design.ControlDesigner)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
			FieldInfo component = typeof(System.ComponentModel.Design.ComponentDesigner).GetField("_component", BindingFlags.NonPublic | BindingFlags.Instance);
			Listbar bar = new Listbar { ViewType = view, BrowserTarget = target };
			bar.Site = new DesignSite { Component = bar, Name = "Designed" };
			component.SetValue(designer, bar);
			// A bar without groups gives empty design-time HTML.
			Assert.Equal("", designer.GetDesignTimeHtml());

			bar = Bar(view, target);
			// Without an ID, ids come from the site's Name, as in Designed_0_Item_0.
			bar.ID = null;
			bar.Site = new DesignSite { Component = bar, Name = "Designed" };
			component.SetValue(designer, bar);
			string html = designer.GetDesignTimeHtml();
			AssertWellFormed(html);
			Assert.DoesNotContain("<script", html);
			Assert.DoesNotContain("Trial Version", html);
			// Styles go inline, since the designer shows no page style block.
			Assert.Matches("<div id=\"Designed_0_Item_0\" style=\"[^\"]*background-color:Gray", html);
		}

		[Theory]
		[InlineData(ViewType.Listbar)]
		[InlineData(ViewType.ExplorerBar)]
		public void ABarWithoutGroupsRenders(ViewType view)
		{
			string html = Render(new Listbar { ID = "Bar", ViewType = view, BrowserTarget = BrowserTarget.UpLevel });
			AssertWellFormed(html);
			Assert.Contains("iglbar_init(\"Bar\")", html);

			// In the designer too.
			Listbar designed = new Listbar { ID = "Bar", ViewType = view, BrowserTarget = BrowserTarget.UpLevel };
			designed.Site = new DesignSite { Component = designed, Name = "Bar" };
			AssertWellFormed(Render(designed));
		}

		[Fact]
		public void GroupStylesMergeOverTheDefaultsAndMergeStylesSharesTheClasses()
		{
			foreach (bool merge in new[] { false, true })
			{
				Listbar bar = Bar(ViewType.Listbar, BrowserTarget.UpLevel);
				bar.MergeStyles = merge;
				bar.Groups[0].ButtonStyle.BackColor = Color.Red;
				bar.Groups[0].DefaultItemHoverStyle.CssClass = "mine";
				string html = Render(bar);
				// With MergeStyles the shared default classes carry no suffix.
				string all = merge ? "" : "_2";

				// The group's own value over the control's default; the default where the group sets nothing.
				Assert.Contains(".Bar_ButtonDefault_0{background-color:Red;border-width:1px;border-style:Outset;color:Black;}", html);
				Assert.Contains(".Bar_ButtonDefault" + all + "{background-color:#D4D0C8;", html);
				Assert.Contains("\"Bar_ButtonDefault" + all + "\",\"Bar_ButtonHover" + all + "\"", html);
				// Hover merges over the default state; a CssClass follows the class name.
				Assert.Contains(".Bar_ButtonHover_0{background-color:#E8E4DC;", html);
				// A CssClass follows the generated class after a space.
				Assert.Contains("\"Bar_ItemHover_0" + (merge ? "" : "_1") + " mine\"", html);
				// Without MergeStyles each item has its own class, with it the groups' items share theirs.
				Assert.Contains("<div id=\"Bar_0_Item_0\" class=\"Bar_ItemDefault" + (merge ? "" : "_0_0") + "\"", html);
			}
		}

		[Fact]
		public void HeadersTakeTheGroupsAppearanceElseTheDefaultWithTheEmbeddedIndicators()
		{
			Listbar bar = Bar(ViewType.ExplorerBar, BrowserTarget.UpLevel);
			bar.Groups[0].HeaderAppearance.ExpandedImage = "head.gif";
			bar.DefaultGroupHeaderAppearance.CollapsedImage = "/abs/closed.gif";
			bar.DefaultGroupHeaderAppearance.HoverRightCornerImage = "http://h/right.gif";
			bar.Groups[2].Expanded = false;
			string html = Render(bar);
			// The indicator arrows are embedded web resources: up arrows for expanded, down arrows
			// for collapsed.
			string up = ImageUrl("uparrows_white.gif"), down = ImageUrl("downarrows_white.gif");

			// Expanded group: its own image; on hover the expanded state's indicator and image.
			Assert.Contains("new iglbar_HeaderStyle(\"Bar_HeaderExpanded_0\",\"" + up + "\",\"/img/head.gif\",\"\",\"\")", html);
			Assert.Contains("new iglbar_HeaderStyle(\"Bar_HeaderHover_0\",\"" + up + "\",\"/img/head.gif\",\"\",\"http://h/right.gif\")", html);
			// Collapsed group: the control's image; on hover the collapsed state's indicator.
			Assert.Contains("new iglbar_HeaderStyle(\"Bar_HeaderCollapsed_2\",\"" + down + "\",\"/abs/closed.gif\",\"\",\"\")", html);
			Assert.Contains("new iglbar_HeaderStyle(\"Bar_HeaderHover_2\",\"" + down + "\",\"/abs/closed.gif\",\"\",\"http://h/right.gif\")", html);
			Assert.Contains("class=\"Bar_HeaderCollapsed_2\"", html);

			// With MergeStyles a collapsed header hovers over its collapsed look, an expanded one over its expanded look.
			bar = Bar(ViewType.ExplorerBar, BrowserTarget.UpLevel);
			bar.MergeStyles = true;
			bar.DefaultGroupHeaderAppearance.CollapsedStyle.BackColor = Color.Gray;
			bar.DefaultGroupHeaderAppearance.HoverStyle.ForeColor = Color.Red;
			bar.Groups[2].Expanded = false;
			html = Render(bar);
			// With MergeStyles, hover gets one class per state: the hover style merged over that
			// state's style.
			Assert.Contains(".Bar_HeaderHoverExpanded{color:Red;}", html);
			Assert.Contains(".Bar_HeaderHoverCollapsed{background-color:Gray;color:Red;}", html);
			Assert.Contains("new iglbar_HeaderStyle(\"Bar_HeaderHoverCollapsed\",\"" + down, html);
		}
	}
}
