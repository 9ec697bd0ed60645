using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Renders the list bar as plain HTML with no script: the group buttons, the selected group's items under
	/// its button; a click on a group or an item posts back.
	/// </summary>
	public class RenderDownLevelListbarIE : LbarRendererBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RenderDownLevelListbarIE(RenderProps props) : base(props)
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
		/// Writes the group's button, followed by its items when it is the selected group.
		/// </summary>
		protected override void RenderGroup(string pos, Group group)
		{
			string id = this.LBarID + "_" + group.ID;
			// Only the group whose Index equals the server list bar's SelectedGroup gets the
			// Selected style and shows its items. Every other group gets the Default style and
			// shows only its button.
			StyleType state = group.Index == this.rp.serverListbar.SelectedGroup ? StyleType.Selected : StyleType.Default;
			Style style = this.ResolveGroupButtonStyle(group, state);
			this.iwl("<tr><td id=\"" + id + "\" align=\"" + group.TextAlign + "\"" + this.Look(this.ResolveGroupButtonStyleClassName(group.Index, state), style)
				+ (group.Enabled ? "" : this.Disabled) + Title(group.ToolTip) + ">"
				+ Link(this.PostBack(group, id + ":GroupSelected"), null, this.Font(this.FilterText(group.Text, group.AccessKey), style)) + "</td></tr>");
			if (state == StyleType.Selected)
				this.RenderItems(group);
		}
	}
}
