using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The items of a group.
	/// </summary>
	public class Items : ListbarCollection
	{
		internal Group ownerGroup;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="group">The group that owns the items.</param>
		public Items(Group group)
		{
			this.ownerGroup = group;
		}

		/// <summary>
		/// The item at an index.
		/// </summary>
		public Item this[int index]
		{
			get { return (Item)this.list[index]; }
		}

		/// <summary>
		/// Adds an item at the end.
		/// </summary>
		public Item Add(Item item)
		{
			((IList)this).Add(item);
			return item;
		}

		/// <summary>
		/// The index of an item, or -1 when it is not in the collection.
		/// </summary>
		public int index(Item item)
		{
			return this.list.IndexOf(item);
		}

		/// <summary>
		/// Joins the items to the collection again (after view state loads).
		/// </summary>
		internal void setReferences()
		{
			foreach (Item item in this.list)
				item.ownerItems = this;
		}

		internal override void Join(object member)
		{
			((Item)member).ownerItems = this;
		}

		internal override void SetDirty(object member)
		{
			((Item)member).SetDirty();
		}

		internal override object CreateMember()
		{
			return new Item();
		}
	}
}
