using System;
using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The base of Groups and Items: a list whose members join it and, once view state is tracked,
	/// are saved whole, so that members added in code are rebuilt on postback.
	/// </summary>
	public abstract class ListbarCollection : IList, IStateManager
	{
		internal ArrayList list = new ArrayList();
		private bool isTrackingViewState;

		/// <summary>Makes a member belong to this collection.</summary>
		internal abstract void Join(object member);

		/// <summary>Marks every value of a member dirty.</summary>
		internal abstract void SetDirty(object member);

		/// <summary>A new member for view state to load into.</summary>
		internal abstract object CreateMember();

		/// <summary>
		/// The number of members.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Removes every member.
		/// </summary>
		public void Clear()
		{
			this.list.Clear();
		}

		/// <summary>
		/// Enumerates the members.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#region IList

		object IList.this[int index]
		{
			get { return this.list[index]; }
			// Setting an index removes the old member and inserts the new one through Insert, so
			// the new member joins this collection and is tracked like any other added member.
			set { ((IList)this).RemoveAt(index); ((IList)this).Insert(index, value); }
		}

		int IList.Add(object value)
		{
			((IList)this).Insert(this.list.Count, value);
			// Insert always puts the member at the end, so its index is the new count less one.
			return this.list.Count - 1;
		}

		void IList.Insert(int index, object value)
		{
			this.list.Insert(index, value);
			// The member joins only after it is in the list, so Join already sees it as a member.
			this.Join(value);
			// A member added after tracking starts is tracked and marked wholly dirty, so all of
			// its values are saved and it can be rebuilt on postback.
			if (this.isTrackingViewState)
			{
				((IStateManager)value).TrackViewState();
				this.SetDirty(value);
			}
		}

		bool IList.Contains(object value) { return this.list.Contains(value); }
		int IList.IndexOf(object value) { return this.list.IndexOf(value); }
		void IList.Remove(object value) { this.list.Remove(value); }
		void IList.RemoveAt(int index) { this.list.RemoveAt(index); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }

		#endregion IList

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			// Members must implement IStateManager, or this cast throws.
			foreach (IStateManager member in this.list)
				member.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			// An empty collection saves null, and LoadViewState then loads nothing and leaves the
			// list as it is.
			if (this.list.Count == 0)
				return null;

			object[] state = new object[this.list.Count];
			for (int i = 0; i < state.Length; i++)
				state[i] = ((IStateManager)this.list[i]).SaveViewState();
			return state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = (object[])savedState;
			for (int i = 0; state != null && i < state.Length; i++)
			{
				// Missing members are created through Add so that they join this collection.
				// Members beyond the saved count are kept as they are.
				if (i >= this.list.Count)
					((IList)this).Add(this.CreateMember());
				((IStateManager)this.list[i]).LoadViewState(state[i]);
			}
		}

		#endregion IStateManager
	}

	/// <summary>
	/// The groups of an UltraWebListbar.
	/// </summary>
	public class Groups : ListbarCollection
	{
		private UltraWebListbar control;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">The listbar that owns the groups.</param>
		public Groups(UltraWebListbar control)
		{
			this.control = control;
		}

		/// <summary>
		/// The listbar that owns the groups.
		/// </summary>
		public UltraWebListbar Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The group at an index, or null when the index is out of range.
		/// </summary>
		public Group this[int index]
		{
			// Out-of-range indexes, negative ones included, give null instead of throwing.
			get { return index >= 0 && index < this.list.Count ? (Group)this.list[index] : null; }
		}

		/// <summary>
		/// Adds a group at the end.
		/// </summary>
		public Group Add(Group group)
		{
			((IList)this).Add(group);
			return group;
		}

		/// <summary>
		/// The index of a group, or -1 when it is not in the collection.
		/// </summary>
		public int IndexOf(Group group)
		{
			return this.list.IndexOf(group);
		}

		/// <summary>
		/// The index of a group, or -1 when it is not in the collection.
		/// </summary>
		public int index(Group group)
		{
			return this.IndexOf(group);
		}

		/// <summary>
		/// Joins the groups, their items and the listbar again (after view state loads).
		/// </summary>
		internal void setReferences(UltraWebListbar control)
		{
			this.control = control;
			foreach (Group group in this.list)
			{
				// The owner is set again for every group before its own references are rebuilt.
				group.ownerGroups = this;
				group.setReferences();
			}
		}

		internal override void Join(object member)
		{
			((Group)member).ownerGroups = this;
		}

		internal override void SetDirty(object member)
		{
			((Group)member).SetDirty();
		}

		internal override object CreateMember()
		{
			return new Group();
		}
	}
}
