/*
 * Tests the listbar's object model in process, without a page host. Make and Log build a bar and
 * record the order its events fire. StateBar exposes the protected view-state methods, so Reload
 * can save a bar's state, round-trip it through ObjectStateFormatter as a page would between
 * requests, and load it into a fresh control. The tests cover state surviving two reloads, changes
 * posted in the hidden field, postback event arguments, and FindControl through group templates.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;

namespace UltraWebListbar.Tests
{
	using Bar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

	/// <summary>
	/// Object model, view state and postback (server side, in process).
	/// </summary>
	public class ObjectModelTests
	{
		// a bar "LB" with groups g0..g(n-1), each with items g<i>i0 and g<i>i1
		private static Bar Make(ViewType viewType, int groups)
		{
			Bar bar = new Bar { ID = "LB", ViewType = viewType };
			for (int g = 0; g < groups; g++)
			{
				Group group = bar.Groups.Add(new Group("g" + g));
				for (int i = 0; i < 2; i++)
					group.Items.Add(new Item { Text = "g" + g + "i" + i });
			}
			return bar;
		}

		/// <summary>
		/// Handles each of the four server events and logs the event name with the group or item
		/// text, in firing order.
		/// </summary>
		private static List<string> Log(Bar bar)
		{
			List<string> log = new List<string>();
			bar.GroupClicked += (s, e) => log.Add("GroupClicked " + e.Group.Text);
			bar.GroupExpanded += (s, e) => log.Add("GroupExpanded " + e.Group.Text);
			bar.GroupCollapsed += (s, e) => log.Add("GroupCollapsed " + e.Group.Text);
			bar.ItemClicked += (s, e) => log.Add("ItemClicked " + e.Item.Text);
			return log;
		}

		// reaches the control's protected view state methods, as the page calls them
		private class StateBar : Bar
		{
			/// <summary>
			/// Tracking starts before any property is set; values assigned while a StateBag is not
			/// tracking are not marked dirty and are left out of SaveViewState.
			/// </summary>
			public StateBar() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
		}

		// the next request's control: view state saved, serialized as a page does, loaded into a new control
		private static StateBar Reload(StateBar old)
		{
			ObjectStateFormatter formatter = new ObjectStateFormatter();
			StateBar bar = new StateBar();
			// The serialize and deserialize step checks that everything saved can be written by
			// the page's formatter and read back.
			bar.Load(formatter.Deserialize(formatter.Serialize(old.Save())));
			return bar;
		}

		[Fact]
		public void GroupsItemsStylesEventsAndPropertiesSetInCodeSurvivePostbacks()
		{
			StateBar a = new StateBar();
			a.ViewType = ViewType.ExplorerBar;
			// Fills the default styles with the explorer-bar look; the reloaded DefaultGroupStyle
			// background #D6DFF7 comes from here.
			a.SetDefaultExplorerBarStyles();
			a.BarWidth = Unit.Percentage(80);
			a.AllowGroupMoving = AllowGroupMoving.OnClient;
			a.ImageDirectory = "/img/";
			a.AutoPostBack.ItemClicked = false;
			a.ClientSideEvents.AfterItemSelected = "after";
			a.DefaultItemHoverStyle.BackColor = Color.Red;
			a.DefaultGroupHeaderAppearance.CollapsedImage = "c.gif";

			Group first = new Group();
			first.Items.Add(new Item { Text = "x" });
			a.Groups.Add(first);
			Group second = a.Groups.Add(new Group("Two", "k2"));
			second.Items.Add(new Item { Text = "i0", TargetUrl = "u.aspx" });
			second.Items.Add(new Item { Text = "i1", Enabled = false });
			second.HeaderAppearance.HoverImage = "h.gif";
			second.ButtonStyle.CssClass = "btn";
			second.Expanded = false;
			a.SelectedItem = second.Items[1];

			// two postbacks: what was loaded is saved again
			Bar c = Reload(Reload(a));

			Assert.Equal(ViewType.ExplorerBar, c.ViewType);
			Assert.Equal(Unit.Percentage(80), c.BarWidth);
			Assert.Equal(AllowGroupMoving.OnClient, c.AllowGroupMoving);
			Assert.Equal("/img/", c.ImageDirectory);
			Assert.False(c.AutoPostBack.ItemClicked);
			Assert.Equal("after", c.ClientSideEvents.AfterItemSelected);
			Assert.Equal(Color.Red, c.DefaultItemHoverStyle.BackColor);
			Assert.Equal(ColorTranslator.FromHtml("#D6DFF7"), c.DefaultGroupStyle.BackColor);
			Assert.Equal("c.gif", c.DefaultGroupHeaderAppearance.CollapsedImage);

			Assert.Equal(2, c.Groups.Count);
			Assert.Equal("Group", c.Groups[0].Text);   // the default text from the Strings resource
			Assert.Equal("x", c.Groups[0].Items[0].Text);
			Group two = c.Groups[1];
			Assert.Equal("Two", two.Text);
			Assert.Equal("k2", two.Key);
			Assert.Equal("h.gif", two.HeaderAppearance.HoverImage);
			Assert.Equal("btn", two.ButtonStyle.CssClass);
			Assert.False(two.Expanded);
			Assert.Equal(new[] { "i0", "i1" }, two.Items.Cast<Item>().Select(i => i.Text));
			Assert.Equal("u.aspx", two.Items[0].TargetUrl);
			Assert.False(two.Items[1].Enabled);

			// the loaded object model is joined to the new control
			Assert.Same(two.Items[1], c.SelectedItem);
			// Selecting an item of the second group also makes that group, index 1, the selected
			// group.
			Assert.Equal(1, c.SelectedGroup);
			Assert.Same(c, two.Items[1].Control);
			// IDs follow position: group index 1 gives Group_1, and item index 1 gives Item_1.
			Assert.Equal("Group_1", two.ID);
			Assert.Equal("Item_1", two.Items[1].ID);
		}

		[Fact]
		public void HiddenFieldChangesRaiseTheirEventsOnceAndStayAsPosted()
		{
			Bar bar = Make(ViewType.ExplorerBar, 3);
			bar.Groups[2].Expanded = false;
			List<string> log = Log(bar);
			// SelectedIndex "1i1" names group 1, item 1. GroupOrder "2i0i1" gives each group's
			// visible index in turn: group 0 at 2, group 1 at 0, group 2 at 1, which is what the
			// VisibleIndex assertion below checks.
			string xml = "<Listbar SelectedGroup=\"1\" SelectedIndex=\"1i1\" GroupOrder=\"2i0i1\">"
				+ "<Groups><Group0 Expanded=\"false\"/><Group2 Expanded=\"true\"/></Groups></Listbar>";

			// The posted field is the control id plus "_hidden"; LoadPostData returns true because
			// the posted state differs from the bar's.
			Assert.True(bar.LoadPostData("LB", new NameValueCollection { { "LB_hidden", HttpUtility.UrlEncode(xml) } }));
			bar.RaisePostDataChangedEvent();

			// Expected order: expand and collapse changes in group order, then GroupClicked, then
			// ItemClicked.
			Assert.Equal(new[] { "GroupCollapsed g0", "GroupExpanded g2", "GroupClicked g1", "ItemClicked g1i1" }, log);
			Assert.Equal(1, bar.SelectedGroup);
			Assert.Same(bar.Groups[1].Items[1], bar.SelectedItem);
			Assert.False(bar.Groups[0].Expanded);
			Assert.True(bar.Groups[2].Expanded);
			Assert.Equal(new[] { 2, 0, 1 }, bar.Groups.Cast<Group>().Select(g => g.VisibleIndex));

			// the same changes posted as events too (AutoPostBack) are not raised a second time
			foreach (string argument in new[] { "LB_Group_1:GroupSelected", "LB_1_Item_1:ItemSelected", "LB_Group_0:GroupCollapsed", "LB_Group_2:GroupExpanded" })
				bar.RaisePostBackEvent(argument);
			// Still four entries: each posted event matches state the hidden field already
			// applied, so none fires again.
			Assert.Equal(4, log.Count);
		}

		[Theory]
		[InlineData("LB_Group_2:GroupSelected", "GroupClicked g2", "2 - True")]
		[InlineData("LB_0_Item_1:ItemSelected", "ItemClicked g0i1", "0 g0i1 True")]
		[InlineData("LB_2_Item_0:ItemSelected", "GroupClicked g2,ItemClicked g2i0", "2 g2i0 True")]
		[InlineData("LB_Group_1:GroupCollapsed", "GroupCollapsed g1", "0 - False")]
		[InlineData("LB_Group_1:GroupExpanded", "GroupExpanded g1", "0 - True")]
		public void PostBackEventRaisesItsEventOnceAndUpdatesTheBar(string argument, string events, string state)
		{
			Bar bar = Make(ViewType.Listbar, 3);
			// Group 1 starts in the opposite state from the one the argument asks for, so the
			// expand and collapse cases are real changes. The state string reads SelectedGroup,
			// then SelectedItem text or "-", then Groups[1].Expanded.
			bar.Groups[1].Expanded = argument.EndsWith("Expanded") ? false : true;
			List<string> log = Log(bar);

			// An item in a group that is not selected, such as LB_2_Item_0, first selects its
			// group, so GroupClicked g2 is logged before ItemClicked g2i0.
			bar.RaisePostBackEvent(argument);

			Assert.Equal(events, string.Join(",", log));
			Assert.Equal(state, bar.SelectedGroup + " " + (bar.SelectedItem == null ? "-" : bar.SelectedItem.Text) + " " + bar.Groups[1].Expanded);
		}

		[Fact]
		public void GroupTemplateSetInCodeIsAChildNamingContainerThatFindControlSearches()
		{
			Bar bar = Make(ViewType.Listbar, 2);
			bar.Groups[1].Template = new CompiledTemplateBuilder(container => container.Controls.Add(new Label { ID = "inside" }));

			// Setting the template adds exactly one TemplateGroup child to the bar, the naming
			// container that holds the label.
			TemplateGroup templateGroup = Assert.IsType<TemplateGroup>(Assert.Single(bar.Controls.Cast<Control>()));
			Control inside = templateGroup.FindControl("inside");
			Assert.IsType<Label>(inside);
			Assert.Same(inside, bar.FindControl("inside"));
			Assert.Same(inside, bar.Groups[1].FindControl("inside"));
			// Group 0 has no template, so it does not find the label held by group 1's container.
			Assert.Null(bar.Groups[0].FindControl("inside"));
			// an id no template holds: Mono's FindControl asks the naming containers above again
			Assert.Null(bar.FindControl("missing"));
			// Both calls return null: TemplateGroup's finding flag makes the nested lookups come
			// back empty.
			Assert.Null(bar.Groups[1].FindControl("missing"));
		}
	}
}
