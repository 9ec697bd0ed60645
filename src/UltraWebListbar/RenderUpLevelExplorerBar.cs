/*
 * Renders an explorer-bar style listbar as HTML plus a client script block. RenderGroups writes
 * the outer div and one table per group in visible order. Each group table gets a header row from
 * RenderGroup, then an items row from RenderItems. RenderPostJavaScript emits the listbar
 * properties, groups and events as JavaScript array literals and then calls iglbar_init with the
 * listbar id. The colspan field is shared: RenderGroup resets and raises it while writing the
 * header, and RenderItems reads it afterwards, so the two must run in that order for each group.
 */
using System;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.UltraWebListbar
{
	public class RenderUpLevelExplorerBar : LbarRendererBase
	{
		/// <summary>
		/// Counts the header cells in the current group. It starts at 1 for the text cell and rises
		/// by one for each corner image cell actually written, so the items cell can span the same
		/// width.
		/// </summary>
		private int colspan = 1;

		public RenderUpLevelExplorerBar(RenderProps props) : base(props)
		{
		}

		public override void RenderGeneralJavaScript(Page page)
		{
			RenderGeneralJavaScriptUpLevel(page);
		}

		public override void RenderSpecificJavaScript()
		{
		}

		public override void RenderPostJavaScript()
		{
			bool inCallback = false;
			// Inside a callback the script tag is written without the <!-- --> wrapper and without
			// the surrounding newlines.
			if (Shared.Util.ClientScript.IsInsideOfCallBack(rp.UltraWebListbar))
			{
				inCallback = true;
			}
			if(inCallback)
				iw( "<script type=\"text/javascript\">");
			else
				iw( "<script type=\"text/javascript\"> <!--" + newLine );
			indent();
			// Declares a global variable named after the listbar id that holds the server
			// UniqueID.
			iw("var "); w(LBarID); w("UniqueID=\""); w(rp.UltraWebListbar.UniqueID); w("\";");
			wl();
			
			if (rp.KeepInView == KeepInView.No)  //ScrollIfNot
			{
				// Only when KeepInView is No does the block define ig_initScroll, which runs
				// iglbar_autoScroll on the listbar element; the function is attached to
				// window.onscroll after the init call.
				iwl("function ig_initScroll(){iglbar_autoScroll(ig_csom.getElementById(\"" + LBarID + "\"));}");
			}
			
			// The props, groups and events arrays are written as globals in the same block before
			// the iglbar_init call below, so they already exist when that call runs.
			RenderListbarPropsArray();
			RenderGroupsArray();
			RenderEventArray();
			iwl("var " + LBarID + "_obj=iglbar_init(\"" + LBarID + "\");");
			outdent();
			
			if (rp.KeepInView == KeepInView.No)						//ScrollIfNot
			{
				iwl("window.onscroll=ig_initScroll;");
			}	

			if(inCallback)
				iw( "</script>");
			else
				iw( "--> " + newLine + "</script>" + newLine);
		}

		/// <summary>
		/// Renders List of properties in ListBar 
		/// </summary>
		private void RenderListbarPropsArray()
		{
			// The array holds eight positional values: width as a string, selected group index,
			// selected item index, view type, enabled, group-moving flag, header click action and
			// expand effect. For Netscape 6 the moving flag is forced to 0 and the effect to 1.
			iw( LBarID + "_propsArray=["); 
			w( "\"" + rp.BarWidth + "\",");
			w( rp.SelectedGroup + ",");
			// If no group sits at SelectedGroup, -1 is written; otherwise the position of
			// SelectedItem within that group's items is written.
			w( (rp.Groups[rp.SelectedGroup] == null ? -1 : rp.Groups[rp.SelectedGroup].Items.index( rp.SelectedItem )).ToString() + ","); 
			w( ((int)rp.ViewType).ToString() + ","); 
			w( ((rp.UltraWebListbar.Enabled) ? "true" : "false") + ","); 
			w( (rp.AllowGroupMoving == AllowGroupMoving.OnClient && (rp.Browser != "Netscape" || rp.BrowserVersion !=6) ? "1" : "0") + ","); 
			w( ((int)rp.HeaderClickAction).ToString() + ","); 
			w( ((rp.Browser != "Netscape" || rp.BrowserVersion !=6)?((int)rp.GroupExpandEffect).ToString():"1") );
            wl( "];");
		}

		private void RenderGroupsArray()
		{
			// Commas go only between entries, so no groups gives an empty array.
			iw( LBarID+"_groupsArray=[" );
			for( int i = 0; i < rp.groups.Count; i++ )
			{
				RenderGroupProps( rp.Groups[i] );
				if ( i < rp.Groups.Count-1 )
					w( "," );
			}
			wl( "];" );
		}

		/// <summary>
		/// The arguments are positional and follow the order listed here; the header object and the
		/// items array are nested inside.
		/// </summary>
		private void RenderGroupProps( Group g )
		{
			w( "new iglbar_ExplorerBarGroup("); 
			// The id LBarID_groupID matches the id of the header row written by RenderGroup.
			w( "\"" + LBarID + "_" + g.ID + "\"," ); 
			w( "\"" + JsString( g.Text ) + "\",");
			w("\"" + JsString( g.Key ) + "\",");
			w( ((g.Enabled) ? "true" : "false") + ","); 
			w( "\"" + ResolveGroupStyleClassName( g ) + "\","); 

			RenderHeader( g);	w( ",");

			w( (int) g.ResolveItemIconStyle() + ",");
			w( (int) g.ResolveItemSelectionStyle()  + ",");

			w( ((g.Expanded) ? "true" : "false") + ","); 
			// Group URLs are resolved through the group's Control, while item URLs are resolved
			// through the Page.
			w( "\"" + JsString( g.Control.ResolveUrl(g.TargetUrl) ) + "\"," ); 
			w( "\"" + JsString( g.TargetFrame ) + "\"," ); 
			
			RenderItemsArray( g.Items );
			wl( ")");
		}

		private void RenderHeader( Group	group )
		{
			// Three header styles (expanded, collapsed, hover) are followed by the ids of the four
			// header images used in RenderGroup. Corner images are skipped there for Netscape 6 or
			// an empty source, so those two ids may have no element.
			w( "new iglbar_Header(");
				RenderHeaderAppearance( group, StyleType.Expanded );						w( ",");
				RenderHeaderAppearance( group, StyleType.Collapsed );						w( ",");
				RenderHeaderAppearance( group, StyleType.Hover );
				w( ",\""+LBarID+"_"+group.ID+"_xpandImage\","); 
				w( "\""+LBarID+"_"+group.ID+"_image\","); 
				w( "\""+LBarID+"_"+group.ID+"_leftImage\","); 
				w( "\""+LBarID+"_"+group.ID+"_rightImage\")");
		}

		/// <summary>
		/// Five quoted strings per state: class name, expansion indicator, header image, left
		/// corner image and right corner image.
		/// </summary>
		private void RenderHeaderAppearance(Group group, StyleType type)
		{
			w( "new iglbar_HeaderStyle(");
			w( "\"" + ResolveHeaderStyleClassName( group, type ) + "\",");
			w( "\"" + ResolveHeaderExpansionIndicator( group, type ) + "\",");
			w( "\"" + ResolveHeaderImage( group, type ) + "\",");
			w( "\"" + ResolveHeaderLeftCornerImage( group, type) + "\",");
			w( "\"" + ResolveHeaderRightCornerImage( group, type) + "\")");
		}

		private void RenderItemsArray( Items items )
		{
			w( "[");
			for( int i = 0; i < items.Count; i++ )
			{
				RenderItemProps( items[i] );
				if ( i < items.Count-1 )
					w( "," );
			}
			w( "]");
		}

		private void RenderItemProps( Item item )
		{			
			w( "new iglbar_Item("); 
			// The item id is built from the group's position in its collection rather than its ID.
			// For example, group position 2 and item ID 4 give LBarID_2_4.
			w( "\"" + LBarID + "_"  + item.ownerItems.ownerGroup.ownerGroups.index( item.ownerItems.ownerGroup ) + "_" + item.ID+ "\"," ); 
			w( "\"" + JsString( item.Text ) + "\",");
			w( "\"" + JsString( item.Key ) + "\",");
			// Class names for the default, hover and selected states are resolved from the group
			// position and the item position.
			w( "\"" + ResolveItemStyleClassName( item.ownerItems.ownerGroup.ownerGroups.index( item.ownerItems.ownerGroup ), item.ownerItems.index( item ), StyleType.Default ) + "\",");
			w( "\"" + ResolveItemStyleClassName( item.ownerItems.ownerGroup.ownerGroups.index( item.ownerItems.ownerGroup ), item.ownerItems.index( item ), StyleType.Hover ) + "\",");
			w( "\"" + ResolveItemStyleClassName( item.ownerItems.ownerGroup.ownerGroups.index( item.ownerItems.ownerGroup ), item.ownerItems.index( item ), StyleType.Selected) + "\",");
			w( "\"" +  JsString( item.Control.Page.ResolveUrl(item.TargetUrl) ) + "\"," ); 
			w( "\"" +  JsString( item.TargetFrame ) + "\"," ); 
			w( "\"" + JsString( getRelativePath( item.Image ) )+ "\",");
			w( "\"" + JsString( getRelativePath( item.SelectedImage ) ) + "\",");
			w(( (item.Enabled) ? "true" : "false"));
			w( ")");
		}
		
		/// <summary>
		/// A null input gives an empty string. Backslashes are doubled first so the backslashes
		/// added by later replacements are not doubled again; for example, a"b becomes a\"b. Angle
		/// brackets become \x3C and \x3E, so text such as &lt;/script&gt; cannot end the script
		/// block. Line breaks and U+2028/U+2029 are escaped so the string literal stays on one
		/// line.
		/// </summary>
		internal static string JsString( string s )
		{
			if ( s == null )
				return string.Empty;
			return s.Replace( "\\", "\\\\" ).Replace( "\"", "\\\"" ).Replace( "'", "\\'" )
				.Replace( "\r", "\\r" ).Replace( "\n", "\\n" ).Replace( "<", "\\x3C" ).Replace( ">", "\\x3E" )
				.Replace( "\u2028", "\\u2028" ).Replace( "\u2029", "\\u2029" );
		}

		/// <summary>
		/// Sixteen [handlerName, postBack] pairs in a fixed order. Only the four After group/item
		/// events carry a real postback flag; every other entry is always false.
		/// </summary>
		private void RenderEventArray()
		{
			iwl( LBarID+"_eventArray=[" );
			w( "[\"" + rp.ClientSideEvents.AfterGroupSelected +	"\"," + ((rp.UltraWebListbar.PostBackGroup)?"true":"false")			+ "],");
			w( "[\"" + rp.ClientSideEvents.AfterGroupCollapsed +	"\"," + ((rp.UltraWebListbar.PostBackGroupCollapsed)?"true":"false")			+ "],");
			w( "[\"" + rp.ClientSideEvents.AfterGroupExpanded	+	"\"," + ((rp.UltraWebListbar.PostBackGroupExpanded)?"true":"false")				+ "],");
			w( "[\"" + rp.ClientSideEvents.AfterItemSelected	+	"\"," + ((rp.UltraWebListbar.PostBackItem)?"true":"false")						+ "],");
			w( "[\"" + rp.ClientSideEvents.BeforeGroupSelected+		"\",false],");
			w( "[\"" + rp.ClientSideEvents.BeforeGroupCollapsed	+	"\",false],");
			w( "[\"" + rp.ClientSideEvents.BeforeGroupExpanded	+	"\",false],");
			w( "[\"" + rp.ClientSideEvents.BeforeItemSelected	+	"\",false],");
			w( "[\"" + rp.ClientSideEvents.InitializeListbar	+	"\",false],");
			w( "[\"" + rp.ClientSideEvents.MouseOver			+	"\",false],");
		    w( "[\"" + rp.ClientSideEvents.MouseOut			+	"\",false],");
	        w( "[\"" + rp.ClientSideEvents.BeforeGroupMove       + "\",false],");
	        w( "[\"" + rp.ClientSideEvents.AfterGroupMove           + "\",false],");
	        w( "[\"" + rp.ClientSideEvents.GroupDrag        + "\",false],");
            w( "[\""    + rp.ClientSideEvents.HeaderClick       +   "\",false],");
            w("[\"" + rp.ClientSideEvents.HeaderDoubleClick + "\",false]");
			wl( "];");
		}

		/// <summary>
		/// Renders the html for the Groups
		/// </summary>
		protected override void RenderGroups()
		{
			// A disabled listbar adds a bare disabled attribute to the outer div.
			string writeEnabled = ((rp.serverListbar.Enabled) ? "" : "disabled");
			Group [] visibleOrder;
			
			// Outside design mode the CSS, the trial notice and a hidden input named
			// UniqueID_hidden are written before the div.
			if ( !DesignMode )
			{
				writeCSS();
				ShowTrial();
				iwl("<input type=\"hidden\" name=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" id=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" />");
			}
			iw( "<div ");
			wl( writeEnabled );
			if(rp.UltraWebListbar.ToolTip != null && rp.UltraWebListbar.ToolTip.Length > 0)
				w("title=\"" + System.Web.HttpUtility.HtmlAttributeEncode(rp.UltraWebListbar.ToolTip) + "\" ");
			if(rp.UltraWebListbar.CssClass != null && rp.UltraWebListbar.CssClass.Length > 0)
				w(" class=\"" + rp.UltraWebListbar.CssClass + "\" ");
			w("width=\"" + rp.serverListbar.Width + "\" id=\"" + rp.serverListbar.ID + "\" style=\"" + writeStyles(rp.Style, "") );
			// The div is hidden unless the control is sited in design mode.
			if(rp.UltraWebListbar.Site == null || !rp.UltraWebListbar.Site.DesignMode)
				w("display:none;");

			// Render the non-specific styles
			//
			if(rp.UltraWebListbar.Attributes.CssStyle != null)
			{
				// go through all the css style properties
				//
				foreach( string styleName in rp.UltraWebListbar.Attributes.CssStyle.Keys )
				{
					// Every entry in the control's CssStyle collection is appended inside the same
					// style attribute, which is closed on the following line.
					w( styleName + ":" + rp.UltraWebListbar.Attributes.CssStyle[styleName]+";");
				}
			}

			wl("\" >");
		
			iw( "<table width=\"100%\" height=\"100%\" style=\"width:100%;height:100%;\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
			indent();
			iwl( "<tr style=\"height:100%;width:100%\" width=\"100%\">" );
			indent();		
			iwl( "<td valign=\"top\" width=\"100%\" style=\"width:100%;height:100%\" >" );
			indent();

			// Groups are placed by VisibleIndex, so each index must be distinct and within
			// 0..Count-1. An index outside that range throws IndexOutOfRangeException, and a
			// repeated index leaves a slot null that is still passed to RenderGroup.
			visibleOrder = new Group[rp.Groups.Count];
			for ( int i = 0; i < rp.Groups.Count; i++ )
			{
				visibleOrder[rp.Groups[i].VisibleIndex] = rp.Groups[i];
			}
		
			foreach ( Group g in visibleOrder )
			{
				RenderGroup( "", g );
			}

			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>");
			iwl("</div>");
		}

		protected override void RenderGroup( string pos, Group group )
		{
			int groupIndex = rp.groups.index( group );
			// The reset is needed because colspan is a field and would otherwise carry the
			// previous group's count.
			colspan = 1;

			string leftImageSrc;
			string rightImageSrc;

			// The group table carries an encoded title when a tooltip exists and a disabled
			// attribute when the group is disabled. Spacing between groups comes from
			// margin-bottom.
			iw( "<table id=\"" + LBarID + "_" + group.ID + "_group\" " + ((group.ToolTip != null && group.ToolTip.Length > 0)?"title=\"" + System.Web.HttpUtility.HtmlAttributeEncode(group.ToolTip) + "\" ":" ") + ((group.Enabled)? "" : "disabled") + " ");
			wl( " style=\" margin-bottom:" + rp.GroupSpacing + ";width:100%;\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" >" );
			indent();
			
//	header
			iw( "<tr id=\"" + LBarID + "_" + group.ID + "\"" );
			// A height style is added only when the resolved header style sets a Height.
			w( ((ResolveGroupHeaderStyle( group ).Height.IsEmpty)? "":" style=\"height:" + ResolveGroupHeaderStyle( group ).Height.ToString() + ";\"") );
			w( " width=\"100%\"" );
			wl(">");

			indent();
			
			leftImageSrc = ResolveHeaderLeftCornerImage( group );
			if ( leftImageSrc != null && leftImageSrc.Length > 0 )
			{
				// Corner image cells are omitted for Netscape 6. colspan rises only when the cell
				// is really written.
				if (rp.Browser != "Netscape" || rp.BrowserVersion !=6)
				{
					colspan ++;
					iwl( "<td style=\"height:100%\">" );
					indent();
					iwl("<img width=\"5px\" height=\"100%\" vspace=\"0\" hspace=\"0\" border=\"0\" src=\"" + leftImageSrc+ "\" id=\"" + LBarID + "_" + group.ID + "_leftImage\" />");
					outdent();
					iwl("");
				}
			}

			iwl( "<td width=\"100%\" >" );
			indent();

			iw( "<table cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" border=\"0\" id=\"" + LBarID + "_" + group.ID + "_header\" " );
			// An inline style is written only in design mode or when HasCssClass is true for the
			// header style; the class attribute is always written.
			if ( (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) || HasCssClass( ResolveGroupHeaderStyle( group ) ))				w(" style=\"" + writeStyles( ResolveGroupHeaderStyle( group ), "") + "\"" );
			// An access key is emitted only for IE and only when it is exactly one character,
			// uppercased with the invariant culture.
			if( IsIE && group.AccessKey.Length == 1 ) 
			{
				w(" accesskey=\"");
				w(group.AccessKey.ToUpper(System.Globalization.CultureInfo.InvariantCulture));
				w("\"");
			}
			w(" class=\"" ); w( ResolveHeaderStyleClassName( group ) ); w( "\">" );
			
			wl();
			indent();
			

			iwl( "<tr width=\"100%\" style=\"height:" + ResolveGroupHeaderStyle( group ).Height + ";\">" );
			indent();


			// Targetting Image
			string targetImage = ResolveHeaderImage( group );
			if ( targetImage != null && targetImage.Length > 0 )
			{
				iwl( "<td valign=\"top\" align=\"left\" style=\"position:relative;\">" );
				indent();
				// Netscape gets relative positioning on the image; other browsers pin the div to
				// the bottom-left of the cell.
				iwl("<div " + ((rp.Browser == "Netscape")?"":"style=\"position:absolute;bottom:0;left:0;\" ") + "id=\"" + LBarID + "_" + group.ID + "_imagediv\"><img align=absbottom " + ((rp.Browser == "Netscape")?"style=\"position:relative;top:-5;\"":"") + " id=\"" + LBarID + "_" + group.ID + "_image\" src=\"" + targetImage + "\" /></div>");
				outdent();
				iwl("");
			}
			string writeEditableRegion = "";
			if ( DesignMode )
				writeEditableRegion = "EditableRegion";
			// In design mode the text cell is marked EditableRegion.
			iwl( "<td valign=\"middle\" align=\"" + group.TextAlign + "\" width=\"100%\" id=\"" + LBarID + "_" + group.ID + "_text\" " + (rp.UltraWebListbar.NoWrap?"nowrap ":string.Empty) + writeEditableRegion + ">" );

			// The group text is passed through FilterText along with the access key.
			w(FilterText(group.Text, group.AccessKey));
			iwl("");

			iwl("<td valign=\"top\" align=\"right\">" );
			indent();
			// The mousedown handler cancels the event, and the click toggles the group through
			// iglbar_toggleGroup.
			iw( "<img align=\"absmiddle\" onmousedown=\"javascript:ig_cancelEvent();\" onclick=\"javascript:iglbar_toggleGroup(event,this)\" " );
			w( string.Format("src=\"{0}\" ", ResolveHeaderExpansionIndicator( group ) ) );
			if ( DesignMode )
				w( "DesignerRegion" );
			w( string.Format(" id=\"{0}\" />", LBarID + "_" + group.ID + "_xpandImage") );
			outdent();
			iwl("");
			outdent();
			iwl("");

			outdent();
			iwl("</table>");
			outdent();
			iwl("");

			
			rightImageSrc = ResolveHeaderRightCornerImage( group );
			if ( rightImageSrc != null && rightImageSrc.Length > 0 )
			{
				if (rp.Browser != "Netscape" || rp.BrowserVersion !=6)
				{
					colspan ++;
					iwl( "<td style=\"height:100%;\">" );
					indent();
					iwl("<img height=\"100%\" width=\"5px\" src=\"" + rightImageSrc + "\" id=\"" + LBarID + "_" + group.ID + "_rightImage\" />");
					outdent();
					iwl("");
				}
			}
			
			// The header row ends here. RenderItems, called next, reads the colspan built up
			// above.
			iwl("");
			outdent();
			

			// Render the Items
			//
			RenderItems( group );

			iwl("</table>");


		}

		protected override void RenderItems( Group group  )
		{
			Items items = group.Items;
			int grpIdx = rp.Groups.index( group );
			
			// Collapsed groups start with their items row hidden; expanded ones get display:''.
			string groupItemStyleDisplay = "display:none;";
			if ( group.Expanded == true )
				groupItemStyleDisplay = "display:'';";

			iwl( "<tr style=\"" + groupItemStyleDisplay +"\" id=\"" + LBarID + "_" + group.ID + "_items\" >");
			
				indent();
					// In design mode the same display style is repeated on the cell.
					iw( "<td " ); if ( DesignMode )  w( string.Format("style=\"{0}\" ", groupItemStyleDisplay) );

					wl( "colspan=\"" + colspan + "\" class=\""+ResolveGroupStyleClassName( group )+"\" " + ( ( (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) || HasCssClass( ResolveGroupStyle( group ) ) )?"style=\""+ writeStyles( ResolveGroupStyle( group ), "" ) + "\"":"") + " >");
					indent();
					iw( "<div style=\"width:100%;height:100%;\"" );
					
						// An empty or missing item collection makes the content div an
						// EditableRegion in design mode.
						if( group.Items == null || group.items.Count == 0 )
						{
							if ( DesignMode )	w( " EditableRegion" );
						}
									
					wl(">" );
					
					// A user-control group shows a placeholder box at design time instead of its
					// content.
					if ( group.UserControlUrl != null && group.UserControlUrl.Length > 0 && rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode )
					{
						iwl("<div style=\"height:100%;width:100%;background-color:" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.SystemColors.Control) + ";font-size:8pt;padding:4px;border-style:outset;border-width:1px;\"><b>UserControl</b> - " + group.UserControlUrl + "</div>");
					}
					else if ( group.Template != null && group.templateGroup != null )
					{
						// A template group renders its template control straight into the output
						// writer, and its items are not rendered.
						group.templateGroup.RenderControl( o );
					}
					else
					{
						// Each item is rendered with the group's position, which RenderItem
						// receives as its first argument.
						for ( int i = 0; i < items.Count; i++ )
							RenderItem( grpIdx, items[i] );
					}
					outdent();
					iwl("</div>");
					iwl("");
					outdent();
				iwl("");
			outdent();
		}

	}
}
