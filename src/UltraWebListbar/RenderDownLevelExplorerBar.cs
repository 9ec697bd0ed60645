using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Renders the explorer bar as plain HTML with no script: each group's header (image, text, expansion
	/// indicator) over its items when expanded; a click on a header or an item posts back.
	/// </summary>
	public class RenderDownLevelExplorerBar : LbarRendererBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RenderDownLevelExplorerBar(RenderProps props) : base(props)
		{
		}

		/// <summary>
		/// False: plain HTML.
		/// </summary>
		protected override bool UpLevel
		{
			get { return false; }
		}

		/// <summary>
		/// Writes the group's header, whose text and indicator collapse or expand it, then its items when it is expanded.
		/// </summary>
		protected override void RenderGroup(string pos, Group group)
		{
			string id = this.LBarID + "_" + group.ID;
			// The postback names the opposite of the current state: an expanded group posts
			// "<id>:GroupCollapsed" and a collapsed one posts "<id>:GroupExpanded". With LBarID
			// "L" and group ID "3", the id is "L_3".
			string href = this.PostBack(group, id + (group.Expanded ? ":GroupCollapsed" : ":GroupExpanded"));
			string indicator = this.ResolveHeaderExpansionIndicator(group);
			string image = this.ResolveHeaderImage(group);
			Style style = this.ResolveGroupHeaderStyle(group);
			this.iwl("<tr><td id=\"" + id + "\"" + this.Look(this.ResolveHeaderStyleClassName(group), style) + (group.Enabled ? "" : this.Disabled) + Title(group.ToolTip) + ">");
			this.indent();
			if (indicator.Length > 0)
				this.iwl(Link(href, null, Img(indicator, "right", null)));
			if (image.Length > 0)
				this.iwl(Img(image, "absmiddle", null));
			this.iwl(Link(href, null, this.Font(this.FilterText(group.Text, group.AccessKey), style)));
			this.outdent();
			this.iwl("</td></tr>");
			// Items are written only for an expanded group, so a collapsed group sends its header
			// alone.
			if (group.Expanded)
				this.RenderItems(group);
			// The spacer row is written only when GroupSpacing is set, so with no spacing the
			// groups sit directly on top of each other.
			if (!this.rp.GroupSpacing.IsEmpty)
				this.iwl("<tr><td height=\"" + this.rp.GroupSpacing + "\"></td></tr>");
		}
	}
}
