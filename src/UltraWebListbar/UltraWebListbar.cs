using System;
using System.IO;
using System.Xml;
using System.Web;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Imaging;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util;
using Infragistics.WebUI.Util.Serialization;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Server control that renders a ListBar or an ExplorerBar
	/// </summary>
	[ToolboxData("<{0}:UltraWebListbar runat=server></{0}:UltraWebListbar>")]
	[DefaultEvent("GroupClicked")]
	[DefaultProperty("Groups")]
	[Designer("Infragistics.WebUI.UltraWebListbar.Design.UltraWebListbarDesigner, Pelvalio.WebUI.UltraWebListbar.v6.2")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/UltraWebListbar")]
	[LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[Infragistics.WebUI.Shared.UltraLicense("UltraWebListbar")]
	public class UltraWebListbar : WebControl, IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent, INamingContainer, IGetClientSideEvents, IProvideDesignTimeHtml,		Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization
	{
		internal const string JS_FileNameDef = "ig_weblistbar2_2.js";
		internal const string JS_FileNameASC = "ig_weblistbarASC.js";
		internal const string JS_FileNameIE4 = "ig_weblistbarIE4.js";
		internal const string JS_FileNameNS4 = "ig_weblistbarNS4.js";
		internal const string JS_FileNameCommon = null;

		internal const string JS_FileName = "";

		internal const string JS_Path = "Infragistics.WebUI.UltraWebListbar.js.";

		internal const string IMG_Expanded  = "Infragistics.WebUI.UltraWebListbar.img.uparrows_white.gif";
		internal const string IMG_Collapsed = "Infragistics.WebUI.UltraWebListbar.img.downarrows_white.gif";

		#region Private Vars

		private XmlDocument filterDoc = null;

		private Infragistics.WebUI.Shared.UltraLicense license;

		private LbarRendererBase renderer = null;

		internal RenderProps rp;

		// this arraylist cotains indicies of only groups which are visible.  do not rely 
		// on its total count, as it only reflects visible groups
		//
		internal ArrayList visibleIndicies;
		//

		internal bool TrialShown = false;

		private bool findingInTemplates;

        internal PostChange postChangeValidate;
        internal PostChange postChangeGroupState;
        private Group postChangeSelectedGroupObject;
        private PostChange postChangeSelectedGroup = PostChange.None;
        private PostChange postChangeSelectedItem = PostChange.None;
        private Item postChangeSelectedItemObject = null;

		#endregion Private Vars
#region ISupportPresetSerialization members
		
		/// <summary>
		///  This proprty is used to get a filter used for presets serialization.
		/// </summary>
		XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			get
			{
				if(this.filterDoc != null)
					return this.filterDoc;

				XmlDocument xdoc = null;
				Stream assemblyStream = null;
				XmlTextReader xr = null;
				try
				{
					assemblyStream = typeof(UltraWebListbar).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebListbar.UltraWebListbarPresetMask.xml");
					if( assemblyStream == null )
						return null;

					xr = new XmlTextReader(assemblyStream);

                    xr.XmlResolver = null;

					if( xr != null )
					{
						xdoc = new XmlDocument();
						xdoc.Load(xr);
					}
					this.filterDoc = xdoc;
				}
				catch(Exception)
				{
				}
				finally
					{
						if( xr != null )
							xr.Close();
						xr = null;
						if( assemblyStream != null )
							assemblyStream.Close();
						assemblyStream = null;
					}
				return this.filterDoc;
			}
		}	

        
		/// <summary>
		/// This method is used to save the PresetData from this instance using a specific file path.
		/// </summary>
		/// <param name="filePath">the pyhsical fully qualitified path to the file that will be used for the preset.</param>
		/// <param name="name">the name of the preset</param>
		/// <param name="desc">the description of the preset</param>
		/// <param name="presetType">specify the type of preset being saved.</param>
		public void SavePreset( string filePath, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset( this, filePath, name, desc, presetType);
		}


		/// <summary>
		/// This method is used to save the PresetData from this instance to a TextWriter.
		/// </summary>
		/// <param name="xtw">the TextWriter instance to save data to.</param>
		/// <param name="name">the name of the preset</param>
		/// <param name="desc">the description of the preset</param>
		/// <param name="presetType">specify the type of preset being saved.</param>
		public void SavePreset( TextWriter xtw, string name, string desc,  PresetType presetType )
		{
			Serializer.SavePreset( this, xtw, name, desc, presetType );
		}


		/// <summary>
		/// This method is used to save the PresetData from this instance to a Stream.
		/// </summary>
		/// <param name="stream">the Stream instance to save preset to.</param>
		/// <param name="name">the name of the preset</param>
		/// <param name="desc">the description of the preset</param>
		/// <param name="presetType">specify the type of preset being saved.</param>
		public void SavePreset(Stream stream , string name, string desc,  PresetType presetType)
		{
			Serializer.SavePreset( this, stream, name, desc, presetType );
		}


		/// <summary>
		/// This method is used to load the PresetData from the specified file path and load the data to this instance.
		/// </summary>
		/// <param name="filePath">the pyhsical fully qualitified path to the file that should be used to load preset data for this instance.</param>
		/// <param name="reset">true to reset this control's properties to their default state prior to applying the deserialized data,
		/// false to preserve the current state.</param>
		public void LoadPreset( string filePath, bool reset)
		{
			Serializer.LoadPreset( this, filePath, reset );
		}

		
		/// <summary>
		/// This method is used to load the PresetData from the specified Stream instance and load that data to this instance.
		/// </summary>
		/// <param name="xtw">the Stream instance to create preset data from.</param>
		/// <param name="reset">true to reset this control's properties to their default state prior to applying the deserialized data,
		/// false to preserve the current state.</param>
		public void LoadPreset(Stream xtw, bool reset)
		{
			Serializer.LoadPreset( this, xtw, reset );
		}

		/// <summary>
		/// This method is used to load the PresetData from the specified TextReader instance and load that data to this instance.
		/// </summary>
		/// <param name="xtw">the TextReader instance to create preset data from.</param>
		/// <param name="reset">true to reset this control's properties to their default state prior to applying the deserialized data,
		/// false to preserve the current state.</param>
		public void LoadPreset(TextReader xtw, bool reset)
		{
			Serializer.LoadPreset( this, xtw, reset );
		}
#endregion //ISupportPresetSerialization members


		// Declare the events


		/// <summary>
		/// This event is fired when a group of the Control expands.
		/// </summary>
		public event GroupExpandedEventHandler GroupExpanded;


		/// <summary>
		/// This event is fired when a group of the Control collapses.
		/// </summary>
		public event GroupCollapsedEventHandler GroupCollapsed;


		/// <summary>
		/// This event is fired after an item in the Control is clicked.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// This event is fired after a group in the Control is clicked.
		/// </summary>
		public event GroupClickedEventHandler GroupClicked;

		/// <summary>
		/// Default constructor
		/// </summary>
		public UltraWebListbar()
		{
			// Validate the license for this control
			// 
			this.license = LicenseManager.Validate(typeof(UltraWebListbar), this) as UltraLicense;


			// initialize some items
			this.rp = new RenderProps(this);
			this.rp.Style = new Style();
			ViewType = ViewType.Listbar;
			SetDefaultListbarStyles();

			// set default height and width
			Height = Unit.Parse("200px");
			Width = Unit.Parse("124px");

			this.PreRender += new EventHandler(PreRenderLBar);
		}


		/// <summary>
		/// Override for dispose that clears the members of the class
		/// </summary>
		public override void Dispose() 
		{
			
			if (this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}


			base.Dispose();
		}

		Infragistics.WebUI.Shared.UltraLicense IUltraLicensedComponent.License 
		{
			get { return this.license; }
		}

		#region Designer Properties

		/// <summary>
		/// Get the designtime property for the AboutBox
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraWebListbar_P_Aboutgetreturn")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		[ParenthesizePropertyName(true)]
		public object About
		{
			get { return null; }
		}

		/// <summary>
		/// Wraps the standard BorderStyle property so that it can be hooked into the DesignerActionList
		/// </summary>
		[NotifyParentProperty(true)]
		public override BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		/// <summary>
		/// Wraps the standard BorderWidth property so that it can be hooked into the DesignerActionList
		/// </summary>
		[DefaultValue(typeof(Unit), "4px")]
		[NotifyParentProperty(true)]
		public override Unit BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}

		/// <summary>
		/// Indicates whether the borderwidth should be serialized
		/// </summary>
		/// <returns>Always true - because this will provide the logic to retain the
		/// old default value of 4px while exposing the standard default of not set</returns>
		protected bool ShouldSerializeBorderWidth()
		{
			return true;
		}

		/// <summary>
		/// Indicates whether the borderstyle should be serialized
		/// </summary>
		/// <returns>True when the border style has been set</returns>
		protected bool ShouldSerializeBorderStyle()
		{
			return (this.BorderStyle != BorderStyle.NotSet);
		}

		#endregion // Designer Properties

		#region Public Properties (listed in alphabetical order)

		/// <summary>
		/// Get or Set the SelectedItem
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_SelectedItem")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public Item SelectedItem
		{
			get { return this.rp.SelectedItem; }
			set 
			{ 
                if ( this.postChangeValidate == PostChange.On )
                    this.postChangeSelectedItem = value != this.rp.SelectedItem ? PostChange.On : PostChange.Off;

				if ( this.rp.ViewType == ViewType.ExplorerBar )
				{
					this.rp.SelectedGroup = value != null ? value.ownerItems.ownerGroup.Control.Groups.IndexOf( value.ownerItems.ownerGroup ) : 0;
				}
				this.rp.SelectedItem = value; 

                if (this.postChangeValidate == PostChange.On && this.postChangeSelectedItem == PostChange.On)
                    this.postChangeSelectedItemObject = this.rp.SelectedItem;
			}
		}

		internal bool PostBackItem
		{
			get { return (this.rp.AutoPostBack.ItemClicked && ItemClicked != null); }
		}

		internal bool PostBackGroup
		{
			get { return (this.rp.AutoPostBack.GroupClicked && GroupClicked != null); 
			}
		}

		internal bool PostBackGroupCollapsed
		{
			get { return (this.rp.AutoPostBack.GroupCollapsed && GroupCollapsed != null); }
		}

		internal bool PostBackGroupExpanded
		{
			get { return (this.rp.AutoPostBack.GroupExpanded && GroupExpanded != null); }
		}
	

		/// <summary>
		/// Get or Set the DefaultGroupStyle
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupStyle")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultGroupStyle
		{
			get { return this.rp.DefaultGroupStyle; }
			set { this.rp.DefaultGroupStyle = value; }
		}
	

		/// <summary>
		/// Specifies the directory portion of an image's URL.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_ImageDirectory")]
		[DefaultValue("/ig_common/images/")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		public string ImageDirectory
		{
			get { return this.rp.ImageDirectory; }
			set { this.rp.ImageDirectory = value; }
		}
	
		/// <summary>
		/// Describes the keep in view of the control. Details of the keep
		/// in view can be found at the KeepInView property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Enums that represent the various types of keepInView options for the Control.
		/// The default behavior is to not keep the element in view.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_KeepInView")]
		[DefaultValue(KeepInView.No)]
		[NotifyParentProperty(true)]
		public KeepInView KeepInView
		{
			get { return this.rp.KeepInView; }
			set { this.rp.KeepInView = value; }
		}

		/// <summary>
		/// Gets or sets the effect used when a group expands.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_GroupExpandEffect")]
		[DefaultValue(ExpandEffect.Slide)]
		[NotifyParentProperty(true)]
		public ExpandEffect GroupExpandEffect
		{
			get { return this.rp.GroupExpandEffect; }
			set { this.rp.GroupExpandEffect = value; }
		}

		/// <summary>
		/// Gets or sets the action taken when a group header is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_HeaderClickAction")]
		[DefaultValue(HeaderClickAction.ExpandOnDoubleClick)]
		[NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickAction
		{
			get { return this.rp.HeaderClickAction; }
			set { this.rp.HeaderClickAction = value; }
		}
	

		/// <summary>
		/// Gets or sets whether the control renders as a list bar or an explorer bar.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_ViewType")]
		[DefaultValue(ViewType.Listbar)]
		[NotifyParentProperty(true)]
		public ViewType ViewType
		{
			get { return this.rp.ViewType; }
			set { this.rp.ViewType = value; }
		}
	

		/// <summary>
		/// Get or Set the DefaultGroupHeaderAppearance
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupHeaderAppearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public HeaderAppearance DefaultGroupHeaderAppearance
		{
			get { return this.rp.DefaultGroupHeaderAppearance; }
			set { this.rp.DefaultGroupHeaderAppearance = value; }
		}
	

		/// <summary>
		/// Gets or sets the spacing between groups.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_GroupSpacing")]
		public Unit GroupSpacing
		{
			get { return this.rp.GroupSpacing; }
			set { this.rp.GroupSpacing = value; }
		}
	

		/// <summary>
		/// Gets or sets whether groups may be moved by the user.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_AllowGroupMoving")]
		[DefaultValue(AllowGroupMoving.None)]
		[NotifyParentProperty(true)]
		public AllowGroupMoving AllowGroupMoving
		{
			get { return this.rp.AllowGroupMoving; }
			set { this.rp.AllowGroupMoving = value; }
		}
	

		/// <summary>
		/// This read/write Boolean property causes the Web Control to generate static CSS styles once when outputting any style attributes rather than repeatedly outputting the full style every time for each element which can drastically reduce the size of the output sent to the client. (default: False)
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebListbar_P_MergeStyles")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool MergeStyles
		{
			get { return this.rp.MergeStyles; }
			set { this.rp.MergeStyles = value; }
		}
	
		/// <summary>
		/// Sets default styles for a list bar view
		/// </summary>
		public void SetDefaultListbarStyles()
		{
			this.rp.SetDefaultListbarStyles();
		}

		/// <summary>
		/// Sets default styles for an explorer bar view
		/// </summary>
		public void SetDefaultExplorerBarStyles()
		{
			this.rp.SetDefaultExplorerBarStyles();
		}

		/// <summary>
		/// Gets or sets whether text wrapping is suppressed.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_NoWrap")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool NoWrap
		{
			get { return this.rp.NoWrap; }
			set { this.rp.NoWrap = value; }
		}

		/// <summary>
		/// Gets or sets the name of the common JavaScript file.
		/// </summary>
		[LocalizedCategory("LC_JavaScriptFiles")]
		[LocalizedDescription("LD_UltraWebListbar_P_JavaScriptFileNameCommon")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		public string JavaScriptFileNameCommon
		{
			get { return this.rp.JavaScriptFileNameCommon; }
			set { this.rp.JavaScriptFileNameCommon = value; }
		}

		/// <summary>
		/// Gets or sets the name of the control's JavaScript file.
		/// </summary>
		[LocalizedCategory("LC_JavaScriptFiles")]
		[LocalizedDescription("LD_UltraWebListbar_P_JavaScriptFilename")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string JavaScriptFilename
		{
			get { return this.rp.JavaScriptFileName; }
			set { this.rp.JavaScriptFileName = value; }
		}


		/// <summary>
		/// Gets or sets the browser level the control renders for.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_BrowserTarget")]
		[DefaultValue(BrowserTarget.Auto)]
		public BrowserTarget BrowserTarget
		{
			get { return this.rp.BrowserTarget; }
			set { this.rp.BrowserTarget = value; }
		}
	

		/// <summary>
		/// Gets the client side event handlers of the control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_ClientSideEvents")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public ClientSideEvents ClientSideEvents
		{
			get { return this.rp.ClientSideEvents; }
		}
	

		/// <summary>
		/// Gets or sets whether anchors are rendered.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_RenderAnchors")]
		[DefaultValue(false)]
		public bool RenderAnchors
		{
			get { return this.rp.RenderAnchors; }
			set { this.rp.RenderAnchors = value; }
		}
	

		/// <summary>
		/// Determines how text is aligned with an image for items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebListbar_P_ImageTextAlign")]
		[DefaultValue(ImageTextAlign.Middle)]
		public ImageTextAlign ImageTextAlign
		{
			get { return this.rp.ImageTextAlign; }
			set { this.rp.ImageTextAlign = value; }
		}
	
		/// <summary>
		/// Get or Set the DefaultItemStyle
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemStyle")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultItemStyle
		{
			get { return this.rp.DefaultItemStyle; }
			set { this.rp.DefaultItemStyle = value; }
		}
	

		/// <summary>
		/// Get or Set the DefaultItemSelectedStyle
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemSelectedStyle")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultItemSelectedStyle
		{
			get { return this.rp.DefaultItemSelectedStyle; }
			set { this.rp.DefaultItemSelectedStyle = value; }
		}
	

		/// <summary>
		/// Get or Set the DefaultItemHoverStyle
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemHoverStyle")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultItemHoverStyle
		{
			get { return this.rp.DefaultItemHoverStyle; }
			set { this.rp.DefaultItemHoverStyle = value; }
		}
	

		/// <summary>
		/// Get or Set the DefaultGroupButtonStyle
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonStyle")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultGroupButtonStyle
		{
			get { return this.rp.DefaultGroupButtonStyle; }
			set { this.rp.DefaultGroupButtonStyle = value; }
		}
	

		/// <summary>
		/// Get or Set the DefaultGroupButtonSelectedStyle
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonSelectedStyle")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultGroupButtonSelectedStyle
		{
			get { return this.rp.DefaultGroupButtonSelectedStyle; }
			set { this.rp.DefaultGroupButtonSelectedStyle = value; }
		}
	

		/// <summary>
		/// Get or Set the DefaultGroupButtonHoverStyle
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonHoverStyle")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Style DefaultGroupButtonHoverStyle
		{
			get { return this.rp.DefaultGroupButtonHoverStyle; }
			set { this.rp.DefaultGroupButtonHoverStyle = value; }
		}

		/// <summary>
		/// Get or Set the SelectedGroup
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebListbar_P_SelectedGroup")]
		[DefaultValue(0)]
		public int SelectedGroup
		{
			get 
			{ 
				if (this.rp.Groups != null && this.Groups[this.rp.SelectedGroup] != null)
					return this.rp.SelectedGroup;
				else
				{
					this.rp.SelectedGroup = 0;
					return this.rp.SelectedGroup;
				}
			}
			set 
			{ 
				if ((this.rp.Groups != null && this.rp.Groups.Count > 0 && this.rp.Groups.Count - 1 < value) || value < 0)
				{
					throw new ArgumentOutOfRangeException(
						"SelectedGroup", 
						value, 
						"The specified Group does not exist."); 
				}

                if (this.postChangeValidate == PostChange.On)
                    this.postChangeSelectedGroup = value != this.rp.SelectedGroup ? PostChange.On : PostChange.Off;

				this.rp.SelectedGroup = value;

                if (this.postChangeValidate == PostChange.On && this.postChangeSelectedGroup == PostChange.On)
                    this.postChangeSelectedGroupObject = this.Groups[this.rp.SelectedGroup];
			}
		}
	

		/// <summary>
		/// Gets or sets the width of the bar as a percentage.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebListbar_P_BarWidth")]
		[DefaultValue(typeof(Unit), "")]
		public Unit BarWidth
		{
			get { return this.rp.BarWidth; }
			set
			{

				if (value != Unit.Empty && value.Type != UnitType.Percentage)
				{
					// Honor the value specified by the user as a percentage.
					//
					try
					{
						value = Unit.Percentage( value.Value );
					}
					catch ( ArgumentOutOfRangeException )
					{
						value = Unit.Percentage( 100 );
					}
					//
				}

				this.rp.BarWidth = value; 
			}
		}
	

		/// <summary>
		/// Gets or sets how items display their selection.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[LocalizedDescription("LD_UltraWebListbar_P_ItemSelectionStyle")]
		[DefaultValue(ItemSelectionStyle.FullRowSelection)]
		public ItemSelectionStyle ItemSelectionStyle
		{
			get { return this.rp.ItemSelectionStyle; }
			set { this.rp.ItemSelectionStyle = (value != ItemSelectionStyle.NotSet ? value : this.rp.ItemSelectionStyle); }
		}

		/// <summary>
		/// Gets or sets the icon size used for items.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[LocalizedDescription("LD_UltraWebListbar_P_ItemIconStyle")]
		[DefaultValue(ItemIconStyle.Large)]
		public ItemIconStyle ItemIconStyle
		{
			get { return this.rp.ItemIconStyle; }
			set { this.rp.ItemIconStyle = (value != ItemIconStyle.NotSet ? value : this.rp.ItemIconStyle); }
		}
	

		/// <summary>
		/// Get or Set the Groups
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraWebListbar_P_Groups")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, Pelvalio.WebUI.UltraWebListbar.v6.2.Design, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Groups Groups
		{
			get { return this.rp.Groups; }
		}
	

		/// <summary>
		/// Hidden; the tab index of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override short TabIndex
		{
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		/// <summary>
		/// Hidden; the access key of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string AccessKey
		{
			get { return base.AccessKey; }
			set { base.AccessKey = value; }
		}

		/// <summary>
		/// Gets the settings that determine which actions post back to the server.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_AutoPostBack")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AutoPostBack AutoPostBack
		{
			get { return this.rp.AutoPostBack; }
		}
		

		/// <summary>
		/// Indicates whether the AutoPostBack property should be serialized
		/// </summary>
		/// <returns>True when the AutoPostBack object is not empty</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoPostBack()
		{
			return ( this.rp.autoPostBack != null && !this.rp.autoPostBack.IsEmpty() );
		}
		

		/// <summary>
		/// Resets the AutoPostBack object to its default properties
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoPostBack()
		{
			if ( this.rp.autoPostBack != null )
			{
				this.rp.autoPostBack.Reset();
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "AutoPostBack");
			}
		}

		#endregion // Public Properties

		#region DataBind
		
		/// <summary>
		/// Override this to ensure the child controls have been created.
		/// </summary>
		public override void DataBind()
		{
			// When the datasource changes the structure of the Groups 
			// collection after it has been restored in the view state the child controls
			// need to be recreated
			//
			this.EnsureChildControls();

			base.DataBind();
		}

		/// <summary>
		/// Override this to finds the specified control within the control's naming container.
		/// </summary>
		/// <param name="id">The ID of the control being searched for.</param>
		/// <returns></returns>
		public override Control FindControl(String id)
		{
			// Mono's FindControl asks the naming container (this control) again for an id
			// a template doesn't hold: those nested calls find nothing here
			if ( this.findingInTemplates )
				return null;

			Control ctrl = base.FindControl(id);

			// if it wasn't find in in the base code find it in the group templates
			//
			if ( ctrl == null )
			{
				this.findingInTemplates = true;
				foreach( Control ctrlGroup in this.Controls )
				{
					if ( ctrlGroup is TemplateGroup )
					{
						ctrl = ((TemplateGroup)ctrlGroup).FindControl(id);

						if ( ctrl != null )
							break;
					}
				}
				this.findingInTemplates = false;
			}

			return ctrl;
		}
		#endregion // DataBind
		
		/// <summary>
		/// Creates the template child control for a single group.
		/// </summary>
		/// <param name="g">The group whose template control is created.</param>
		private void CreateSingleChildControl( Group g )
		{

            bool loadedFromUserControlUrl = false;
			if (g.UserControlUrl != null &&
				g.UserControlUrl.Length > 0 &&
				this.Page != null &&
				this.rp.UltraWebListbar.Context != null)
			{
				g.templateSetInternally = true;
				g.Template = this.Page.LoadTemplate(g.UserControlUrl);
				g.needCreateChildControl = false;

                loadedFromUserControlUrl = true;
			}

			// create the child control collection if there is a template involved
			if (g.Template != null)
			{
				TemplateGroup templateGroup = new TemplateGroup(g);
				g.Template.InstantiateIn(templateGroup);

				// Catch possible objectstatemaintanenceexception caused by framework 
				// bug adding a control with a type postback control type declared ID
				//
				try
				{
					this.Controls.Add(templateGroup);
				}
				catch (System.Web.HttpException)
				{
					// Just do the add again if the cache was cleared
					this.Controls.Add(templateGroup);
				}

				g.needCreateChildControl = false;

                if (loadedFromUserControlUrl)
                {
                    if (templateGroup.Controls.Count > 0)
                    {
                        foreach (Control control in templateGroup.Controls)
                        {
                            if (control is System.Web.UI.UserControl)
                            {
                                g.userControl = (System.Web.UI.UserControl)control;
                                break;
                            }
                        }
                    }
                }
			}
		}
		/// <summary>
		/// Create controls required for each specific group
		/// (including, creating the appropriate group content controls for each group)
		/// </summary>
		protected override void CreateChildControls()
		{
			// first remove all the controls before they are added again
			this.Controls.Clear();

			//Create group content controls
			for (int i = 0; i < this.Groups.Count; i++)
			{
				bool loadedFromUserControlUrl = false;
				if (this.Groups[i].UserControlUrl != null &&
					this.Groups[i].UserControlUrl.Length > 0 &&
					this.Page != null &&
					this.rp.UltraWebListbar.Context != null)
				{
					this.Groups[i].templateSetInternally = true;
					this.Groups[i].Template = this.Page.LoadTemplate(this.Groups[i].UserControlUrl);
					this.Groups[i].needCreateChildControl = false;

                    loadedFromUserControlUrl = true;
				}
				
				// create the control collection if there is any template
				if (this.Groups[i].Template != null)
				{
					TemplateGroup tg = new TemplateGroup(this.Groups[i]);
					this.Groups[i].Template.InstantiateIn(tg);
					this.Controls.Add(tg);

					this.Groups[i].needCreateChildControl = false;


                    if (loadedFromUserControlUrl)
                    {
                        if (tg.Controls.Count > 0)
                        {
                            foreach (Control control in tg.Controls)
                            {
                                if (control is System.Web.UI.UserControl)
                                {
                                    this.Groups[i].userControl = (System.Web.UI.UserControl)control;
                                    break;
                                }
                            }
                        }
                    }
				}
			}
		}

		internal void EnsureChildControls()
		{
			// internal so it can be called from other classes
			base.EnsureChildControls();

			foreach( Group group in this.Groups )
			{
				if ( group.needCreateChildControl )
				{
					// Create the control for this group
					CreateSingleChildControl( group );
				}
			}
		}

		/// <summary>
		/// Returns the designtime html to represent the control at designtime (used by the Designer)
		/// </summary>
		/// <returns>The html that rep the control</returns>
		string IProvideDesignTimeHtml.GetDesignTimeHtml() 
		{
			string ctlID = this.Site.Name;
			LbarRendererBase renderer = null;

			// don't try to render if the user hasn't created any groups yet
			//
			if ( this.Groups.Count > 0 )
			{

				// create the stream where the output will be held
				//
				Stream outputStream = null;
				StreamWriter outputWriter = null;
				StreamReader outputReader = null;
				HtmlTextWriter htmlOutputWriter = null;

				// child controls are created before rendering
				//
				this.EnsureChildControls( );
				//

				outputStream = new MemoryStream();
				outputWriter = new StreamWriter(outputStream);
				htmlOutputWriter = new HtmlTextWriter(outputWriter);

				// render the output
				//
				if (this.BrowserTarget == BrowserTarget.DownLevel)
				{
					this.rp.Browser = "Nav4";
					if (this.ViewType == ViewType.Listbar)
					{
						renderer = new RenderDownLevelListbarIE(this.rp);
					}
					else if (this.ViewType == ViewType.ExplorerBar)
					{
						renderer = new RenderDownLevelExplorerBar(this.rp);
					}
				}
				// make sure that we declare the downlevel and uplevel conditions
				// in this order because if the BrowserTarget is set to Auto and the 
				// browser is IEXplore < 5, we want to render up level components.
				//
				else if (this.BrowserTarget == BrowserTarget.UpLevel ||
						this.BrowserTarget == BrowserTarget.Auto)
				{
					if (this.ViewType == ViewType.Listbar)
					{
						renderer = new RenderUpLevelListbar(this.rp);
					}
					else if (this.ViewType == ViewType.ExplorerBar)
					{
						renderer = new RenderUpLevelExplorerBar(this.rp);
					}
				}

				renderer.Render(htmlOutputWriter);
				htmlOutputWriter.Flush();

				outputStream.Flush();
				outputStream.Seek(0, SeekOrigin.Begin);

				outputReader = new StreamReader(outputStream);
				
				string build = outputReader.ReadToEnd();
			
				htmlOutputWriter.Close();
				outputStream.Close();
				return build;
			}

			return "";
		}
		
		#region Constant Utility Functions
		
		internal string ImageTextAlignToString(ImageTextAlign align)
		{
			switch(align) 
			{
				case ImageTextAlign.Bottom:
					return "Bottom";
				case ImageTextAlign.Middle:
					return "Middle";
				case ImageTextAlign.Top:
					return "Top";
				case ImageTextAlign.AbsMiddle:
					return "absmiddle";
				case ImageTextAlign.AbsBottom:
					return "absbottom";
				default: 
					return "middle";
			}
		}
		#endregion Constant Utility Functions

		#region Utility Functions

		private Group GroupFromAddress(string address)
		{ //get the group from the client address

			// the group index follows the first underscore
			char[] delim = { '_' };
			string [] groupInfo = address.Split ( delim );
			return (Groups[Int16.Parse(groupInfo[1])]);
		}

		private Group GroupFromId(string groupId)
		{ //get the group from the client id

			// the group index follows the second underscore
			char[] delim = { '_' };
			string [] groupInfo = groupId.Split ( delim );
			return (Groups[Int16.Parse(groupInfo[2])]);
		}
		
		private Item ItemFromAddress(string address)
		{
			char[] itmDelim = { '_' };
			string [] itmInfo = address.Split(itmDelim);

			Group g = Groups[Int16.Parse(itmInfo[1])];
			return (g.Items[Int16.Parse(itmInfo[3])]);
		}

		/// <summary>
		/// Creates the style that will represent the control - properties of this object
		/// will be applied to the control in AddAttributesToRender
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return this.rp.Style;
		}


		/// <summary>
		/// Raises the events for the changes that were posted back by the client
		/// </summary>
        public virtual void RaisePostDataChangedEvent()
		{
            if (this.postChangeGroupState == PostChange.On)
            {
                foreach (Group group in this.Groups)
                {
                    if (group.postChangeGroupState != PostChange.None)
                    {
                        if (group.postChangeGroupState == PostChange.On)
                            this.OnGroupExpanded(group);
                        else
                            this.OnGroupCollapsed(group);
                    }
                }
            }

            if (this.postChangeSelectedGroup == PostChange.On)
                this.OnGroupClicked(this.postChangeSelectedGroupObject);

            if (this.postChangeSelectedItem == PostChange.On)
                this.OnItemClicked(this.postChangeSelectedItemObject);
		}


		/// <summary>
		///	gets/sets the visible indicies of the groups in the order in which they'll
		///	be rendered
		/// </summary>
		/// <example>
		///	5i2i1i0i3i4i   -  the indexed group in positions 0, 1, 2, 3, 4, & 5 are
		///	to be rendered first, second, third, fourth, fifth, & sixth
		///	respectively.
		/// </example>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string GroupOrder
		{
			get { return String.Empty; }
			set
			{
				if ( value == null || value.Length < 3 )
					return;

				string[] tempArray = value.Split( 'i' );
				int tempArrayLength = tempArray.Length;
				for ( int x = 0; x < this.Groups.Count; x++ )
				{
					if ( x >= tempArrayLength )
						break;      // tempArray doesn't have enough vars
				
					if ( tempArray[x].Length == 0 )
						return;

					try
					{
						this.Groups[x].VisibleIndex = Convert.ToInt16( tempArray[x] );
					}
					catch ( System.ArgumentException )
					{ }
					catch ( System.FormatException )
					{ }
				}

			}
		}


		/// <summary>
		/// Gets/sets the selected index of each expanded group
		/// First item represents the index in which group is selected
		/// Second items represents the index in which the item is selected in the group
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedIndex
		{
			get { return String.Empty; }
			set
			{
				if ( value == null || value.Length < 3 )
					return;    // min length of a 'group index, item index' string: "1i2"

				string[] tempArray = value.Split( 'i' );
				if ( tempArray.Length < 2 )
					return;

				// get the selected index for the group then get the selected index
				//for the item
				int groupIndex = -1;
				int itemIndex = -1;

				try
				{
					groupIndex = Convert.ToInt16( tempArray[0] );
				}
				catch ( System.ArgumentException )
				{ }
				catch ( System.FormatException )
				{ }

				try
				{
					itemIndex = Convert.ToInt16( tempArray[1] );
				}
				catch ( System.ArgumentException )
				{ }
				catch ( System.FormatException )
				{ }

				if ( groupIndex < 0 || groupIndex >= this.Groups.Count || itemIndex < 0 )
					return;

				Group grp = this.Groups[groupIndex];

				if ( itemIndex >= grp.Items.Count )
					return;

                if (this.postChangeSelectedGroup == PostChange.None)
				    this.SelectedGroup = groupIndex;

				this.SelectedItem = grp.Items[itemIndex];
			}
		}
		
		#endregion Utility Functions

		#region LoadPostData

		/// <summary>
		/// used to read data that is posted to the server
		/// </summary>
		public bool LoadPostData( string postDataKey, NameValueCollection values )
		{
			string xmlData = values[this.UniqueID + "_hidden"];

			// empty xmldata is set to its initialized value, "nothing"
			if ( xmlData == null || xmlData.Length < 2 )
				return false;

			// Decode the data that comes in from the client
			// decodeURI
			//
			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;

			try
			{
				xDoc.LoadXml( HttpUtility.UrlDecode(xmlData).Trim() );
			}
			catch ( System.Xml.XmlException )
			{
				return false;
			}

			if ( ! xDoc.HasChildNodes )
				return false;

            // Indicate that we are now processing the xml data and track
            // all changes
            //
            this.postChangeValidate = PostChange.On;

			ProcessXmlData ( xDoc.FirstChild, this );

            this.postChangeValidate = PostChange.Off;

			return true;
		}


		/// <summary>
		/// recursively parsing Xml data for serializing and deserializing the UI Group
		/// </summary>
		private static void ProcessXmlData( XmlNode node, object obj )
		{
			if ( node == null || obj == null )
				return;

			// if we are at a collection level (ie. the Groups Collection), loop through
			// all child nodes and process xml data for each child.  ignores node attributes.
			//
			if ( obj is IList )
			{
				foreach ( XmlNode child in node.ChildNodes )
				{
					// use the numeric part of the node name as an index
					// e.g. for nodenames "Group0", "Item0" we want to use 0
					// for indexing purposes
					int intIndex;
					string nodeName = child.Name;
					for ( intIndex = -1; ++intIndex < nodeName.Length; )
					{
						if ( Char.IsDigit( nodeName, intIndex ) )
							break;
					}

					if ( intIndex == nodeName.Length )
						// no digits found in node name, skip node
						continue;

					try
					{
						intIndex = Convert.ToInt32( nodeName.Substring( intIndex ) );
					}
					catch( System.ArgumentException )
					{
						intIndex = -1;
					}
					catch( System.FormatException )
					{
						intIndex = -1;
					}

					if ( intIndex < 0 || intIndex >= ((IList)obj).Count )
						continue;

					ProcessXmlData( child, ((IList)obj)[intIndex] );
				}

				// nothing more to do, return
				//
				return;
			}

			// get attributes and set corresponding properties
			if ( node.Attributes != null )
			{
				foreach ( XmlAttribute attr in node.Attributes )
				{
					PropertyDescriptor prop = TypeDescriptor.GetProperties( obj ).Find( attr.Name, false );

					if ( prop == null )
						continue;

					object objProp = HttpUtility.UrlDecode( attr.Value );
					
					if ( prop.Converter.CanConvertFrom( typeof(string) ) )
					{
						objProp = prop.Converter.ConvertFromString( (string)objProp );
					}
					else if ( prop.PropertyType != typeof(object) )
						continue;

					prop.SetValue( obj, objProp ); 
				}
			}
			
			// iterate through child nodes
			if ( node.ChildNodes != null )
			{
				foreach ( XmlNode child in node.ChildNodes )
				{
					PropertyDescriptor prop = TypeDescriptor.GetProperties( obj ).Find( child.Name, false );

					if ( prop != null )
						// process any deserialization for child nodes
						ProcessXmlData( child, prop.GetValue( obj ) );
				}
			}
		}
		#endregion LoadPostData

		#region RaisePostBackEvent

		/// <summary>
		/// Parses and handles postback events for selecting groups and items
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			char[] delim = { ':' };
			string [] args = eventArgument.Split(delim);
			if ( args[0] != null )
			{
				// if we selected a group, get the group object as well as
				// the item object from the delimeted arguments sent by the
				// client
				if (args[1] != null && args[1] == "GroupSelected")
				{
					Group grp = GroupFromId(args[0]);
					
					// keep the group from being processed twice
					if (this.postChangeSelectedGroup == PostChange.On) return;

					SelectedGroup = Groups.index(grp);
					OnGroupClicked(grp);
				}
				else if (args[1] != null && args[1] == "ItemSelected")
				{
					Group grp = GroupFromAddress(args[0]);
					Item itm = ItemFromAddress(args[0]);
					
					// keep the item from being processed twice
					if (this.postChangeSelectedItem == PostChange.On) return;
					
					if (this.rp.ViewType == ViewType.Listbar && SelectedGroup != Groups.index(grp) && this.postChangeSelectedGroup == PostChange.None)
					{
						SelectedGroup = Groups.index(grp);
						OnGroupClicked(grp);
					}

					SelectedItem = itm;
					OnItemClicked(itm);
				}
				else if (args[1] != null && args[1] == "GroupExpanded")
				{
					Group grp = GroupFromId(args[0]);
					
					if ( grp == null || grp.postChangeGroupState != PostChange.None )
						return;

					grp.Expanded = true;
					OnGroupExpanded(grp);
				}
				else if (args[1] != null && args[1] == "GroupCollapsed")
				{
					Group grp = GroupFromId(args[0]);

					if ( grp == null || grp.postChangeGroupState != PostChange.None )
						return;

					grp.Expanded = false;
					OnGroupCollapsed(grp);
				}
			}

			// no need to call the host process ie. call raisepostbackevent() from the base class
			// since webcontrol's implementatation of raisepostbackevent() is simply a stub
		}
		#endregion RaisePostBackEvent

		#region View State
		/// <summary>
		/// Allows the server control to start tracking changes to its view state.
		/// </summary>
		protected override void TrackViewState() 
		{
			if ( IsTrackingViewState )
				return;                     // cut out repeat calls

			base.TrackViewState();
			((IStateManager)this.rp).TrackViewState();
		}
		

		/// <summary>
		/// Saves the changes to the UI control's view state to an object.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState() 
		{
			object webControlValues = base.SaveViewState();
			object ourStateValues = ((IStateManager)this.rp).SaveViewState();

			if ( webControlValues == null && ourStateValues == null )
				return null;

			object[] coll = new object[2];
			coll[0] = webControlValues;
			coll[1] = ourStateValues;

			return coll;
		}
		
		/// <summary>
		/// This method is called so that the derived class can load the previously saved state of the UI Control
		/// </summary>
		/// <param name="savedState">An object representing the control state to be restored.</param>
		protected override void LoadViewState(object savedState )
		{
			object webControlValues = null;
			object[] myValues = null;

			if ( savedState != null)
			{
				myValues = (object[])savedState;
				if ( myValues.Length != 2 )
					throw new ArgumentException("Invalid ViewState");

				webControlValues = myValues[0];
			}

			base.LoadViewState(webControlValues);

			// we check for null here because we don't want to send another round of empty values down
			// to the client (which would be serialized into the __VIEWSTATE) when no groups exist
			if ( myValues!= null && myValues[1] != null )
				((IStateManager)this.rp).LoadViewState(myValues[1]);
			this.rp.UltraWebListbar = this;
			this.rp.Groups.setReferences(this);
		}
		#endregion View State

		#region IGetClientSideEvents Members

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}

		#endregion

		#region Event Members

		/// <summary>
		/// Raises the GroupExpanded event
		/// </summary>
		/// <param name="group">The group that was expanded</param>
		protected virtual void OnGroupExpanded(Group group)
		{
			if (this.GroupExpanded != null)
				this.GroupExpanded( this, new WebListbarGroupEvent( group ) );
		}

		
		/// <summary>
		/// Raises the GroupCollapsed event
		/// </summary>
		/// <param name="group">The group that was collapsed</param>
		protected virtual void OnGroupCollapsed(Group group)
		{
			if (this.GroupCollapsed != null)
				this.GroupCollapsed( this, new WebListbarGroupEvent( group ) );
		}

		
		/// <summary>
		/// Raises the ItemClicked event
		/// </summary>
		/// <param name="item">The item that was clicked</param>
		protected virtual void OnItemClicked(Item item)
		{
			if (this.ItemClicked != null)
				this.ItemClicked( this, new WebListbarItemEvent( item ) );
		}

	
		/// <summary>
		/// Raises the GroupClicked event
		/// </summary>
		/// <param name="grp">The group that was clicked</param>
		protected virtual void OnGroupClicked(Group grp)
		{
			if (this.GroupClicked != null)
				this.GroupClicked( this, new WebListbarGroupEvent( grp ) );
		}

		#endregion Event Members

		#region PrivateRenderMethods

		private LbarRendererBase getRenderer()
		{
			if (BrowserTarget == BrowserTarget.DownLevel)
			{
				this.rp.Browser = "Netscape";
				renderer = GetDownLevelRenderer();
			}
            else if (BrowserTarget == BrowserTarget.UpLevel)
            {
                renderer = this.GetUpLevelRenderer();
            }
			else
			{

                if (this.Page == null || (this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode))
                    return new RenderUpLevelListbar(this.rp);

                HttpBrowserCapabilities hbc = this.Page.Request.Browser;
                string browser = hbc.Browser;

                int majorVersion = hbc.MajorVersion;

                if (browser == "IE" || browser == "Netscape")
                {
                    this.rp.Browser = browser;
                    this.rp.BrowserVersion = majorVersion;
                    if (majorVersion >= 5)
                    {
                        this.renderer = GetUpLevelRenderer();
                    }
                    else
                        this.renderer = GetDownLevelRenderer();
                }
                else if (browser == "Firefox" || browser == "Opera")
                {
                    if (browser == "Firefox")
                        this.rp.Browser = "Netscape";

                    this.renderer = this.GetUpLevelRenderer();
                }
                else
                {
                    this.renderer = this.GetDownLevelRenderer();
                }
			}
			
			return renderer;
		}

		private LbarRendererBase GetDownLevelRenderer()
		{
			switch (this.ViewType)
			{
				case ViewType.Listbar:
					if (this.rp.Browser == "IE")
						renderer = new RenderDownLevelListbarIE(this.rp);
					else
						renderer = new RenderDownLevelListbarNS(this.rp);
					break;
				case ViewType.ExplorerBar:
					renderer = new RenderDownLevelExplorerBar(this.rp);
					break;
			}

			return renderer;
		}

		private LbarRendererBase GetUpLevelRenderer()
		{
			switch (this.ViewType)
			{
				case ViewType.Listbar:
					renderer = new RenderUpLevelListbar(this.rp);
					break;
				case ViewType.ExplorerBar:
					renderer = new RenderUpLevelExplorerBar(this.rp);
					break;
			}

			return renderer;
		}

		/// <summary>
		/// Handles rendering actions during the pre render phase
		/// </summary>
		public void PreRenderLBar(object sender, EventArgs e)
		{
			
			if (this.renderer == null)
			{
				//Instatiate the appropriate renderer
				this.renderer = getRenderer();
			}

			
			// lets create a name for ourselves
			this.rp.Name = this.UniqueID;
			
			// Register for postbacks from the client side events
			if (this.Page != null)
			{
				this.Page.RegisterRequiresRaiseEvent(this);
				this.Page.RegisterRequiresPostBack(this);
				// Render the __doPostBack client side functions
				// 
				this.Page.GetPostBackEventReference(this);

				// Render general scripts, e.g. the function calls which 
				//localize the object model
				this.renderer.RenderGeneralJavaScript(this.Page);
			}

			this.EnsureChildControls();
		}

		/// <summary>
		/// Renders the output (from the renderer/strategy class selected before rendering)
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// Failsafe in case their is a Load/PreRender order dependency
			// on some other Web Control.
			//
			if (this.renderer == null)
			{
				//Instatiate the appropriate renderer
				this.renderer = getRenderer();
			}
			
			this.EnsureChildControls();
			this.renderer.Render(output);
		}
		#endregion PrivateRenderMethods

		#region PrivateOverrideMethods

		/// <summary>
		/// Override - ensures the child controls exist before initialization
		/// </summary>
		/// <param name="e">Passed on to the base class</param>
		protected override void OnInit(EventArgs e)
		{
			// we have to call this here because child controls may be
			// created before onpreprender
			//
			this.EnsureChildControls();

			base.OnInit(e);
		}

		#endregion PrivateOverrideMethods
	}
}
