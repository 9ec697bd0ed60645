using System.Web.UI;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Specifies the those events that cause the client-side UltraWebListbar page to post back to the server.
	/// </summary>
	public class AutoPostBack
	{
		/// <summary>
		/// Keys written into the caller's StateBag. They must stay distinct from any other key the
		/// owner stores in that bag, and short keys keep the saved view state small.
		/// </summary>
		internal const string GroupExpandedID = "APB_A";
		internal const string GroupCollapsedID = "APB_B";
		internal const string GroupClickedID = "APB_C";
		internal const string ItemClickedID = "APB_D";

		#region Constructor
		private StateBag	viewState;

		/// <summary>
		/// The bag belongs to the caller, so saving, loading and tracking are left to the owner;
		/// this class only reads and writes the four keys above.
		/// </summary>
		internal AutoPostBack( StateBag viewState ) 
		{
			this.viewState = viewState;
		}

		private StateBag ViewState 
		{
			get
			{
				return this.viewState;
			}
		}

		#endregion Constructor

		#region Properties


		

		/// <summary>
		/// Specified whether this event will cause the client-side UltraWebListbar page to post back to the server.
		/// </summary>
		[LocalizedDescription("LD_AutoPostBack_GroupExpanded")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool GroupExpanded
		{
			get
			{
				object val = ViewState[ GroupExpandedID ];
				// A missing key or a non-bool value reads as true, matching DefaultValue(true).
				// Reset depends on this, since it only removes keys.
				if (!(val is bool))
					return true;
				return (bool) val;			
			}
			set
			{
				this.ViewState[ GroupExpandedID ] = value;
			}
		}


		
		/// <summary>
		/// Specified whether this event will cause the client-side UltraWebListbar page to post back to the server.
		/// </summary>
		[LocalizedDescription("LD_AutoPostBack_GroupCollapsed")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool GroupCollapsed
		{
			get
			{
				object val = ViewState[ GroupCollapsedID ];
				if (!(val is bool))
					return true;
				return (bool) val;			
			}
			set
			{
				this.ViewState[ GroupCollapsedID ] = value;
			}
		}


		
		/// <summary>
		/// Specified whether this event will cause the client-side UltraWebListbar page to post back to the server.
		/// </summary>
		[LocalizedDescription("LD_AutoPostBack_GroupClicked")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool GroupClicked
		{
			get
			{
				object val = ViewState[ GroupClickedID ];
				if (!(val is bool))
					return true;
				return (bool) val;			
			}
			set
			{
				this.ViewState[ GroupClickedID ] = value;
			}
		}

	
		/// <summary>
		/// Specified whether this event will cause the client-side UltraWebListbar page to post back to the server.
		/// </summary>
		[LocalizedDescription("LD_AutoPostBack_ItemClicked")]
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue(true)]
		public bool ItemClicked
		{
			get
			{
				object val = ViewState[ ItemClickedID ];
				if (!(val is bool))
					return true;
				return (bool) val;			
			}
			set
			{
				this.ViewState[ ItemClickedID ] = value;
			}
		}
		#endregion Properties

		#region Base Overrides

		/// <summary>
		/// Returns a string represenatation of this object. If the object is empty the returned string will be empty.
		/// </summary>
		public override string ToString()
		{
			string strReturn = string.Empty;
			// A string is returned only when at least one property was explicitly set. A missing
			// resource yields an empty string instead of an exception.
			if ( this.IsEmpty() == false )			
				try
				{
					strReturn = SR.GetString( "ToString_HasData" ); 
				}
				catch ( System.Resources.MissingManifestResourceException ){}
					
			return strReturn;
		}

		#endregion Base Overrides

		#region Methods
		/// <summary>
		/// Resets the AutoPostBack properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Removing the keys, rather than writing true, leaves IsEmpty true afterwards, so the
			// properties no longer count as set.
			if ( this.ViewState[ GroupExpandedID ] != null )
			{
				this.ViewState.Remove( GroupExpandedID );
			}

			if ( this.ViewState[ GroupCollapsedID ] != null )
			{
				this.ViewState.Remove( GroupCollapsedID );
			}

			if ( this.ViewState[ GroupClickedID ] != null )
			{
				this.ViewState.Remove( GroupClickedID );
			}

			if ( this.ViewState[ ItemClickedID ] != null )
			{
				this.ViewState.Remove( ItemClickedID );
			}
		}

		/// <summary>
		/// Determines whether the object is empty, an empty object is one for which all the properties are not defined.
		/// </summary>
		internal bool IsEmpty()
		{
			// A property explicitly set to true, the default value, still makes the object
			// non-empty.
			return( this.ViewState[ GroupExpandedID ] == null &&
				this.ViewState[ GroupCollapsedID ] == null &&
				this.ViewState[ GroupClickedID ] == null &&
				this.ViewState[ ItemClickedID ] == null );
		}

		#endregion Methods
	}
}
