using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// An entry of a group: text with an optional image, that can be selected and navigate to a URL.
	/// </summary>
	public class Item : IStateManager
	{
		internal Items ownerItems;
		private StateBag viewState = new StateBag(false);

		/// <summary>
		/// The id of the item within its group, "Item_" and its index; the client id adds the listbar and group.
		/// </summary>
		[Browsable(false)]
		public string ID
		{
			get { return "Item_" + this.ownerItems.index(this); }
		}

		/// <summary>
		/// The text of the item.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), DefaultValue(""), NotifyParentProperty(true)]
		public string Text { get { return Get("Text"); } set { this.viewState["Text"] = value; } }

		/// <summary>
		/// An identifying string for the item.
		/// </summary>
		[LocalizedCategory("LC_Data"), DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get("Key"); } set { this.viewState["Key"] = value; } }

		/// <summary>
		/// The URL opened when the item is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), DefaultValue(""), NotifyParentProperty(true), UrlProperty()]
		public string TargetUrl { get { return Get("TargetUrl"); } set { this.viewState["TargetUrl"] = value; } }

		/// <summary>
		/// The frame the TargetUrl opens in.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), DefaultValue(""), NotifyParentProperty(true)]
		public string TargetFrame { get { return Get("TargetFrame"); } set { this.viewState["TargetFrame"] = value; } }

		/// <summary>
		/// The image shown beside the text.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), DefaultValue(""), NotifyParentProperty(true)]
		public string Image { get { return Get("Image"); } set { this.viewState["Image"] = value; } }

		/// <summary>
		/// The image shown while the item is selected.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), DefaultValue(""), NotifyParentProperty(true)]
		public string SelectedImage { get { return Get("SelectedImage"); } set { this.viewState["SelectedImage"] = value; } }

		/// <summary>
		/// The tooltip of the item.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), DefaultValue(""), NotifyParentProperty(true)]
		public string ToolTip { get { return Get("ToolTip"); } set { this.viewState["ToolTip"] = value; } }

		/// <summary>
		/// Whether the item responds to the user.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), DefaultValue(true), NotifyParentProperty(true)]
		public bool Enabled
		{
			get
			{
				object enabled = this.viewState["Enabled"];
				return enabled == null || (bool)enabled;
			}
			set { this.viewState["Enabled"] = value; }
		}

		/// <summary>
		/// The listbar that owns the item.
		/// </summary>
		[Browsable(false)]
		public UltraWebListbar Control
		{
			get { return this.ownerItems.ownerGroup.Control; }
		}

		private string Get(string key)
		{
			object value = this.viewState[key];
			return value == null ? "" : (string)value;
		}

		/// <summary>
		/// Returns a string indicating the value of this object. For internal use only.
		/// </summary>
		public override string ToString()
		{
			return "Item - \"" + this.Text + "\"";
		}

		/// <summary>
		/// Marks every value set dirty so that view state saves it.
		/// </summary>
		internal void SetDirty()
		{
			foreach (string key in this.viewState.Keys)
				this.viewState.SetItemDirty(key, true);
		}

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)this.viewState).IsTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)this.viewState).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)this.viewState).SaveViewState();
		}

		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.viewState).LoadViewState(savedState);
		}

		#endregion IStateManager
	}
}
