/*
 * Emits the markup and client-side script for the listbar in its up-level form. RenderGroups
 * builds the nested layout tables. Group headers appear twice, once in a top band and once in a
 * bottom band, and RenderGroup shows each header in only one band. Each group's items get a div
 * that is hidden unless the group is selected. RenderPostJavaScript then declares the script
 * arrays for listbar properties, groups with their items, and events, before the iglbar_init call.
 * The element ids built from LBarID, such as "_Items_", "_BotGroup" and "_InnerFrame", tie the
 * markup to the values written into those arrays.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebListbar;
using System.Globalization;
using System.Web;
using StyleBase = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// UpLevel Renderer which inherits from default
	/// renderer. Some methods are overridden to reflect
	/// up level functionality.
	/// </summary>
	public class RenderUpLevelListbar : LbarRendererBase
	{

		#region PROPERTIES


		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Default constructor for the <code>RenderUpLevelListbar</code> class.
		/// </summary>
		/// <param name="props">The current render properties.</param>
		public RenderUpLevelListbar (Infragistics.WebUI.UltraWebListbar.RenderProps props) 
			: base(props)
		{
		}

		#endregion

		#region PUBLIC METHODS

		/// <include file='documentation.xml' path="/doc/method[@name='RenderGeneralJavaScript']/*"/>
		public override void RenderGeneralJavaScript(Page page)
		{
			RenderGeneralJavaScriptUpLevel(page);
		}

		/// <include file='documentation.xml' path="/doc/method[@name='RenderSpecificJavaScript']/*"/>
		public override void RenderSpecificJavaScript()
		{		
		}

		/// <include file='documentation.xml' path="/doc/method[@name='RenderPostJavaScript']/*"/>
		public override void RenderPostJavaScript()
		{
            bool inCallback = false;
            // During a callback the script block is written without the HTML comment wrapper.
            // Outside a callback the body is enclosed in "<!--" and "-->".
            if (Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(this.rp.UltraWebListbar))
                inCallback = true;

            if (inCallback)
            {
                iw(@"<script type=""text/javascript"">");
            }
            else
            {
                iw(@"<script type=""text/javascript""> <!--" + newLine);
            }
			indent();				
			iw("var ");			
			w(LBarID);
			w("UniqueID=\"");
			w(rp.UltraWebListbar.UniqueID);
			w("\";");
			wl();
			
			// With KeepInView.No, a scroll handler is declared here and attached after init, so
			// iglbar_autoScroll runs on each window scroll.
			if (rp.KeepInView == KeepInView.No)
			{
				iwl("function ig_initScroll()" +
					"{" +
					"iglbar_autoScroll(ig_csom.getElementById(\"" + LBarID + "\"));" +
					"}");		
			}

			// The props, groups and event arrays are declared before the iglbar_init call, so they
			// come earlier in the script than that call.
			RenderListbarPropsArray();
			RenderGroupsArray();
			RenderEventArray();
			
			iwl("var " + LBarID + "_obj=iglbar_init(\"" + LBarID + "\");");
			
			if (rp.KeepInView == KeepInView.No)
			{
				iwl("window.onscroll=ig_initScroll;");
			}
						
			outdent();
			
            if (inCallback)
            {
                iw(@"</script>");
            }
            else
            {
                iw(@"--> " + newLine + @"</script>" + newLine);
            }
        }
		
		protected override void RenderGroups()
		{	
			// The CSS, the trial notice and the hidden input named "<UniqueID>_hidden" are written
			// only outside design mode.
			if (!DesignMode)
			{				
				writeCSS();
				ShowTrial();				
				iw("<input type=\"hidden\" name=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" id=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" />");
			}

			string disabled;
			Unit groupColHeight;

			if (rp.serverListbar.Enabled)
				disabled = "";
			else
				disabled = "disabled";

			iw("<table cellpadding=0 cellspacing=0 " + disabled + " ");

			// The tooltip is HTML-attribute-encoded before it goes into the title attribute.
			if (rp.UltraWebListbar.ToolTip != null && rp.UltraWebListbar.ToolTip.Length > 0)
				w("title=\"" + System.Web.HttpUtility.HtmlAttributeEncode(rp.UltraWebListbar.ToolTip) + "\" ");
			
			if (rp.UltraWebListbar.CssClass != null && rp.UltraWebListbar.CssClass.Length > 0)
				w (" class=\"" + rp.UltraWebListbar.CssClass + "\" ");

			w("width=\"" + rp.serverListbar.Width + "\" id=\"" + rp.serverListbar.ID + "\" style=\"" + writeStyles(rp.Style, ""));
			// Entries from the control's inline CssStyle collection are appended into the same
			// style attribute, after the resolved listbar style.
			if (rp.UltraWebListbar.Attributes.CssStyle != null)
			{
				foreach (string key in rp.UltraWebListbar.Attributes.CssStyle.Keys)
					w(key + ":" + rp.UltraWebListbar.Attributes.CssStyle[key] + ";");
			}
			wl("\" >");
			indent();		
			iwl("<tr style=\"width:100%;height:100%;\">");					
			indent();			
			iwl("<td Cellpadding=0 CellSpacing=0 width='" + rp.UltraWebListbar.BarWidth + "' height='100%'>");					
			indent();				

			iwl("<table style='width:100%;height:100%;' cellpadding=0 cellspacing=0>");		
			indent();		
			iwl("<tr style=\"width:100%;height:100%\">");
			indent();	
			iwl("<td style=\"width:100%;height:100%\">");
			indent();			
			iwl("<table border=\"0\" width=\"100%\" height=\"100%\" cellspacing=0 cellpadding=0>");
			indent();	
			iwl("<tr valign=\"top\">");
			indent();	
			iwl("<td style=\"width:100%;\" valign=\"top\">");
			indent();	
			iwl("<table border=\"0\" style=\"width:100%\" cellpadding=0 cellspacing=0>");
			indent();			
			
			// Every group header is emitted in the top band. RenderGroup hides those that come
			// after the selected group.
			for(int index = 0; index < rp.Groups.Count; index++)	
			{
				RenderGroup("top", rp.Groups[index]);					
			}
					
			outdent();				
			iwl("</table>");				
			outdent();				
			iwl("");				
			outdent();				
			iwl("");	
			if ((rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) && rp.Groups.Count <= 0)
                iwl("<div style='font-size:10' align='center'>Infragistics <br> UltraWebListbar</div>");
			
			// GROUP COL
			
			// Determine height
			if (rp.Groups[rp.SelectedGroup] != null)
				groupColHeight = rp.UltraWebListbar.Groups[rp.UltraWebListbar.SelectedGroup].GroupStyle.Height;
			else
				groupColHeight = Unit.Empty;

			if (groupColHeight == Unit.Empty)
				groupColHeight = rp.UltraWebListbar.DefaultGroupStyle.Height;
			
			iwl("<tr valign=\"top\" >");
			indent();

			iwl("<td height=\"" + groupColHeight.ToString() + "\">");
			indent();
			
			iwl("<table style=\"height:100%; width:100%\" cellspacing=0 cellpadding=0>");
			indent();
			iwl("<tr style=\"height:100%\" valign=\"top\">");
			indent();
			iwl("<td style=\"height:100%\" >");
			indent();
			
			
			#region MAIN BODY
			#region DIV STYLES

			// TABLE STYLE
			string tableClass = ResolveGroupStyleClassName(rp.Groups[rp.SelectedGroup]);
			
			StyleBase resolvedStyle = ResolveGroupStyle(rp.Groups[rp.SelectedGroup]);
			if (HasCssClass(resolvedStyle))
				tableClass = resolvedStyle.CssClass;
						
			iw("<table id='" + LBarID + "_Items' " + 
				(tableClass != null && tableClass.Length > 0 ? "class=\"" + tableClass + "\"" : ""));
	
			w (" style=\"");
			// Full inline styles go on the items table only when a CSS class exists or the
			// designer is hosting the control. Otherwise only the fixed height and width are
			// written.
			if (HasCssClass(resolvedStyle) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode))
				w(writeStyles(resolvedStyle, "") + ";");
			w("height:100%;width:100%;\" cellspacing=0 cellpadding=0>\n");
			#endregion

			indent();
			iwl("<tr style=\"height:100%\" valign=\"top\">");
			indent();

			iwl("<td style=\"height:100%\">");
			indent();
			
			#region ITEMS

			// In design mode only the selected group's items are emitted. At run time every group
			// gets its own div, and RenderItems hides all but the selected one.
			if (DesignMode)
			{
				// for designer, only render __this__ group.
				if (rp.Groups[rp.SelectedGroup] != null)
					RenderItems(rp.Groups[rp.SelectedGroup]);
			}
			else  // render every group.
			{
				for(int index = 0; index < rp.Groups.Count; index++)	
				{
					RenderItems(rp.Groups[index]);
				}
			}
			#endregion

			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();	
			iwl("</table>");
			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>");
			outdent();
			iwl("");
			outdent();
			iwl("");
			#endregion
			
			// The bottom band row is hidden when there are no groups or when the last group is
			// selected. With 3 groups and SelectedGroup 2, 2+1 equals 3, so the row gets "none".
			// With SelectedGroup 0 it gets "''" and is shown.
			string style = "none";
			if (rp.Groups.Count > 0)
			{
				style = (rp.serverListbar.SelectedGroup+1 == rp.Groups.Count) ? "none" : "''" ;
			}

			iwl("<tr id=\"" + LBarID + "_BotGroup\" style=\"display:" 
				+ style + "\" valign=\"bottom\">");

			indent();	

			#region BOTTOM
			iwl("<td style=\"width:100%\" valign=\"bottom\">");
			indent();	
			iwl("<table border=\"0\" style=\"width:100%;\" cellpadding=0 cellspacing=0>");
			indent();			

			// Every group header is emitted again in the bottom band. RenderGroup shows only those
			// after the selected group.
			for(int index = 0; index < rp.Groups.Count; index++)	
			{
				RenderGroup("bottom", rp.Groups[index]);					
			}
			#endregion

			iwl("</table>");
			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>");
			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>");
			outdent();
			iwl("");

			// INNERFRAMES if != 100%
			if (rp.BarWidth != new Unit("100%"))
			{
				iwl("<td valign=top style=\"width:100%;height:" + rp.UltraWebListbar.Height + ";\">");
				indent();

				iwl("<iframe id=\"" + LBarID + "_InnerFrame\" width=\"100%\" height=\"100%\"></IFRAME>");
				outdent();
				iwl("");
			}
			
			iwl("");

			outdent();	
			iwl("</table>");
			
			writeAttributes();
		}

		internal void writeAttributes()
		{
			//noop
		}
		
		/// <summary>
		/// Writes one header row for a group at position "top" or "bottom". Groups at or before the
		/// selected index are visible only at the top, and later groups only at the bottom. With 4
		/// groups and SelectedGroup 1, the top band shows groups 0 and 1 and the bottom band shows
		/// 2 and 3.
		/// </summary>
		protected override void RenderGroup(string pos, Group group)
		{
			bool renderVisible = false;

			// The header's position in the collection, not its ID, is compared with SelectedGroup.
			int index = rp.Groups.index ( group );

			string display = "display:none;";
			if (index <= rp.UltraWebListbar.SelectedGroup)
			{
				if (pos == "top")
				{
					display = "display:'';";
					renderVisible = true;
				}
			}
			else 
			{
				if (pos == "bottom")
				{
					display = "display:'';";
					renderVisible = true;
				}
			}
			
			indent();

			StyleBase resolvedStyle;
			string resolvedStyleClassName = "";

			// NORMAL GROUP STYLE
			if (rp.UltraWebListbar.SelectedGroup != index || pos == "bottom")
			{
				resolvedStyle = ResolveGroupButtonStyle(group, StyleType.Default);

				resolvedStyleClassName = ResolveGroupButtonStyleClassName(index, StyleType.Default);

				if (HasCssClass(resolvedStyle))
											resolvedStyleClassName = resolvedStyle.CssClass;
			}
			else // SELECTED GROUP STYLE
			{
				resolvedStyle = ResolveGroupButtonStyle(group, StyleType.Selected);

				resolvedStyleClassName = ResolveGroupButtonStyleClassName(index, StyleType.Selected);

				if (HasCssClass(resolvedStyle))
					resolvedStyleClassName = resolvedStyle.CssClass;
			}

			iw("<tr");
			if (!group.Enabled)
				w(" disabled");

			w(" style=\"");
			
			// Render non visible group
			w(display);
			
			// The row id has the form "<LBarID>_<group ID>_<pos>", so the top and bottom copies of
			// a header get distinct ids.
			w("\" id=\"");
			w(LBarID);
			w("_");
			w(group.ID);
			w("_");
			w(pos);
			w("\">");
			wl();

			iwl("<td id=\"" + LBarID + "_" + group.ID + "_" + pos + "\"");
			// Full resolved styles are written when the designer is hosting the control or a CSS
			// class exists. In design mode, headers not shown at this position also get
			// display:none. Otherwise only the height and a 100% width are written.
			if ((rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) || HasCssClass(resolvedStyle))
				iwl(" style=\"" + writeStyles(resolvedStyle, "") + (DesignMode && !renderVisible ? "display:none;" : "") + "\"");
			else
				iwl("style=\"height:" + resolvedStyle.Height + ";width:100%;\"");

			#region MAIN BODY
			
			// Accessibilitey Fix for alt Id and Key pressed
			if ((IsIE) && (group.AccessKey.Length == 1))
			{
				w(" accesskey=\"");
				w(group.AccessKey.ToUpper(CultureInfo.InvariantCulture));
				w("\"");
			}
            w(" class=\"" + resolvedStyleClassName +"\"");
			w( " align=\"" + group.TextAlign + "\"" );
			w(">");
			wl();
			#region Body

			// for table sorter !track [296]!
			string designerRegion = "";

			// In the designer, the visible header of the selected group is marked EditableRegion,
			// and other visible headers are marked DesignerRegion. Hidden headers get no marker.
			if (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode)
			{
				if (renderVisible)
				{
					if (group == rp.UltraWebListbar.Groups[rp.UltraWebListbar.SelectedGroup])
						designerRegion = " EditableRegion ";
					else
						designerRegion = " DesignerRegion ";
				}
			}
			
			iwl("<div id=\"" + LBarID + "_" + group.ID + "_text_" + pos + "\" " + (rp.UltraWebListbar.NoWrap ? "nowrap" : "") + " " + designerRegion + " >");
			// The header text goes through FilterText together with the group's access key.
			iwl( FilterText(group.Text, group.AccessKey) );
			iwl("</div>");
			iwl("");
			#endregion
			outdent();
			#endregion
		}

		/// <summary>
		/// Emits the scrollable div holding one group's items or its template. The div's id ends in
		/// "_Items_&lt;group index&gt;", and only the selected group's div is displayed.
		/// </summary>
		protected override void RenderItems(Group group)
		{
			Items items = group.Items;
			
			int index = rp.Groups.index(group);
			
			string display = "display:none;";
			if (rp.UltraWebListbar.SelectedGroup == index)
				display = "display: \"\";";

			// The div is 100% wide unless BarWidth is exactly 100 percent and the group's control
			// has a width. For example, with BarWidth "100%" and a control width of 200px, the div
			// is 200px wide. With BarWidth 150px it stays 100%.
			Unit innerWidth = Unit.Percentage(100);

			// If BarWidth is specified in percentage and set to 100%
			// Then the inner control should have the specified width 
			// if it is set.
			if (rp.BarWidth.Type.Equals(UnitType.Percentage) && 
				rp.BarWidth.Value.Equals(100))
			{
				if (!group.Control.Width.IsEmpty)
				{
					innerWidth = group.Control.Width;				
				}
			}

			iw("<div " + (group.Enabled ? "" : "disabled") + 
				" style='overflow:auto;width:" + innerWidth.ToString() + 
				";height:100%;" + display + "' id=\"" + LBarID + "_Items_" + 
				rp.Groups.index(group) + "\" ");

			 // TABLE SORTER FIX !track [296]
			if (group.items == null || group.items.Count == 0)
				if ((DesignMode) && (rp.UltraWebListbar.SelectedGroup == index))
					w ( " EditableRegion " );

			// Render Template of group if applicable.
			if (group.Template != null && group.templateGroup != null)
			{
				w(">");

				// User control url with a value for designtime
				if (group.UserControlUrl != null && group.UserControlUrl.Length > 0 &&
					rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode)
				{
					iwl("<div style=\"height:100%;width:100%;background-color:" + 
						ColorTranslator.ToHtml(SystemColors.Control) + 
						";borderstyle:outset;borderwidth:2px;font-size:xxsmall;\">UserControl - " 
						+ group.UserControlUrl + "</div>");
				}
				else
				{
					group.templateGroup.RenderControl(o);
				}
			}
			else
			{
				w(">");
				// Render Html as normal.
				for (int index2 = 0; index2 < items.Count; index2++)
				{
					RenderItem(index, items[index2]);
				}
			}

			iwl("</div>");
		}		
	
		#endregion

		#region PRIVATE METHODS

		/// <summary>
		/// Renders the UpLevelLisbar JavaScript specific for each Group.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebListbar"/>
		private void RenderGroupsArray()
		{
			// Writes the groups array as comma-separated iglbar_ListbarGroup constructor calls. A
			// comma goes only between entries, so no trailing comma is written.
			iw(LBarID + "_groupsArray=[");

			for (int index = 0; index < rp.groups.Count; index++)
			{
				RenderGroupProps(rp.Groups[index]);
				if (index < rp.Groups.Count - 1)
				{
					w(",");
				}
			}
			wl("];");
		}

		/// <summary>
		/// Renders the UpLevelLisbar JavaScript specific for each Group.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebListbar"/>
		/// <param name="g">The group for which to render the specific group</param>
		private void RenderGroupProps(Group g)
		{
			string target = g.TargetFrame;

			w("new iglbar_ListbarGroup(");
			w("\"" + LBarID + "_" + g.ID + "\",");
			w("\"" + RenderUpLevelExplorerBar.JsString(g.Text) + "\",");
			w("\"" + RenderUpLevelExplorerBar.JsString(g.Key) + "\",");
			w( (g.Enabled ? "true" : "false") + ","); 

			w("\"" + ResolveGroupStyleClassName(g) + "\",");

			w("\"" + ResolveGroupButtonStyleClassName(rp.Groups.index(g), StyleType.Default) + "\",");
			w("\"" + ResolveGroupButtonStyleClassName(rp.Groups.index(g), StyleType.Hover) + "\",");
			w("\"" + ResolveGroupButtonStyleClassName(rp.Groups.index(g), StyleType.Selected) + "\",");
			
			// The icon style and selection style enums are written as their integer values.
			w((int)g.ResolveItemIconStyle() + ",");			
			w((int)g.ResolveItemSelectionStyle() + ",");
			w("\"" + RenderUpLevelExplorerBar.JsString(g.Control.Page.ResolveUrl(g.TargetUrl)) + "\",");
			
			// A null, empty or "default" target becomes the listbar's inner frame id.
			if (target == null || target.Length <= 0 || target == "default")
				target = LBarID + "_InnerFrame";

			
			w("\"" + RenderUpLevelExplorerBar.JsString(target) + "\",");
			RenderItemsArray(g.Items);

			wl(")");
		}

		/// <summary>
		/// Renders the current groups item array as a javascript array var.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebListbar"/>
		/// <param name="items">The items collection for the specified group.</param>
		private void RenderItemsArray(Items items)
		{
			w("[");

			for (int index = 0; index < items.Count; index++)
			{
				RenderItemProps(items[index]);
				if (index < items.Count - 1)
				{
					w(",");
				}
			}

			w("]");
		}

		/// <summary>
		/// Renders the current item array as a javascript var.
		/// </summary>
		/// <param name="item">The current item to render.</param>
		private void RenderItemProps(Item item)
		{
			string target = item.TargetFrame;

			w("new iglbar_Item(");
			w("\"" + LBarID + "_" + item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup) + "_" + item.ID + "\",");
			w("\"" + RenderUpLevelExplorerBar.JsString(item.Text) + "\",");
			w("\"" + RenderUpLevelExplorerBar.JsString(item.Key) + "\",");

			// The default, hover and selected classes are resolved from the group's index and the
			// item's index within its group.
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup), 
											 item.ownerItems.index(item), StyleType.Default) + "\",");
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup), 
											 item.ownerItems.index(item), StyleType.Hover) + "\",");
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup), 
											 item.ownerItems.index(item), StyleType.Selected) + "\",");
			w("\"" + RenderUpLevelExplorerBar.JsString(item.Control.Page.ResolveUrl(item.TargetUrl)) + "\",");
			// As with groups, a null, empty or "default" target falls back to the inner frame id.
			if (target == null || target.Length <= 0 || target == "default")
				target = LBarID + "_InnerFrame";
			w("\"" + RenderUpLevelExplorerBar.JsString(target) + "\",");
			// The image paths go through getRelativePath before being written.
			w("\"" + RenderUpLevelExplorerBar.JsString(getRelativePath(item.Image)) + "\",");
			w("\"" + RenderUpLevelExplorerBar.JsString(getRelativePath(item.SelectedImage)) + "\",");
			w(item.Enabled ? "true" : "false");
			w(")");
		}

		/// <summary>
		/// Renders the UplevelListbar JavaScript Specific for and event array.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebListbar"/>
		private void RenderEventArray()
		{
			// Writes 16 pairs of [handler name, postback flag] in a fixed positional order. Only
			// the four After* group and item events take their flag from the listbar's PostBack
			// properties. Every other entry is fixed at false.
			iwl(LBarID + "_eventArray=[");
			w("[\"" + rp.ClientSideEvents.AfterGroupSelected + "\"," + (rp.UltraWebListbar.PostBackGroup ? "true" : "false") + "],");
			w("[\"" + rp.ClientSideEvents.AfterGroupCollapsed + "\"," + (rp.UltraWebListbar.PostBackGroupCollapsed ? "true" : "false") + "],");
			w("[\"" + rp.ClientSideEvents.AfterGroupExpanded + "\"," + (rp.UltraWebListbar.PostBackGroupExpanded ? "true" : "false") + "],");
			w("[\"" + rp.ClientSideEvents.AfterItemSelected + "\"," + (rp.UltraWebListbar.PostBackItem ? "true" : "false") + "],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupSelected + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupCollapsed + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupExpanded + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeItemSelected + "\",false],");
			w("[\"" + rp.ClientSideEvents.InitializeListbar + "\",false],");
			w("[\"" + rp.ClientSideEvents.MouseOver + "\",false],");
			w("[\"" + rp.ClientSideEvents.MouseOut + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupMove + "\",false],");
			w("[\"" + rp.ClientSideEvents.AfterGroupMove + "\",false],");
			w("[\"" + rp.ClientSideEvents.GroupDrag + "\",false],");
			w("[\"" + rp.ClientSideEvents.HeaderClick + "\",false],");
			w("[\"" + rp.ClientSideEvents.HeaderDoubleClick + "\",false]");
			wl("];");
		}

		/// <summary>
		/// Renders the UpLevelLisbar JavaScript specific for the listbar. Listbar wide attributes.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebListbar"/>
		private void RenderListbarPropsArray()
		{
			// Writes the listbar-wide values in a fixed order: bar width, selected group index,
			// selected item reference, view type as an integer, enabled, and whether groups can be
			// moved on the client.
			iw(LBarID + "_propsArray=[");

			w("\"" + rp.BarWidth + "\",");

			w(rp.SelectedGroup + ",");
			// Without a selected item, the reference uses the selected group. Otherwise it uses
			// the group that owns the item.
			int selectedItemGroup = (rp.SelectedItem == null) ? rp.SelectedGroup : rp.SelectedItem.ownerItems.ownerGroup.Index;

			// The reference has the form "<group>i<item index>". For example, an item at index 3
			// in group 2 gives "2i3". When that group is not found, the item part is -1.
			w("\"" + selectedItemGroup + "i" + (rp.Groups[selectedItemGroup] == null ? -1 : rp.Groups[selectedItemGroup].Items.index(rp.SelectedItem)) + "\",");
			w((int) rp.ViewType + ",");
			w((rp.UltraWebListbar.Enabled ? "true" : "false") + ",");
			w((rp.AllowGroupMoving == AllowGroupMoving.OnClient ? "true" : "false") + ",");
			
			wl("];");
		}

		#endregion 
	
	}
} // namespace Infragistics.WebUI.UltraWebListbar
