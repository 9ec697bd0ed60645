using System;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Whether the control renders as a list bar or an explorer bar.
	/// </summary>
	public enum ViewType
	{
		/// <summary>Outlook-style list bar: group buttons above and below the selected group's items.</summary>
		Listbar = 0,
		/// <summary>Explorer bar: each group is a header over its items.</summary>
		ExplorerBar = 1
	}

	/// <summary>
	/// The browser level the control renders for.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>Decided from the requesting browser.</summary>
		Auto,
		/// <summary>Markup with the control's client script.</summary>
		UpLevel,
		/// <summary>Plain HTML that posts back.</summary>
		DownLevel
	}

	/// <summary>
	/// How the text of an item is aligned with its image.
	/// </summary>
	public enum ImageTextAlign
	{
		/// <summary>Not set: the control's value applies.</summary>
		NotSet,
		/// <summary>Middle</summary>
		Middle,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>Top</summary>
		Top,
		/// <summary>AbsMiddle</summary>
		AbsMiddle,
		/// <summary>AbsBottom</summary>
		AbsBottom
	}

	/// <summary>
	/// How items show their selection.
	/// </summary>
	public enum ItemSelectionStyle
	{
		/// <summary>Not set: the control's value applies.</summary>
		NotSet,
		/// <summary>The whole row of the item shows the selection.</summary>
		FullRowSelection
	}

	/// <summary>
	/// The icon size of items.
	/// </summary>
	public enum ItemIconStyle
	{
		/// <summary>Not set: the control's value applies.</summary>
		NotSet = 0,
		/// <summary>Large icons, the image above the text.</summary>
		Large
	}

	/// <summary>
	/// The effect used when a group expands.
	/// </summary>
	public enum ExpandEffect
	{
		/// <summary>The group's items slide open.</summary>
		Slide = 0
	}

	/// <summary>
	/// The action taken when a group header is clicked.
	/// </summary>
	public enum HeaderClickAction
	{
		/// <summary>A double click on the header expands or collapses the group.</summary>
		ExpandOnDoubleClick = 0
	}

	/// <summary>
	/// Whether the user may move groups.
	/// </summary>
	public enum AllowGroupMoving
	{
		/// <summary>Groups may be dragged to a new place on the client.</summary>
		OnClient = 0,
		/// <summary>Groups may not be moved.</summary>
		None = 1
	}

	/// <summary>
	/// The keep in view options of the control.
	/// </summary>
	public enum KeepInView
	{
		/// <summary>No</summary>
		No = 0
	}

	/// <summary>
	/// The state of an element that a style is resolved for.
	/// </summary>
	public enum StyleType
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Hover</summary>
		Hover,
		/// <summary>Selected</summary>
		Selected,
		/// <summary>Expanded header</summary>
		Expanded,
		/// <summary>Collapsed header</summary>
		Collapsed
	}

	/// <summary>
	/// Tracks a change posted by the client.
	/// </summary>
	internal enum PostChange
	{
		None,
		On,
		Off,
		ExpandedState = On,
		CollapsedState = Off
	}
}
