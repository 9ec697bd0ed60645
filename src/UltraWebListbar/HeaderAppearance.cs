using System;
using System.ComponentModel;
using System.Web.UI;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// What an explorer bar group header shows in each of its states (expanded, collapsed, hover):
	/// a style, the expansion indicator, the header image and the left and right corner images.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HeaderAppearance : IStateManager
	{
		private StateBag viewState = new StateBag(false);
		private Style[] styles = { new Style(), new Style(), new Style() };
		private bool isTrackingViewState;

		#region Styles

		/// <summary>The style of the header while the group is expanded.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Style ExpandedStyle { get { return this.styles[0]; } }

		/// <summary>The style of the header while the group is collapsed.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Style CollapsedStyle { get { return this.styles[1]; } }

		/// <summary>The style of the header while the mouse is over it.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Style HoverStyle { get { return this.styles[2]; } }

		#endregion Styles

		#region Images

		/// <summary>The expansion indicator shown while the group is expanded.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ExpandedExpansionIndicator { get { return Get("Expanded", "ExpansionIndicator"); } set { Set("Expanded", "ExpansionIndicator", value); } }

		/// <summary>The expansion indicator shown while the group is collapsed.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CollapsedExpansionIndicator { get { return Get("Collapsed", "ExpansionIndicator"); } set { Set("Collapsed", "ExpansionIndicator", value); } }

		/// <summary>The expansion indicator shown while the mouse is over the header.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string HoverExpansionIndicator { get { return Get("Hover", "ExpansionIndicator"); } set { Set("Hover", "ExpansionIndicator", value); } }

		/// <summary>The header image shown while the group is expanded.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ExpandedImage { get { return Get("Expanded", "Image"); } set { Set("Expanded", "Image", value); } }

		/// <summary>The header image shown while the group is collapsed.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CollapsedImage { get { return Get("Collapsed", "Image"); } set { Set("Collapsed", "Image", value); } }

		/// <summary>The header image shown while the mouse is over the header.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string HoverImage { get { return Get("Hover", "Image"); } set { Set("Hover", "Image", value); } }

		/// <summary>The left corner image shown while the group is expanded.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ExpandedLeftCornerImage { get { return Get("Expanded", "LeftCornerImage"); } set { Set("Expanded", "LeftCornerImage", value); } }

		/// <summary>The left corner image shown while the group is collapsed.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CollapsedLeftCornerImage { get { return Get("Collapsed", "LeftCornerImage"); } set { Set("Collapsed", "LeftCornerImage", value); } }

		/// <summary>The left corner image shown while the mouse is over the header.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string HoverLeftCornerImage { get { return Get("Hover", "LeftCornerImage"); } set { Set("Hover", "LeftCornerImage", value); } }

		/// <summary>The right corner image shown while the group is expanded.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ExpandedRightCornerImage { get { return Get("Expanded", "RightCornerImage"); } set { Set("Expanded", "RightCornerImage", value); } }

		/// <summary>The right corner image shown while the group is collapsed.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CollapsedRightCornerImage { get { return Get("Collapsed", "RightCornerImage"); } set { Set("Collapsed", "RightCornerImage", value); } }

		/// <summary>The right corner image shown while the mouse is over the header.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string HoverRightCornerImage { get { return Get("Hover", "RightCornerImage"); } set { Set("Hover", "RightCornerImage", value); } }

		private string Get(string state, string part)
		{
			object value = this.viewState[state + part];
			return value == null ? "" : (string)value;
		}

		private void Set(string state, string part, string value)
		{
			this.viewState[state + part] = value;
		}

		#endregion Images

		/// <summary>
		/// The style of a header state: Collapsed, Hover, otherwise Expanded.
		/// </summary>
		internal Style GetStyle(StyleType state)
		{
			return this.styles[state == StyleType.Collapsed ? 1 : state == StyleType.Hover ? 2 : 0];
		}

		/// <summary>
		/// An image of a header state; part is "ExpansionIndicator", "Image", "LeftCornerImage" or "RightCornerImage".
		/// </summary>
		internal string GetImage(StyleType state, string part)
		{
			return Get(state == StyleType.Collapsed || state == StyleType.Hover ? state.ToString() : "Expanded", part);
		}

		/// <summary>
		/// True when no image and no style is set.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get { return this.viewState.Count == 0 && this.styles[0].IsEmpty() && this.styles[1].IsEmpty() && this.styles[2].IsEmpty(); }
		}

		/// <summary>
		/// Marks every value set dirty so that view state saves it.
		/// </summary>
		internal void SetDirty()
		{
			foreach (string key in this.viewState.Keys)
				this.viewState.SetItemDirty(key, true);
			foreach (Style style in this.styles)
				style.SetDirty();
		}

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			((IStateManager)this.viewState).TrackViewState();
			foreach (IStateManager style in this.styles)
				style.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] state = { ((IStateManager)this.viewState).SaveViewState(), null, null, null };
			for (int i = 0; i < 3; i++)
				state[i + 1] = ((IStateManager)this.styles[i]).SaveViewState();
			return Array.TrueForAll(state, s => s == null) ? null : state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = (object[])savedState;
			if (state == null)
				return;
			((IStateManager)this.viewState).LoadViewState(state[0]);
			for (int i = 0; i < 3; i++)
				((IStateManager)this.styles[i]).LoadViewState(state[i + 1]);
		}

		#endregion IStateManager
	}
}
