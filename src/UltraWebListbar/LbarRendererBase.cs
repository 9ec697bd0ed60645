using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;
using Bar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

[assembly: WebResource(Bar.JS_Path + Bar.JS_FileNameDef, "text/javascript")]
[assembly: WebResource(Bar.IMG_Expanded, "image/gif")]
[assembly: WebResource(Bar.IMG_Collapsed, "image/gif")]

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The base of the renderers: writes the control through its writing helpers and resolves the styles,
	/// class names and images of groups, headers and items. Its own RenderGroups and RenderItems write plain
	/// HTML with no script that posts back, shared by the down-level renderers; the up-level ones override them.
	/// </summary>
	public abstract class LbarRendererBase
	{
		/// <summary>
		/// Own picks button and item styles by (int)state from arrays in this same order, so these
		/// three states are the only ones valid for those kinds.
		/// </summary>
		private static readonly StyleType[] States = { StyleType.Default, StyleType.Hover, StyleType.Selected };
		/// <summary>
		/// In the ExplorerBar view, headers take the place of buttons and use these states instead.
		/// </summary>
		private static readonly StyleType[] HeaderStates = { StyleType.Expanded, StyleType.Collapsed, StyleType.Hover };

		/// <summary>
		/// The properties of the control being rendered.
		/// </summary>
		protected RenderProps rp;

		/// <summary>
		/// The writer of the output.
		/// </summary>
		protected HtmlTextWriter o;

		/// <summary>
		/// This is the indentation depth used by iw. Each indent must be paired with an outdent,
		/// because a negative depth makes new string throw.
		/// </summary>
		private int level;

		/// <summary>
		/// Constructor
		/// </summary>
		protected LbarRendererBase(RenderProps props)
		{
			this.rp = props;
		}

		#region Rendering

		/// <summary>
		/// Renders the control: its groups, with its script around them except at design time (there is no Page).
		/// </summary>
		public void Render(HtmlTextWriter output)
		{
			this.o = output;
			// At design time there is no Page to register or post back through, so only the markup
			// is written.
			if (!this.DesignMode)
				this.RenderSpecificJavaScript();
			this.RenderGroups();
			if (!this.DesignMode)
				this.RenderPostJavaScript();
		}

		/// <summary>
		/// Registers the page-wide script of the control; plain HTML has none.
		/// </summary>
		public virtual void RenderGeneralJavaScript(Page page)
		{
		}

		/// <summary>
		/// Writes the script before the groups; plain HTML has none.
		/// </summary>
		public virtual void RenderSpecificJavaScript()
		{
		}

		/// <summary>
		/// Writes the script after the groups; plain HTML has none.
		/// </summary>
		public virtual void RenderPostJavaScript()
		{
		}

		/// <summary>
		/// True for the renderers that write the control's client script; false for plain HTML that posts back.
		/// </summary>
		protected virtual bool UpLevel
		{
			get { return true; }
		}

		/// <summary>
		/// Writes the CSS, the trial notice and a table holding the rows RenderGroup writes for each group.
		/// </summary>
		protected virtual void RenderGroups()
		{
			// At design time no CSS is written, and Look puts the style inline instead.
			if (!this.DesignMode)
			{
				this.writeCSS();
				this.ShowTrial();
			}
			UltraWebListbar bar = this.rp.serverListbar;
			this.iwl("<table id=\"" + this.LBarID + "\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" width=\"" + bar.Width + "\"" + (bar.Enabled ? "" : this.Disabled)
				+ Title(bar.ToolTip) + (HasCssClass(this.rp.Style) ? " class=\"" + this.rp.Style.CssClass + "\"" : "") + " style=\"" + this.writeStyles(this.rp.Style, "") + "\">");
			this.indent();
			foreach (Group group in this.rp.Groups)
				this.RenderGroup("", group);
			this.outdent();
			this.iwl("</table>");
		}

		/// <summary>
		/// Renders one group at the position given.
		/// </summary>
		protected abstract void RenderGroup(string pos, Group group);

		/// <summary>
		/// Writes a row holding the group's template, else its items.
		/// </summary>
		protected virtual void RenderItems(Group group)
		{
			this.iwl("<tr><td" + this.Look(this.ResolveGroupStyleClassName(group), this.ResolveGroupStyle(group)) + ">");
			this.indent();
			// The template is rendered only when both the Template and its instantiated
			// templateGroup exist; otherwise the items are written.
			if (group.Template != null && group.templateGroup != null)
				group.templateGroup.RenderControl(this.o);
			else
				foreach (Item item in group.Items)
					this.RenderItem(group.Index, item);
			this.outdent();
			this.iwl("</td></tr>");
		}

		/// <summary>
		/// Writes one item.
		/// </summary>
		protected void RenderItem(int groupIndex, Item item)
		{
			// Ids and classes the client script relies on:
			//   <LBarID>_<groupIndex>_Item_<n>        the item element; its class is ResolveItemStyleClassName(groupIndex, n, state),
			//                                         state Selected when the item is rp.SelectedItem, else Default
			//   <LBarID>_<groupIndex>_Item_<n>_img    the item's image, when it has one (SelectedImage when selected and set)
			//   <LBarID>_<groupIndex>_Item_<n>_text   the element holding the item's text; when RenderAnchors the text is inside
			//                                         an <a> whose href is the resolved TargetUrl, else "javascript:void(0)"
			// No inline event handlers: the script attaches them. Down-level, the text links to the TargetUrl or posts back
			// "<item id>:ItemSelected".
			Group group = item.ownerItems.ownerGroup;
			string id = this.LBarID + "_" + groupIndex + "_" + item.ID;
			// The item is compared with the selected item by reference.
			StyleType state = item == this.rp.SelectedItem ? StyleType.Selected : StyleType.Default;
			Style style;
			// The item's own index in its collection goes into the class name, which is per item
			// only when MergeStyles is off.
			string className = this.ResolveClassName("Item", group, state, item.ownerItems.index(item), out style);
			this.iw("<div id=\"" + id + "\"" + this.Look(className, style)
				+ (item.Enabled ? "" : this.Disabled) + Title(item.ToolTip) + (group.ItemAlign.Length > 0 ? " align=\"" + group.ItemAlign + "\"" : "") + ">");

			// SelectedImage is used only for the selected item, and only when it is set; otherwise
			// Image is used.
			string image = this.getRelativePath(state == StyleType.Selected && !string.IsNullOrEmpty(item.SelectedImage) ? item.SelectedImage : item.Image);
			if (image.Length > 0)
			{
				this.w(Img(image, this.rp.serverListbar.ImageTextAlignToString(group.ImageTextAlign != ImageTextAlign.NotSet ? group.ImageTextAlign : this.rp.ImageTextAlign), id + "_img"));
				// Large icons put the text on a new line under the image.
				if (group.ResolveItemIconStyle() == ItemIconStyle.Large)
					this.w("<br />");
			}

			string url = string.IsNullOrEmpty(item.TargetUrl) ? null : this.ResolveUrl(item.TargetUrl);
			string postBack = this.PostBack(group, id + ":ItemSelected");
			string href = null;
			// Up-level, an anchor is written only when RenderAnchors is set. Down-level, an anchor
			// is written only for an enabled item whose group and control are enabled. The
			// TargetUrl always wins. For example, a down-level enabled item with no TargetUrl gets
			// javascript:__doPostBack('<UniqueID>','<id>:ItemSelected').
			if (this.UpLevel ? this.rp.RenderAnchors : item.Enabled && postBack != null)
				href = url ?? (this.UpLevel ? "javascript:void(0)" : postBack);
			string text = this.Font(this.FilterText(item.Text, null), style);
			// A target frame is written only with a real URL, never with the postback or void
			// links.
			this.w("<span id=\"" + id + "_text\">" + Link(href, url == null ? null : item.TargetFrame, this.rp.NoWrap ? "<nobr>" + text + "</nobr>" : text) + "</span>");
			this.wl("</div>");
		}

		/// <summary>
		/// Writes the visible trial notice naming the component, once per control.
		/// </summary>
		protected void ShowTrial()
		{
			UltraLicense license = ((IUltraLicensedComponent)this.rp.serverListbar).License;
			if (!license.IsTrial || this.rp.serverListbar.TrialShown)
				return;
			// The flag is kept on the control, so the notice appears once even if the control
			// renders more than once.
			this.rp.serverListbar.TrialShown = true;
			this.iwl("<div style=\"font:bold 8pt Verdana,Arial;color:#CC0000;background-color:#FFFFE0;padding:2px;\">"
				+ HttpUtility.HtmlEncode(license.ComponentName) + " - Trial Version</div>");
		}

		/// <summary>
		/// Writes, once in the output, the CSS rules behind the class names the Resolve*ClassName methods return.
		/// </summary>
		protected void writeCSS()
		{
			// The names already written are recorded so that each class is written once. With
			// MergeStyles on, groups without their own style share the same names.
			Hashtable written = new Hashtable();
			bool explorer = this.rp.ViewType == ViewType.ExplorerBar;
			this.iwl("<style type=\"text/css\">");
			foreach (Group group in this.rp.Groups)
			{
				this.Rule(written, "Group", group, StyleType.Default, -1);
				foreach (StyleType state in explorer ? HeaderStates : States)
					this.Rule(written, explorer ? "Header" : "Button", group, state, -1);
				// A rule is written for every item index, and the names collapse to one per state
				// unless MergeStyles is off.
				for (int n = 0; n < group.Items.Count; n++)
					foreach (StyleType state in States)
						this.Rule(written, "Item", group, state, n);
			}
			this.iwl("</style>");
		}

		private void Rule(Hashtable written, string kind, Group group, StyleType state, int n)
		{
			Style style;
			string name = this.ClassName(kind, group, state, n, out style);
			if (written.Contains(name))
				return;
			// Only the key is used; the stored value is never read.
			written[name] = name;
			this.iwl("." + name + "{" + this.writeStyles(style, "") + "}");
		}

		/// <summary>
		/// Registers the control's client script: JavaScriptFileNameCommon and JavaScriptFileName when set, else the embedded script.
		/// </summary>
		protected void RenderGeneralJavaScriptUpLevel(Page page)
		{
			if (!string.IsNullOrEmpty(this.rp.JavaScriptFileNameCommon))
				page.ClientScript.RegisterClientScriptInclude(typeof(UltraWebListbar), "common", this.ResolveUrl(this.rp.JavaScriptFileNameCommon));
			page.ClientScript.RegisterClientScriptInclude(typeof(UltraWebListbar), "listbar", string.IsNullOrEmpty(this.rp.JavaScriptFileName)
				? this.WebResource(UltraWebListbar.JS_Path + UltraWebListbar.JS_FileNameDef) : this.ResolveUrl(this.rp.JavaScriptFileName));
		}

		#endregion Rendering

		#region Writing helpers

		/// <summary>
		/// The new line of the output.
		/// </summary>
		protected string newLine
		{
			get { return this.o.NewLine; }
		}

		/// <summary>
		/// Indents the lines written next one level more.
		/// </summary>
		protected void indent()
		{
			this.level++;
		}

		/// <summary>
		/// Indents the lines written next one level less.
		/// </summary>
		protected void outdent()
		{
			this.level--;
		}

		/// <summary>
		/// Writes text.
		/// </summary>
		protected void w(string text)
		{
			this.o.Write(text);
		}

		/// <summary>
		/// Ends the line.
		/// </summary>
		protected void wl()
		{
			this.o.WriteLine();
		}

		/// <summary>
		/// Writes text and ends the line.
		/// </summary>
		protected void wl(string text)
		{
			this.o.WriteLine(text);
		}

		/// <summary>
		/// Writes text after the indentation.
		/// </summary>
		protected void iw(string text)
		{
			// The prefix is one tab per level.
			this.o.Write(new string('\t', this.level) + text);
		}

		/// <summary>
		/// Writes a line after the indentation.
		/// </summary>
		protected void iwl(string text)
		{
			this.iw(text);
			this.wl();
		}

		/// <summary>
		/// The attribute that gives an element the look of the class: the style inline at design time, where no CSS is written.
		/// </summary>
		protected virtual string Look(string className, Style style)
		{
			return this.DesignMode ? " style=\"" + this.writeStyles(style, "") + "\"" : " class=\"" + className + "\"";
		}

		/// <summary>
		/// The text (HTML) as written inside an element of the style.
		/// </summary>
		protected virtual string Font(string html, Style style)
		{
			return html;
		}

		/// <summary>
		/// The attribute of a disabled element.
		/// </summary>
		protected virtual string Disabled
		{
			get { return " disabled=\"disabled\""; }
		}

		/// <summary>
		/// The href of a link that posts the argument back, or null when the group or the control is disabled.
		/// </summary>
		protected string PostBack(Group group, string argument)
		{
			// The postback goes to the control's UniqueID, so the control receives the argument.
			// No link is given when either the group or the control is disabled.
			return group.Enabled && this.rp.serverListbar.Enabled ? "javascript:__doPostBack('" + this.rp.serverListbar.UniqueID + "','" + argument + "')" : null;
		}

		/// <summary>
		/// The HTML inside a link to href (opening in target unless it is empty or "default"); the HTML alone when href is null.
		/// </summary>
		protected static string Link(string href, string target, string html)
		{
			if (href == null)
				return html;
			// A target of "default" counts as no target.
			return "<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\"" + (string.IsNullOrEmpty(target) || target == "default" ? "" : " target=\"" + HttpUtility.HtmlAttributeEncode(target) + "\"") + ">" + html + "</a>";
		}

		/// <summary>
		/// An image tag, with the id when not null.
		/// </summary>
		protected static string Img(string src, string align, string id)
		{
			return "<img" + (id == null ? "" : " id=\"" + id + "\"") + " src=\"" + HttpUtility.HtmlAttributeEncode(src) + "\" align=\"" + align + "\" border=\"0\" alt=\"\" />";
		}

		/// <summary>
		/// The title attribute of a tooltip, "" when there is none.
		/// </summary>
		protected static string Title(string toolTip)
		{
			return string.IsNullOrEmpty(toolTip) ? "" : " title=\"" + HttpUtility.HtmlAttributeEncode(toolTip) + "\"";
		}

		/// <summary>
		/// The style as inline CSS, after the CSS given.
		/// </summary>
		protected string writeStyles(Style style, string css)
		{
			// The given CSS comes first, so the style's attributes follow it.
			return css + style.GetStyleAttributes(this.rp.serverListbar).Value;
		}

		/// <summary>
		/// True when the style names a CSS class.
		/// </summary>
		protected static bool HasCssClass(Style style)
		{
			return style != null && !string.IsNullOrEmpty(style.CssClass);
		}

		/// <summary>
		/// The caption HTML-encoded, its access key letter (first occurrence, any case) underlined.
		/// </summary>
		protected string FilterText(string text, string accessKey)
		{
			// The match ignores case and only the first occurrence is underlined. For example,
			// "File" with key "i" gives "F<u>i</u>le". Every piece is encoded on its own.
			int at = string.IsNullOrEmpty(accessKey) ? -1 : text.IndexOf(accessKey, StringComparison.OrdinalIgnoreCase);
			if (at < 0)
				return HttpUtility.HtmlEncode(text);
			return HttpUtility.HtmlEncode(text.Substring(0, at)) + "<u>" + HttpUtility.HtmlEncode(text.Substring(at, 1)) + "</u>" + HttpUtility.HtmlEncode(text.Substring(at + 1));
		}

		/// <summary>
		/// The URL of an image: ImageDirectory before a bare name, "~/" resolved; absolute and rooted URLs as they are.
		/// </summary>
		protected string getRelativePath(string url)
		{
			if (string.IsNullOrEmpty(url))
				return "";
			// A name with no '/' and no ':' is taken as bare. For example, "a.gif" with
			// ImageDirectory "~/img" becomes "~/img/a.gif" before it is resolved.
			if (url.IndexOf('/') < 0 && url.IndexOf(':') < 0)
				url = VirtualPathUtility.AppendTrailingSlash(this.rp.ImageDirectory) + url;
			return this.ResolveUrl(url);
		}

		private string ResolveUrl(string url)
		{
			// Only app-relative "~/" URLs are resolved; all others pass through unchanged.
			return url.StartsWith("~/") ? this.rp.serverListbar.ResolveUrl(url) : url;
		}

		private string WebResource(string name)
		{
			Page page = this.rp.serverListbar.Page;
			// With no Page, as at design time, there is no resource URL and "" is returned.
			return page == null ? "" : page.ClientScript.GetWebResourceUrl(typeof(UltraWebListbar), name);
		}

		#endregion Writing helpers

		#region Control state

		/// <summary>
		/// The id of the control in the markup and the script: its ID (the outer element's), at design time its Site's name.
		/// </summary>
		protected string LBarID
		{
			get
			{
				UltraWebListbar bar = this.rp.serverListbar;
				// The Site name is used only when the ID is empty, which happens at design time.
				return string.IsNullOrEmpty(bar.ID) && bar.Site != null ? bar.Site.Name : bar.ID;
			}
		}

		/// <summary>
		/// True when the control is rendered for a designer.
		/// </summary>
		protected bool DesignMode
		{
			get
			{
				ISite site = this.rp.serverListbar.Site;
				return site != null && site.DesignMode;
			}
		}

		/// <summary>
		/// True when the control renders for Internet Explorer.
		/// </summary>
		protected bool IsIE
		{
			// The comparison is exact and case-sensitive.
			get { return this.rp.Browser == "IE"; }
		}

		#endregion Control state

		#region Resolve

		/// <summary>
		/// The style of the group's items area: the group's GroupStyle over the control's DefaultGroupStyle.
		/// </summary>
		protected Style ResolveGroupStyle(Group group)
		{
			return this.Resolve("Group", group, StyleType.Default);
		}

		/// <summary>
		/// The class name of the group's items area.
		/// </summary>
		protected string ResolveGroupStyleClassName(Group group)
		{
			return this.ResolveClassName("Group", group, StyleType.Default, -1, out _);
		}

		/// <summary>
		/// The style of the group's button in the state: the group's button style over the control's default.
		/// </summary>
		protected Style ResolveGroupButtonStyle(Group group, StyleType state)
		{
			return this.Resolve("Button", group, state);
		}

		/// <summary>
		/// The class name of the group's button in the state.
		/// </summary>
		protected string ResolveGroupButtonStyleClassName(int groupIndex, StyleType state)
		{
			return this.ResolveClassName("Button", this.rp.Groups[groupIndex], state, -1, out _);
		}

		/// <summary>
		/// The class name of the item in the state.
		/// </summary>
		protected string ResolveItemStyleClassName(int groupIndex, int itemIndex, StyleType state)
		{
			return this.ResolveClassName("Item", this.rp.Groups[groupIndex], state, itemIndex, out _);
		}

		/// <summary>
		/// The style of the group's header in its current state.
		/// </summary>
		protected Style ResolveGroupHeaderStyle(Group group)
		{
			return this.Resolve("Header", group, Current(group));
		}

		/// <summary>
		/// The class name of the group's header in its current state.
		/// </summary>
		protected string ResolveHeaderStyleClassName(Group group)
		{
			return this.ResolveHeaderStyleClassName(group, Current(group));
		}

		/// <summary>
		/// The class name of the group's header in the state.
		/// </summary>
		protected string ResolveHeaderStyleClassName(Group group, StyleType state)
		{
			return this.ResolveClassName("Header", group, state, -1, out _);
		}

		/// <summary>
		/// The expansion indicator of the group's header in its current state.
		/// </summary>
		protected string ResolveHeaderExpansionIndicator(Group group)
		{
			return this.HeaderImage(group, Current(group), "ExpansionIndicator");
		}

		/// <summary>
		/// The expansion indicator of the group's header in the state.
		/// </summary>
		protected string ResolveHeaderExpansionIndicator(Group group, StyleType state)
		{
			return this.HeaderImage(group, state, "ExpansionIndicator");
		}

		/// <summary>
		/// The image of the group's header in its current state.
		/// </summary>
		protected string ResolveHeaderImage(Group group)
		{
			return this.HeaderImage(group, Current(group), "Image");
		}

		/// <summary>
		/// The image of the group's header in the state.
		/// </summary>
		protected string ResolveHeaderImage(Group group, StyleType state)
		{
			return this.HeaderImage(group, state, "Image");
		}

		/// <summary>
		/// The left corner image of the group's header in its current state.
		/// </summary>
		protected string ResolveHeaderLeftCornerImage(Group group)
		{
			return this.HeaderImage(group, Current(group), "LeftCornerImage");
		}

		/// <summary>
		/// The left corner image of the group's header in the state.
		/// </summary>
		protected string ResolveHeaderLeftCornerImage(Group group, StyleType state)
		{
			return this.HeaderImage(group, state, "LeftCornerImage");
		}

		/// <summary>
		/// The right corner image of the group's header in its current state.
		/// </summary>
		protected string ResolveHeaderRightCornerImage(Group group)
		{
			return this.HeaderImage(group, Current(group), "RightCornerImage");
		}

		/// <summary>
		/// The right corner image of the group's header in the state.
		/// </summary>
		protected string ResolveHeaderRightCornerImage(Group group, StyleType state)
		{
			return this.HeaderImage(group, state, "RightCornerImage");
		}

		private static StyleType Current(Group group)
		{
			return group.Expanded ? StyleType.Expanded : StyleType.Collapsed;
		}

		// A header image of the state: the group's, else the control's; on hover, else the current state's;
		// an expansion indicator, else the embedded one of the state.
		private string HeaderImage(Group group, StyleType state, string part)
		{
			// The lookup order is the group's appearance first, then the control's default
			// appearance.
			string url = group.HasHeaderAppearance() ? group.HeaderAppearance.GetImage(state, part) : null;
			if (string.IsNullOrEmpty(url))
				url = this.rp.DefaultGroupHeaderAppearance.GetImage(state, part);
			if (!string.IsNullOrEmpty(url))
				return this.getRelativePath(url);
			// A hover image falls back to the current state. The recursion stops because Current
			// never returns Hover.
			if (state == StyleType.Hover)
				return this.HeaderImage(group, Current(group), part);
			// Only the expansion indicator has an embedded fallback; the other parts end up as "".
			return part == "ExpansionIndicator" ? this.WebResource(state == StyleType.Expanded ? UltraWebListbar.IMG_Expanded : UltraWebListbar.IMG_Collapsed) : "";
		}

		// The style of a kind ("Group", "Button", "Header", "Item") that the group, or the control when the group is null, sets for the state.
		private Style Own(string kind, Group group, StyleType state)
		{
			switch (kind)
			{
				case "Header":
					// A group without its own header appearance sets no header style.
					HeaderAppearance appearance = group == null ? this.rp.DefaultGroupHeaderAppearance : group.HasHeaderAppearance() ? group.HeaderAppearance : null;
					return appearance == null ? null : appearance.GetStyle(state);
				case "Button":
					return (group == null ? new Style[] { this.rp.DefaultGroupButtonStyle, this.rp.DefaultGroupButtonHoverStyle, this.rp.DefaultGroupButtonSelectedStyle }
						: new Style[] { group.ButtonStyle, group.ButtonHoverStyle, group.ButtonSelectedStyle })[(int)state];
				case "Item":
					return (group == null ? new Style[] { this.rp.DefaultItemStyle, this.rp.DefaultItemHoverStyle, this.rp.DefaultItemSelectedStyle }
						: new Style[] { group.DefaultItemStyle, group.DefaultItemHoverStyle, group.DefaultItemSelectedStyle })[(int)state];
				default:
					// This branch covers the "Group" kind.
					return group == null ? this.rp.DefaultGroupStyle : group.GroupStyle;
			}
		}

		private Style Resolve(string kind, Group group, StyleType state)
		{
			return this.Resolve(kind, group, state, out _);
		}

		// The group's style of the kind merged over the control's, for the state; a state other than the base one
		// (Default; for headers the group's current state) merged over the base state. own: the group sets any of them.
		private Style Resolve(string kind, Group group, StyleType state, out bool own)
		{
			Style style = new Style();
			own = false;
			// The base layer is Default for every kind except headers. A header's hover lies over
			// the group's current state, and other header states stand alone. For example,
			// hovering over an expanded header merges the Expanded layer and then the Hover layer.
			StyleType under = kind != "Header" ? StyleType.Default : state == StyleType.Hover ? Current(group) : state;
			foreach (StyleType layer in under == state ? new StyleType[] { state } : new StyleType[] { under, state })
			{
				// The control's layer is copied first, so the group's layer, copied after it, wins
				// where both set a value.
				style.CopyFrom(this.Own(kind, null, layer));
				Style mine = group == null ? null : this.Own(kind, group, layer);
				// A group style counts as its own if it has any values or names a CSS class.
				own |= mine != null && (!mine.IsEmpty() || HasCssClass(mine));
				style.CopyFrom(mine);
			}
			return style;
		}

		// The class name of a kind and state, prefixed with LBarID: per group when the group sets its own style
		// or MergeStyles is off, and then per item too; else a header's hover names the state it lies over.
		// The resolved style comes out.
		private string ClassName(string kind, Group group, StyleType state, int itemIndex, out Style style)
		{
			bool own;
			style = this.Resolve(kind, group, state, out own);
			// For example, with LBarID "LB", an item with its own style in group 2 and MergeStyles
			// off, the selected item at index 3 is "LB_ItemSelected_2_3". A merged header hover
			// over an expanded group is "LB_HeaderHoverExpanded", because the resolved hover style
			// depends on the state beneath it.
			return this.LBarID + "_" + kind + state + (group != null && (own || !this.rp.MergeStyles) ? "_" + group.Index
				: kind == "Header" && state == StyleType.Hover ? Current(group).ToString() : "")
				+ (this.rp.MergeStyles || itemIndex < 0 ? "" : "_" + itemIndex);
		}

		// The class name, followed by the CssClass the resolved style names.
		private string ResolveClassName(string kind, Group group, StyleType state, int itemIndex, out Style style)
		{
			string name = this.ClassName(kind, group, state, itemIndex, out style);
			// The style's CssClass follows the generated name, so both classes apply to the
			// element.
			return HasCssClass(style) ? name + " " + style.CssClass : name;
		}

		#endregion Resolve
	}
}
