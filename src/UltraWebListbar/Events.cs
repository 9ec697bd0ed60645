using System;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>Handles the GroupExpanded event.</summary>
	public delegate void GroupExpandedEventHandler(object sender, WebListbarGroupEvent e);

	/// <summary>Handles the GroupCollapsed event.</summary>
	public delegate void GroupCollapsedEventHandler(object sender, WebListbarGroupEvent e);

	/// <summary>Handles the GroupClicked event.</summary>
	public delegate void GroupClickedEventHandler(object sender, WebListbarGroupEvent e);

	/// <summary>Handles the ItemClicked event.</summary>
	public delegate void ItemClickedEventHandler(object sender, WebListbarItemEvent e);

	/// <summary>
	/// The arguments of an event raised for a group.
	/// </summary>
	public class WebListbarGroupEvent : EventArgs
	{
		/// <summary>The group the event was raised for.</summary>
		public Group Group;

		/// <summary>Constructor</summary>
		public WebListbarGroupEvent(Group group)
		{
			this.Group = group;
		}
	}

	/// <summary>
	/// The arguments of an event raised for an item.
	/// </summary>
	public class WebListbarItemEvent : EventArgs
	{
		/// <summary>The item the event was raised for.</summary>
		public Item Item;

		/// <summary>Constructor</summary>
		public WebListbarItemEvent(Item item)
		{
			this.Item = item;
		}
	}

	/// <summary>
	/// Marks a property that the property grid hides at design time for a view type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class HideFromTypeAttribute : Attribute
	{
		internal ViewType hiddenFrom;

		/// <summary>Constructor</summary>
		public HideFromTypeAttribute(ViewType hiddenFrom)
		{
			this.hiddenFrom = hiddenFrom;
		}
	}
}
