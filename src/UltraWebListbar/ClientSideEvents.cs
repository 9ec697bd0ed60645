using System;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Wrapper class to hold client side event handlers for an ultraWebListbar
	/// </summary>
	public class ClientSideEvents : IStateManager
	{
		/// <summary>
		/// Kept separately because the bag is created lazily. The ViewState getter replays
		/// TrackViewState on a bag created after tracking began.
		/// </summary>
		private bool isTrackingViewState;

		/// <summary>
		/// Constructor
		/// </summary>
		public ClientSideEvents() { }

		#region Constants
		/// <summary>
		/// The fully qualified type of the UI Type editor for 
		/// client-side event properties.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, " +
													Infragistics.WebUI.UltraWebListbar.AssemblyRef.Design;

		#endregion Constants
		#region properties

		#region BeforeItemSelected

		/// <summary>
		/// Property specified the javascript to be executed before an item is selected on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oItem, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEBeforeItemSelected")]		
		[NotifyParentProperty(true)]
		public string BeforeItemSelected
		{
			get
			{
				// An unset handler reads as null. Every event property below follows this pattern,
				// keyed by its own property name; renaming a key drops handlers from previously
				// saved view state.
				object val = ViewState["BeforeItemSelected"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "BeforeItemSelected" ] = value;
			}
		}


		#endregion BeforeItemSelected


		#region AfterItemSelected

		/// <summary>
		/// Property specified the javascript to be executed after an item is selected on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oItem, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEAfterItemSelected")]		
		[NotifyParentProperty(true)]
		public string AfterItemSelected
		{
			get
			{
				object val = ViewState["AfterItemSelected"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "AfterItemSelected" ] = value;
			}
		}


		#endregion AfterItemSelected


		#region BeforeGroupSelected

		/// <summary>
		/// Property specified the javascript to be executed before a group is selected on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEBeforeGroupSelected")]		
		[NotifyParentProperty(true)]
		public string BeforeGroupSelected
		{
			get
			{
				object val = ViewState["BeforeGroupSelected"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "BeforeGroupSelected" ] = value;
			}
		}


		#endregion BeforeGroupSelected


		#region AfterGroupSelected

		/// <summary>
		/// Property specified the javascript to be executed after a group is selected on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEAfterGroupSelected")]		
		[NotifyParentProperty(true)]
		public string AfterGroupSelected
		{
			get
			{
				object val = ViewState["AfterGroupSelected"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "AfterGroupSelected" ] = value;
			}
		}


		#endregion AfterGroupSelected


		#region InitializeListbar

		/// <summary>
		/// Property specified the javascript to be executed when the listbar is initialized on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEInitializeListbar")]		
		[NotifyParentProperty(true)]
		public string InitializeListbar
		{
			get
			{
				object val = ViewState["InitializeListbar"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "InitializeListbar" ] = value;
			}
		}


		#endregion InitializeListbar


		#region BeforeGroupExpanded

		/// <summary>
		/// Property specified the javascript to be executed before a group is expanded on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEBeforeGroupExpanded")]		
		[NotifyParentProperty(true)]
		public string BeforeGroupExpanded
		{
			get
			{
				object val = ViewState["BeforeGroupExpanded"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "BeforeGroupExpanded" ] = value;
			}
		}


		#endregion BeforeGroupExpanded


		#region AfterGroupExpanded

		/// <summary>
		/// Property specified the javascript to be executed after a group is expanded on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEAfterGroupExpanded")]		
		[NotifyParentProperty(true)]
		public string AfterGroupExpanded
		{
			get
			{
				object val = ViewState["AfterGroupExpanded"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "AfterGroupExpanded" ] = value;
			}
		}


		#endregion AfterGroupExpanded


		#region BeforeGroupCollapsed

		/// <summary>
		/// Property specified the javascript to be executed before a group is collapsed on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEBeforeGroupCollapsed")]		
		[NotifyParentProperty(true)]
		public string BeforeGroupCollapsed
		{
			get
			{
				object val = ViewState["BeforeGroupCollapsed"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "BeforeGroupCollapsed" ] = value;
			}
		}


		#endregion BeforeGroupCollapsed


		#region AfterGroupCollapsed

		/// <summary>
		/// Property specified the javascript to be executed after a group is collapsed on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEAfterGroupCollapsed")]		
		[NotifyParentProperty(true)]
		public string AfterGroupCollapsed
		{
			get
			{
				object val = ViewState["AfterGroupCollapsed"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "AfterGroupCollapsed" ] = value;
			}
		}


		#endregion AfterGroupCollapsed


		#region MouseOver

		/// <summary>
		/// Property specifies the client-side script to be executed when the user moves the mouse over an item (group or tab).
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oSource, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEMouseOver")]		
		[NotifyParentProperty(true)]
		public string MouseOver
		{
			get
			{
				object val = ViewState["MouseOver"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "MouseOver" ] = value;
			}
		}


		#endregion MouseOver


		#region MouseOut

		/// <summary>
		/// Property specifies the client-side script to be executed when the user moves the mouse off of an item (group or tab).
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oSource, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEMouseOut")]		
		[NotifyParentProperty(true)]
		public string MouseOut
		{
			get
			{
				object val = ViewState["MouseOut"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "MouseOut" ] = value;
			}
		}


		#endregion MouseOut


		#region BeforeGroupMove

		/// <summary>
		/// Property specified the javascript to be executed before a group is moved on the client side. Requires Groupset to be DragEnabled.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEBeforeGroupMove")]		
		[NotifyParentProperty(true)]
		public string BeforeGroupMove
		{
			get
			{
				object val = ViewState["BeforeGroupMove"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "BeforeGroupMove" ] = value;
			}
		}


		#endregion BeforeGroupMove


		#region AfterGroupMove

		/// <summary>
		/// Property specified the javascript to be executed after a group is moved on the client side. Requires Groupset to be DragEnabled.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEAfterGroupMove")]		
		[NotifyParentProperty(true)]
		public string AfterGroupMove
		{
			get
			{
				object val = ViewState["AfterGroupMove"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "AfterGroupMove" ] = value;
			}
		}


		#endregion AfterGroupMove


		#region GroupDrag

		/// <summary>
		/// Property specifies the client-side script to be executed when the user drags a group to a new location outside the header.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEGroupDrag")]		
		[NotifyParentProperty(true)]
		public string GroupDrag
		{
			get
			{
				object val = ViewState["GroupDrag"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "GroupDrag" ] = value;
			}
		}


		#endregion GroupDrag


		#region HeaderClick

		/// <summary>
		/// Property specifies the client-side script to be executed when the user clicks a group's header link.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEHeaderClick")]		
		[NotifyParentProperty(true)]
		public string HeaderClick
		{
			get
			{
				object val = ViewState["HeaderClick"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "HeaderClick" ] = value;
			}
		}


		#endregion HeaderClick


		#region HeaderDoubleClick

		/// <summary>
		/// Property specified the javascript to be executed when a group's header is double clicked on the client side.
		/// </summary>
		[DefaultValue( "" )]
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) )]		
		[LocalizedDescription("LD_CSEHeaderDoubleClick")]		
		[NotifyParentProperty(true)]
		public string HeaderDoubleClick
		{
			get
			{
				object val = ViewState["HeaderDoubleClick"];
				return val == null ? null : (string)val;
				
			}
			set
			{
				ViewState[ "HeaderDoubleClick" ] = value;
			}
		}


		#endregion HeaderDoubleClick


		#region IsTrackingViewState
		/// <summary>
		/// True if this instance is tracking view state;
		/// otherwise, false. The default is false.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
			set
			{
				this.isTrackingViewState = value;
			}
		}
		#endregion //IsTrackingViewState

		#region ViewState
		private StateBag _viewState;
		/// <summary>
		/// Gets the <see cref="StateBag" /> that contains the view state of this
		/// property. This property is read-only.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if ( this._viewState == null )
				{
					// StateBag(false) gives case-sensitive keys, so each event's key must be
					// spelled exactly as the getter and setter use it.
					this._viewState = new StateBag(false);				

					// Without this, a bag first created after TrackViewState would not mark later
					// changes dirty, and they would be missing from SaveViewState.
					if ( this.IsTrackingViewState )
					{
						((IStateManager)this._viewState).TrackViewState();
					}
				}
							
				return this._viewState;
			}
		}
		#endregion //ViewState

		#endregion properties
		#region methods

		#region SetDirty
		/// <summary>
		/// Marks every stored key dirty so the whole set is written by the next SaveViewState, not
		/// just the entries changed since tracking began. If no bag exists yet, there is nothing to
		/// mark.
		/// </summary>
		internal void SetDirty()
		{
			if ( this._viewState != null )
			{
				System.Collections.ICollection keys = this._viewState.Keys;

				foreach( string key in keys )				
					this._viewState.SetItemDirty( key, true );							
			}



		}
		#endregion //SetDirty

		#endregion methods
		
		#region IStateManager

		#region IsTrackingViewState

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}
		#endregion //IsTrackingViewState


		void IStateManager.LoadViewState( object savedState )
		{
			// Null saved state leaves the bag uncreated. Otherwise the ViewState getter creates
			// it, applying tracking if already on, before the load.
			if ( savedState != null )
			{							
				((IStateManager)this.ViewState).LoadViewState(savedState);				
			}

		}


		#region SaveViewState

		object IStateManager.SaveViewState()
		{
			// Null when the bag was never created, which means no handler was ever read or
			// assigned.
			if (this._viewState != null)
			{
				return ((IStateManager)this._viewState).SaveViewState();

			}

			return null;

		}
		#endregion //SaveViewState


		#region TrackViewState
		void IStateManager.TrackViewState(  )
		{

			// The flag is set even when no bag exists, so a bag created later through ViewState
			// also starts tracking.
			this.IsTrackingViewState = true;

			if (this._viewState != null)
			{
				((IStateManager)this._viewState).TrackViewState();
			}
		}
		#endregion //TrackViewState

		#endregion IStateManager
	} // ClientSideEvents
}
