/*
 * Runs the sample pages through Host and checks the rendered output. The tests cover markup and
 * code-added groups, templates and user controls, styles that must render the same across
 * postbacks, events raised from the hidden state field or from __EVENTTARGET and __EVENTARGUMENT,
 * and the renderer chosen from the user agent. Each postback feeds the previous response back in,
 * so hidden fields such as view state carry over the way a browser would send them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace UltraWebListbar.Tests
{
	/// <summary>
	/// The control as a page uses it, in an ASP.NET host: markup, templates, postbacks, browser detection.
	/// </summary>
	public class HostedTests
	{
		/// <summary>
		/// Older user-agent strings for the Auto rendering test; of these, only the second is
		/// expected to get the up-level script.
		/// </summary>
		const string IE4 = "Mozilla/4.0 (compatible; MSIE 4.01; Windows 98)";
		const string IE6 = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
		const string Netscape4 = "Mozilla/4.7 [en] (WinNT; I)";

		/// <summary>
		/// Builds a field map from alternating names and values. For example, Fields("a", "1", "b",
		/// "2") gives a=1 and b=2, and a call with no arguments gives an empty map.
		/// </summary>
		static Dictionary<string, string> Fields(params string[] pairs)
		{
			var fields = new Dictionary<string, string>();
			for (int i = 0; i < pairs.Length; i += 2)
				fields[pairs[i]] = pairs[i + 1];
			return fields;
		}

		[Fact]
		public void MarkupTemplatesAndCodeAddedGroupsSurviveAnItemPostBack()
		{
			string html = Host.Site.Get("Bars.aspx?target=UpLevel");
			Assert.Contains("Groups: 4 Added item;", html);
			Assert.Contains("InTemplate: True;InUserControl: True;", html);
			// a group finds only what its own template or user control holds
			Assert.Contains("OtherGroups: False;", html);
			Assert.Contains("Inside the template", html);
			Assert.Contains("Inside the user control", html);
			Assert.Contains("id=\"Bar_0_Item_1\"", html);

			// The event argument names the item by bar id, group index and item id, matching the
			// id="Bar_0_Item_1" the page rendered.
			html = Host.Site.PostBack("Bars.aspx?target=UpLevel", html, Fields("__EVENTTARGET", "Bar", "__EVENTARGUMENT", "Bar_0_Item_1:ItemSelected"));
			Assert.Contains("ItemClicked: Sent Items;", html);
			Assert.Contains("Groups: 4 Added item;", html);
		}

		// The CSS rules and the outer table of the bars.
		static string Looks(string html)
		{
			// Collects the class rules and the bar's opening table tag in page order, so two
			// responses can be compared as one string.
			return string.Join("\n", Regex.Matches(html, "\\.\\w+\\{[^}]*\\}|<table[^>]* id=\"Bar\"[^>]*>").Cast<Match>().Select(m => m.Value));
		}

		[Fact]
		public void StylesSetInCodeOnTheFirstLoadRenderTheSameAfterPostBacks()
		{
			string html = Host.Site.Get("Looks.aspx");
			string looks = Looks(html);
			Assert.Contains("class=\"codebar\" width=\"330px\" id=\"Bar\" style=\"background-color:Linen;border-style:Solid;", looks);
			Assert.Contains(".Bar_ButtonDefault_0{background-color:Khaki;", looks);
			Assert.Contains(".Bar_ButtonSelected_0{background-color:#D4D0C8;border-width:1px;border-style:Inset;color:Black;font-weight:bold;}", looks);
			Assert.Contains(".Explorer_GroupDefault_0{background-color:#D6DFF7;border-style:None;color:#215DC6;}", looks);
			Assert.Contains(".Explorer_HeaderCollapsed_0{background-color:Pink;", looks);
			// Two postbacks in a row: styles set in code only on the first load must come back
			// from view state every time, not just once.
			for (int i = 0; i < 2; i++)
			{
				html = Host.Site.PostBack("Looks.aspx", html, Fields());
				Assert.Equal(looks, Looks(html));
			}
		}

		[Fact]
		public void ChangesInTheHiddenFieldRaiseTheirEventsOnTheNextPostBack()
		{
			string html = Host.Site.Get("Bars.aspx?view=ExplorerBar&target=UpLevel");
			string xml = "<Listbar SelectedGroup=\"1\"><Groups><Group0 Expanded=\"false\" /></Groups></Listbar>";
			// The hidden field carries the client's changes as URL-encoded XML. Here group 0 is
			// collapsed and group 1 is selected, and the page reports these as events and in its
			// State line.
			html = Host.Site.PostBack("Bars.aspx?view=ExplorerBar&target=UpLevel", html, Fields("Bar_hidden", HttpUtility.UrlEncode(xml)));
			Assert.Contains("GroupCollapsed: Mail;", html);
			Assert.Contains("GroupClicked: Templated;", html);
			Assert.Contains("State: 1,False;", html);
		}

		[Fact]
		public void DownLevelGroupClickPostsBack()
		{
			string html = Host.Site.Get("Bars.aspx?target=DownLevel");
			// Down-level output has no init script; a group click is instead a __doPostBack
			// carrying the argument checked next.
			Assert.DoesNotContain("iglbar_init", html);
			Assert.Contains("Bar_Group_1:GroupSelected", html);
			html = Host.Site.PostBack("Bars.aspx?target=DownLevel", html, Fields("__EVENTTARGET", "Bar", "__EVENTARGUMENT", "Bar_Group_1:GroupSelected"));
			Assert.Contains("GroupClicked: Templated;", html);
		}

		[Theory]
		[InlineData(IE6, "Listbar", true)]
		[InlineData(IE4, "Listbar", false)]
		[InlineData(Netscape4, "Listbar", false)]
		[InlineData(Host.Chrome, "ExplorerBar", false)]
		public void AutoChoosesTheRendererFromTheBrowser(string agent, string view, bool upLevel)
		{
			string html = Host.Site.Get("Bars.aspx?view=" + view, agent);
			// The up-level renderer is recognized by its init call for the bar.
			Assert.Equal(upLevel, html.Contains("iglbar_init(\"Bar\")"));
			Assert.Contains("Inbox", html);
		}

		[Fact]
		public void UpLevelScriptIsServedAsAWebResource()
		{
			string html = Host.Site.Get("Bars.aspx?target=UpLevel");
			// The script src is HTML-encoded in the page, so it is decoded before being requested
			// from the host.
			Match script = Regex.Match(html, "src=\"/?(WebResource.axd\\?[^\"]+)\"");
			Assert.True(script.Success);
			Assert.Contains("function iglbar_init", Host.Site.Get(HttpUtility.HtmlDecode(script.Groups[1].Value)));
		}
	}
}
