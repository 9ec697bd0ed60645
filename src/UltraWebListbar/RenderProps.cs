using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The state behind the properties of an UltraWebListbar, shared with its renderers and kept in its view state.
	/// </summary>
	public class RenderProps : IStateManager
	{
		internal UltraWebListbar serverListbar;
		internal Groups groups;
		internal AutoPostBack autoPostBack;

		/// <summary>The unique id the control renders under.</summary>
		internal string Name;
		/// <summary>The browser the control renders for ("IE", "Netscape", ...).</summary>
		internal string Browser;
		/// <summary>The major version of that browser.</summary>
		internal int BrowserVersion;
		/// <summary>The style of the control itself.</summary>
		internal Style Style;
		/// <summary>The selected item, or null.</summary>
		internal Item SelectedItem;

		private StateBag viewState = new StateBag(false);
		private ClientSideEvents clientSideEvents = new ClientSideEvents();
		private HeaderAppearance defaultGroupHeaderAppearance = new HeaderAppearance();
		private Style[] styles = new Style[7];
		private bool isTrackingViewState;

		/// <summary>
		/// Constructor
		/// </summary>
		public RenderProps(UltraWebListbar listbar)
		{
			this.serverListbar = listbar;
			this.groups = new Groups(listbar);
			this.autoPostBack = new AutoPostBack(this.viewState);
			for (int i = 0; i < this.styles.Length; i++)
				this.styles[i] = new Style();
		}

		#region Properties

		internal UltraWebListbar UltraWebListbar
		{
			get { return this.serverListbar; }
			set { this.serverListbar = value; }
		}

		internal Groups Groups { get { return this.groups; } }
		internal AutoPostBack AutoPostBack { get { return this.autoPostBack; } }
		internal ClientSideEvents ClientSideEvents { get { return this.clientSideEvents; } }

		internal int SelectedGroup { get { return Get(0); } set { Set(value); } }
		internal ViewType ViewType { get { return Get(ViewType.Listbar); } set { Set(value); } }
		internal BrowserTarget BrowserTarget { get { return Get(BrowserTarget.Auto); } set { Set(value); } }
		internal Unit BarWidth { get { return Get(Unit.Empty); } set { Set(value); } }
		internal AllowGroupMoving AllowGroupMoving { get { return Get(AllowGroupMoving.None); } set { Set(value); } }
		internal ExpandEffect GroupExpandEffect { get { return Get(ExpandEffect.Slide); } set { Set(value); } }
		internal Unit GroupSpacing { get { return Get(Unit.Empty); } set { Set(value); } }
		internal HeaderClickAction HeaderClickAction { get { return Get(HeaderClickAction.ExpandOnDoubleClick); } set { Set(value); } }
		internal string ImageDirectory { get { return Get("/ig_common/images/"); } set { Set(value); } }
		internal ImageTextAlign ImageTextAlign { get { return Get(ImageTextAlign.Middle); } set { Set(value); } }
		internal ItemIconStyle ItemIconStyle { get { return Get(ItemIconStyle.Large); } set { Set(value); } }
		internal ItemSelectionStyle ItemSelectionStyle { get { return Get(ItemSelectionStyle.FullRowSelection); } set { Set(value); } }
		internal string JavaScriptFileName { get { return Get(""); } set { Set(value); } }
		internal string JavaScriptFileNameCommon { get { return Get((string)null); } set { Set(value); } }
		internal KeepInView KeepInView { get { return Get(KeepInView.No); } set { Set(value); } }
		internal bool MergeStyles { get { return Get(false); } set { Set(value); } }
		internal bool NoWrap { get { return Get(false); } set { Set(value); } }
		internal bool RenderAnchors { get { return Get(false); } set { Set(value); } }

		internal HeaderAppearance DefaultGroupHeaderAppearance
		{
			get { return this.defaultGroupHeaderAppearance; }
			set { this.defaultGroupHeaderAppearance = value; }
		}

		internal Style DefaultGroupStyle { get { return this.styles[0]; } set { this.styles[0] = value; } }
		internal Style DefaultGroupButtonStyle { get { return this.styles[1]; } set { this.styles[1] = value; } }
		internal Style DefaultGroupButtonHoverStyle { get { return this.styles[2]; } set { this.styles[2] = value; } }
		internal Style DefaultGroupButtonSelectedStyle { get { return this.styles[3]; } set { this.styles[3] = value; } }
		internal Style DefaultItemStyle { get { return this.styles[4]; } set { this.styles[4] = value; } }
		internal Style DefaultItemHoverStyle { get { return this.styles[5]; } set { this.styles[5] = value; } }
		internal Style DefaultItemSelectedStyle { get { return this.styles[6]; } set { this.styles[6] = value; } }

		/// <summary>
		/// Reads a property kept in the view state under its own name, or its default.
		/// </summary>
		private T Get<T>(T defaultValue, [CallerMemberName] string key = null)
		{
			object value = this.viewState[key];
			return value == null ? defaultValue : (T)value;
		}

		private void Set(object value, [CallerMemberName] string key = null)
		{
			this.viewState[key] = value;
		}

		#endregion Properties

		#region Default styles

		/// <summary>
		/// Fills the default styles with the plain look of a list bar: gray group area, raised group buttons.
		/// </summary>
		internal void SetDefaultListbarStyles()
		{
			this.viewState["ExplorerBarStyles"] = false;
			Look(this.DefaultGroupStyle, "#808080", "White", BorderStyle.None);
			this.DefaultGroupStyle.Height = Unit.Percentage(100);
			Look(this.DefaultGroupButtonStyle, "#D4D0C8", "Black", BorderStyle.Outset);
			Look(this.DefaultGroupButtonHoverStyle, "#E8E4DC", "Black", BorderStyle.Outset);
			Look(this.DefaultGroupButtonSelectedStyle, "#D4D0C8", "Black", BorderStyle.Inset);
			Look(this.DefaultItemStyle, "#808080", "White", BorderStyle.None);
			Look(this.DefaultItemHoverStyle, "#808080", "White", BorderStyle.Outset);
			Look(this.DefaultItemSelectedStyle, "#808080", "White", BorderStyle.Inset);
		}

		/// <summary>
		/// Fills the default styles with the plain look of an explorer bar: white headers over light blue groups.
		/// </summary>
		internal void SetDefaultExplorerBarStyles()
		{
			this.viewState["ExplorerBarStyles"] = true;
			Look(this.DefaultGroupStyle, "#D6DFF7", "#215DC6", BorderStyle.None);
			Look(this.DefaultGroupHeaderAppearance.ExpandedStyle, "White", "#215DC6", BorderStyle.None);
			Look(this.DefaultGroupHeaderAppearance.CollapsedStyle, "White", "#215DC6", BorderStyle.None);
			Look(this.DefaultGroupHeaderAppearance.HoverStyle, "White", "#428EFF", BorderStyle.None);
			Look(this.DefaultItemStyle, "#D6DFF7", "#215DC6", BorderStyle.None);
			Look(this.DefaultItemHoverStyle, "#D6DFF7", "#428EFF", BorderStyle.None);
			Look(this.DefaultItemSelectedStyle, "#C6D3F7", "#215DC6", BorderStyle.None);
		}

		private static void Look(Style style, string backColor, string foreColor, BorderStyle border)
		{
			style.Reset();
			style.BackColor = ColorTranslator.FromHtml(backColor);
			style.ForeColor = ColorTranslator.FromHtml(foreColor);
			style.BorderStyle = border;
			if (border != BorderStyle.None)
				style.BorderWidth = Unit.Pixel(1);
		}

		#endregion Default styles

		#region IStateManager

		/// <summary>
		/// The parts saved in the view state, in their order.
		/// </summary>
		private IStateManager[] Parts()
		{
			IStateManager[] parts = new IStateManager[5 + this.styles.Length];
			parts[0] = this.viewState;
			parts[1] = this.groups;
			parts[2] = this.clientSideEvents;
			parts[3] = this.defaultGroupHeaderAppearance;
			parts[4] = this.Style;
			this.styles.CopyTo(parts, 5);
			return parts;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			foreach (IStateManager part in this.Parts())
				part.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			IStateManager[] parts = this.Parts();
			object[] state = new object[parts.Length + 1];
			bool empty = this.SelectedItem == null;
			for (int i = 0; i < parts.Length; i++)
				empty &= (state[i] = parts[i].SaveViewState()) == null;

			// the selected item is kept by its address: group index, item index
			if (this.SelectedItem != null)
				state[parts.Length] = new Pair(this.SelectedItem.ownerItems.ownerGroup.Index, this.SelectedItem.ownerItems.index(this.SelectedItem));

			return empty ? null : state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = (object[])savedState;
			IStateManager[] parts = this.Parts();
			for (int i = 0; i < parts.Length; i++)
			{
				if (state[i] != null)
					parts[i].LoadViewState(state[i]);
				// the constructor gives the list bar look: the explorer bar look set on an earlier request is
				// applied again, under the style values the view state holds
				if (i == 0 && Get(false, "ExplorerBarStyles"))
					this.SetDefaultExplorerBarStyles();
			}

			Pair selected = state[parts.Length] as Pair;
			if (selected != null)
				this.SelectedItem = this.groups[(int)selected.First].Items[(int)selected.Second];
		}

		#endregion IStateManager
	}
}
