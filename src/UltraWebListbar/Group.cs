/*
 * Represents one group of a listbar control. It holds an Items collection, settings kept in a
 * private StateBag, eagerly created Style objects for the header button and item defaults, and
 * optional template or user-control content. Most properties read the bag with a fixed fallback
 * and write straight into it. The owner link in ownerGroups supplies the listbar (Control), which
 * VisibleIndex, Expanded, the Resolve methods and child-control rebuilding all reach into.
 * IStateManager packs everything into a 12-slot array whose slot order SaveViewState and
 * LoadViewState must share. GetProperties hides properties marked HideFromType while the listbar
 * is in design mode.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text;
using System.Collections;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.Design; 
using Infragistics.WebUI.UltraWebListbar.Design;
using Infragistics.WebUI.Design;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
    /// <summary>
    /// Represents a category containing Item objects in the UltraWebListBar.
    /// </summary>
    /// <remarks>
    /// <para class="body">
	///	The Group categorizes a set of data items within the UltraWebListBar control and may be expanded and collapsed.  
    /// Multiple Group objects may exist in the UltraWebListBar. 
	/// Groups contain Item objects in an Items collection.</para>
    /// </remarks>
    public class Group : KeyedObjectBase, IStateManager, INamingContainer, ICustomTypeDescriptor
    {
        /// <summary>
        /// StateBag key for AccessKey. The other properties use literal keys, and since the bag is
        /// case-sensitive each key must be spelled exactly as its getter and setter use it.
        /// </summary>
        private const string AccessKeyID = "A";

        /// <summary>
        /// Set when the group is added to a Groups collection, and null while detached. Control,
        /// Index, ID and VisibleIndex all go through it.
        /// </summary>
        internal Groups ownerGroups;
        /// <summary>
        /// Created in the constructor with this group as owner. It is exposed read-only through
        /// Items.
        /// </summary>
        internal Items  items;

        /// <summary>
        /// Returned by UserControl once the listbar has ensured its child controls. It is not
        /// assigned in this class.
        /// </summary>
        internal UserControl userControl;
        /// <summary>
        /// Created lazily by the HeaderAppearance getter. HasHeaderAppearance and TrackViewState
        /// test this field directly so that they do not force creation.
        /// </summary>
        private HeaderAppearance headerAppearance;

        private ITemplate template;
        /// <summary>
        /// Container that FindControl searches and that the UserControlUrl setter removes from the
        /// listbar's Controls. It is not assigned in this class.
        /// </summary>
        internal TemplateGroup templateGroup;
        /// <summary>
        /// Raised whenever Template or UserControlUrl changes, or by ReCreateChildControls, before
        /// the listbar is asked to ensure its child controls.
        /// </summary>
        internal bool   needCreateChildControl;
        /// <summary>
        /// When true, the next Template assignment skips the rebuild and clears this flag, so one
        /// internal assignment suppresses exactly one rebuild.
        /// </summary>
        internal bool   templateSetInternally;

        /// <summary>
        /// Set by the Expanded setter to ExpandedState or CollapsedState when the listbar has
        /// change validation on.
        /// </summary>
        internal PostChange postChangeGroupState;
        /// <summary>
        /// The seven Style fields start as empty instances, so the properties return non-null until
        /// a caller assigns null. The Has methods still test for null.
        /// </summary>
        internal Style	    groupStyle			= new Style();
        private Style	    defaultItemStyle	= new Style();
        private Style	    defaultItemSelectedStyle = new Style();
        private Style	    defaultItemHoverStyle = new Style();

        private Style		buttonStyle = new Style();
        private Style		buttonHoverStyle = new Style();
        private Style		buttonSelectedStyle = new Style();
        /// <summary>
        /// -1 means no visible position has been assigned. Used as the VisibleIndex result while
        /// detached, and saved in slot 9 only when it is 0 or more.
        /// </summary>
        internal int visibleIndex = -1;
        /// <summary>
        /// Set only by IStateManager.TrackViewState. It decides whether a lazily created bag or
        /// header appearance starts tracking at once.
        /// </summary>
        private bool isTrackingViewState;
        private System.Web.UI.StateBag _viewState;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        public Group() : base()
        {
            // Links the collection back to this group from the start.
            this.items = new Items(this);
            // Written before tracking starts, so a StateBag does not mark it dirty and it is not
            // saved. Every new instance, including one rebuilt on postback, therefore starts with
            // "Left", not the getter's "" fallback.
            this.TextAlign = "Left";
            // Default caption from the resource table. The other constructors overwrite it.
            this.Text = SR.GetString("GroupTextDefault");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class with the specified text.
        /// </summary>
        /// <param name="text">The text caption of the group.</param>
        public Group(string text) : this()
        {
            // Runs after the parameterless constructor, so the caption passed in replaces the
            // resource default.
            this.Text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class with the 
        /// specified text and key.
        /// </summary>
        /// <param name="text">The text caption of the group.</param>
        /// <param name="key">The key of the group.</param>
        public Group(string text, string key) : this(text)
        {
            // Stored in the StateBag under "Key" via the Key override.
            this.Key = key;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class with the 
        /// specified text and <see cref="Style"/>.
        /// </summary>
        /// <param name="text">The text caption of the group.</param>
        /// <param name="style">The <see cref="Style"/> for the group.</param>
        /// <remarks>
        /// <p class="body">
        /// The specified style will be copied to the <see cref="ButtonStyle"/>, <see cref="ButtonHoverStyle"/>,
        /// and <see cref="ButtonSelectedStyle"/>
        /// </p>
        /// </remarks>
        public Group(string text, Style style) : this(text)
        {
            // With a null style, all three button styles stay as the empty instances the field
            // initializers created.
            if (style != null)
            {
                // CopyFrom fills this group's own Style objects, so the three button styles are
                // separate instances from the argument.
                this.ButtonStyle.CopyFrom(style);
                this.ButtonHoverStyle.CopyFrom(style);
                this.ButtonSelectedStyle.CopyFrom(style);
            }
        }

 
        #endregion //Constructors
       
        #region Properties

        #region Appearance


        /// <summary>
        /// Gets or sets the tooltip for the <see cref="Group"/>.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Group_P_ToolTip")]
        
        public string ToolTip
        {
            get
            {
                // An unset tooltip reads as "" rather than null.
                object tooltip = this.ViewState["tooltip"];
                if (tooltip != null)
                    return (string)tooltip;

                return "";
            }

            set 
            {
                this.ViewState["tooltip"] = value;
            }
        }

        #endregion //Appearance

        #region Behavior
        /// <summary>
        /// Returns or sets whether the group is enabled.
        /// </summary>
        /// <remarks>
        /// Read/Write
        /// <p class="body">
		///	Indicates whether the group and all items in the group are enabled to respond to user interaction.  The default
        ///	value is true.  
		///	When disabled, the group's header and all items in the group will show the <see cref="Style"/>s from their respective
		/// DisabledStyle collections. </p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Group_P_Enabled")]
        public bool Enabled
        {
            get
            {
                object enabled = this.ViewState["enabled"];
                // Unset means enabled, so only an explicit false disables the group.
                return enabled == null || (bool)enabled;
            }

            set
            {
                this.ViewState["enabled"] = value;
            }
        }	

        #endregion //Behavior

        #region Data        
        
        [LocalizedDescription("LD_Group_P_UserControlUrl")]
        [DefaultValue(null)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Data")]
        public string UserControlUrl
        {
            get
            {
                object userControl = this.ViewState["UserControl"];
                if (userControl != null)
                    return (string)userControl;

                return null;
            }

            set
            {
                // Flags a rebuild when the new value differs from the stored string. For example,
                // stored "a.ascx" and new "b.ascx" gives true.
                needCreateChildControl = ((string)this.ViewState["UserControl"] != value);

                // Setting null or "" when nothing is stored changes nothing visible, so no rebuild
                // is flagged. Clearing a URL that was stored does keep the flag raised.
                if (value == null || value.Length == 0)
                    if (this.ViewState["UserControl"] == null)
                        needCreateChildControl = false;

                this.ViewState["UserControl"] = value;

                // If the template container is currently mounted in the listbar, it is removed and
                // the template dropped, then the listbar is asked to ensure its child controls so
                // the new content can be built.
                if (templateGroup != null && Control != null && Control.Controls != null && Control.Controls.Count > 0 && Control.Controls.Contains(templateGroup) )
                {
                    Control.Controls.Remove(templateGroup);
                    template = null;
                    Control.EnsureChildControls();
                }
            }
        }

        #endregion //Data

        #region Behavior
        
   

        [LocalizedDescription("LD_Group_P_Expanded")]
        [DefaultValue(true)]
        [HideFromType(ViewType.Listbar)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        public bool Expanded
        {
            get
            {
                object expanded = this.ViewState["Expanded"];
                // Unset reads as expanded.
                return expanded == null || (bool)expanded;
            }

            set
            {
                // Compares against the current value before it is overwritten at the end of the
                // setter, so only a real change is recorded. This happens only while attached to a
                // listbar whose postChangeValidate is On.
                if (this.Control != null  && this.Control.postChangeValidate == PostChange.On && this.Expanded != value)
                {
                    // Marks the listbar as having a pending group-state change. The direction is
                    // kept on this group.
                    this.Control.postChangeGroupState = PostChange.On;

                    this.postChangeGroupState = value ? PostChange.ExpandedState
                        : PostChange.CollapsedState;
                }

                this.ViewState["Expanded"] = value;
            }
        }

        /// <summary>
        /// Returns or sets a URL to navigate to when the user clicks the Group's Header.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        ///	Indicates a URL to navigate to when the user clicks the group's header.  By default,
        /// the group's header and its associated items will show the display the TargetUrl, postbacks will be suppressed,
        /// and the control will fire the BeforeHeaderClick event.
        /// If the <see cref="Infragistics.WebUI.UltraWebListbar.Item"/> 
        /// also specifies a TargetURL, the navigation generated by the item will take precedence.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_Group_P_TargetUrl")]
        [DefaultValue("")]
        [LocalizedCategory("LC_Behavior")]
        public string TargetUrl
        {
            get
            {
                // Unset reads as "", meaning no navigation URL.
                object url = this.ViewState["targetUrl"];
                if (url != null)
                    return (string)url;

                return "";
            }

            set
            {
                this.ViewState["targetUrl"] = value;
            }
        }        

        /// <summary>
        /// Returns or sets the frame that should be used when making TargetUrl navigations.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        ///	Indicates the frame that should be used when making TargetUrl navigations,
        ///	specified by the <see cref="Group.TargetUrl"/> property.
        ///	Set to _blank for popup windows, etc.</p>
        /// </remarks>
        [LocalizedDescription("LD_Group_P_TargetFrame")]
        [DefaultValue("")]
        [LocalizedCategory("LC_Behavior")]
        public string TargetFrame
        {
            get
            {
                // Unset reads as "", meaning no frame name.
                object frame = this.ViewState["targetFrame"];
                if (frame != null)
                    return (string)frame;

                return "";
            }

            set
            {
                this.ViewState["targetFrame"] = value;
            }
        }
        #endregion //Behavior

        #region Data
        /// <summary>
        /// Returns or sets an identifying string for this object.
        /// </summary>
        [LocalizedDescription("LD_Group_P_Key")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Data")]
        public override string Key
        {
            get
            {
                // Backed by the bag under "Key". It is also saved separately in slot 10 of
                // SaveViewState.
                object key = this.ViewState["Key"];
                if (key != null)
                    return (string)key;

                return "";
            }

            set
            {
                this.ViewState["Key"] = value;
            }
        }
      
        /// <summary>
        /// Returns or sets the caption text to be displayed in the row's caption area.
        /// </summary>
        [LocalizedDescription("LD_Group_P_Text")]
        [LocalizedCategory("LC_Appearance")]
        public string Text
        {
            get
            {
                // Unset reads as "". The constructors always store a caption, though.
                object text = this.ViewState["text"];
                if (text != null)
                    return (string)text;

                return "";
            }

            set
            {
                this.ViewState["text"] = value;
            }
        }

        #endregion //Data

        #region Behavior

        [LocalizedDescription("LD_Group_P_ItemSelectionStyle")]
        [LocalizedCategory("LC_Behavior")]
		[DefaultValue(ItemSelectionStyle.NotSet)]
		public ItemSelectionStyle ItemSelectionStyle
		{ 
			get
			{                
				// NotSet, also the unset value, makes ResolveItemSelectionStyle fall back to the
				// listbar's setting.
				object itemSelectionStyle = this.ViewState["itemSelectionStyle"];
				if ( itemSelectionStyle != null )
					return (ItemSelectionStyle)itemSelectionStyle;

                return ItemSelectionStyle.NotSet;
			}

			set
			{
                this.ViewState["itemSelectionStyle"] = value; 
			}
		}		

        /// <summary>
        /// Returns or sets a value that indicates whether an icon will be displayed adjacent to each item.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        ///	Use the ItemIconStyle property to enable icons to be displayed by default next to each item in this group (folder).
        /// By default, icons are not displayed for backwards compatibility.  
		///	When enabled, each group will display a closed folder icon.  If there are no items in the group, the icon will be 
		/// displayed with a red border around it.  Each item will display an icon, if available.  If no icon is available then the default
		/// icon specified by the ItemIconStyle property will be displayed.  See the <see cref="ItemIconStyle"/> enumeration for 
		/// files used by default.</p>
        /// </remarks>
        [LocalizedDescription("LD_Group_P_ItemIconStyle")]
        [LocalizedCategory("LC_Behavior")]
		[DefaultValue(ItemIconStyle.NotSet)]
		public ItemIconStyle ItemIconStyle
		{ 
			get
			{                
				// NotSet makes ResolveItemIconStyle use the listbar's ItemIconStyle.
				object itemIconStyle = this.ViewState["itemIconStyle"];
				if ( itemIconStyle != null )
					return (ItemIconStyle)itemIconStyle;

                return ItemIconStyle.NotSet ;
			}

			set
			{
				this.ViewState["itemIconStyle"] = value;
			}
		}
		
        /// <summary>
        /// Returns or sets a user-defined value that is set by the developer. 
        /// </summary>
        [LocalizedDescription("LD_Group_P_Tag")]
        [LocalizedCategory("LC_Data")]
        [TypeConverter(typeof(TagConverter))]
        [DefaultValue(null)]
        public object Tag
        {
            get
            {
                // Returns whatever object was stored, or null when unset.
                return this.ViewState["tag"];                
            }

            set
            {
                this.ViewState["tag"] = value;                
            }
        }
        #endregion //Behavior

        #region Data

        /// <summary>
        /// Returns or sets the horizontal alignment of the group's header.
        /// </summary>
        [LocalizedDescription("LD_Group_P_TextAlign")]
        [Editor(typeof(TextAlignEditor), typeof(UITypeEditor))]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string TextAlign
        {
            get
            {
                // Falls back to "" only if never written. The constructor stores "Left".
                object align = this.ViewState["textAlign"];
                if (align != null)
                    return (string)align;

                return "";
            }

            set
            {
                this.ViewState["textAlign"] = value;
            }
        }

        [LocalizedDescription("LD_Group_P_ImageTextAlign")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(typeof(ImageTextAlign), "NotSet")]
        public ImageTextAlign ImageTextAlign
        {
            get
            {
                // NotSet when unset.
                object align = this.ViewState["imageTextAlign"];
                if (align != null)
                    return (ImageTextAlign)align;

                return ImageTextAlign.NotSet;
            }

            set
            {
                this.ViewState["imageTextAlign"] = value;
            }
        }

        /// <summary>
        /// Returns or sets the vertical alignment of the items in the group
        /// </summary>
        [LocalizedDescription("LD_Group_P_ItemAlign")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("Center")]
        [Editor(typeof(TextAlignEditor), typeof(UITypeEditor))]
        public string ItemAlign
        {
            get
            {
                // Unset reads as "Center", matching the DefaultValue attribute.
                object align = this.ViewState["align"];
                if (align != null)
                    return (string)align;

                return "Center";
            }

            set
            {
                this.ViewState["align"] = value;
            }
        }

        #endregion //Data

        #region Behavior

        /// <summary>
        /// Returned the ID of this Group
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_Group_P_ID")]

        [Browsable(false)]
        public string ID
        {
            get
            {
                // Built from the position ownerGroups.index reports for this group; for example, 2
                // gives "Group_2". It dereferences ownerGroups, so the group must be attached.
                return "Group_" + this.ownerGroups.index(this);
            }
        }

        /// <summary>
        /// Gets or sets one character used as keyboard shortcut to focus the Group.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Group_AccessKey")]
        public string AccessKey
        {
            get
            {
                object accessKey = this.ViewState[Group.AccessKeyID];
                // Any stored value that is not a string, including null, reads as the empty
                // string.
                if ( !(accessKey is string) )
                    return string.Empty;

                return (string)accessKey;
            }         

            set
            {
                // null and "" are accepted. Two or more characters throw ArgumentException before
                // anything is stored.
                if ( value != null && value.Length > 1 )
                    throw new System.ArgumentException("Value should contain no more than 1 letter.");

                this.ViewState[Group.AccessKeyID] = value;
            }
        }

        #endregion //Behavior

        #region Data

        /// <summary>
        /// Returns the index of this Group in the Groups collection, or -1 if the Group is not in a collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Index
        {
            get
            {
                // The group's position in its owner's list, for example 0 for the first group.
                if (this.ownerGroups != null)
                    return this.ownerGroups.IndexOf(this);

                return -1;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Group_P_VisibleIndex")]
        [LocalizedCategory("LC_Advanced")]
        [DefaultValue(-1)]
        [HideFromType(ViewType.Listbar)]
        public int VisibleIndex
        {
            get
            {
                // A detached group has no listbar list to consult, so the cached field is
                // returned.
                if (ownerGroups == null)
                    return this.visibleIndex;
                int index = ownerGroups.IndexOf(this);
                // visibleIndicies on the listbar maps a group's collection position to its visible
                // position, with null where none is assigned.
                if (this.Control.visibleIndicies != null)
                {
                    // A non-null entry in this group's slot is the visible position to return.
                    if (this.Control.visibleIndicies.Count > index && this.Control.visibleIndicies[index] != null || ownerGroups == null)
                    {
                        return (int)this.Control.visibleIndicies[index];
                    }
                    else if (this.Control.visibleIndicies.Contains(index))
                    {
                        for (int i = 0; i < ownerGroups.Count; i++)
                        {
                            if (!this.Control.visibleIndicies.Contains(i))
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                }
                // The getter writes its result back through the setter, so the listbar's list
                // fills in as groups are read. Continuing the example, the list becomes [1, 0].
                this.VisibleIndex = index;
                return index;
            }

            set
            {
                // The shared list on the listbar is created on first assignment. The setter
                // therefore needs the group attached.
                if (this.Control.visibleIndicies == null)
                {
                    this.Control.visibleIndicies = new ArrayList();
                }

                // If another group's slot already holds this visible position, that slot is
                // cleared so no two groups share one. For example, list [0, 1] with group 0 set to
                // 1 becomes [0, null] here.
                int newIndex = this.Control.visibleIndicies.IndexOf(value);
                if (newIndex > -1)
                {
                    this.Control.visibleIndicies[newIndex] = null;
                }
                // Pads with nulls so this group's position is a valid slot. For example, Count 2
                // with Index 2 grows the list to [x, y, null].
                if (this.Index >= this.Control.visibleIndicies.Count)
                {
                    while (this.Control.visibleIndicies.Count <= this.Index)
                    {
                        this.Control.visibleIndicies.Add(null);
                    }
                }
                // Continuing the earlier example, [0, null] becomes [1, null]. Group 1 then reads
                // null, sees 1 already claimed, and takes 0.
                this.Control.visibleIndicies[ownerGroups.IndexOf(this)] = value;
                // Mirrors the value locally for the detached case and for slot 9 of SaveViewState.
                visibleIndex = value;
            }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TemplateGroup))]
        [TemplateInstance(TemplateInstance.Single)]
        public ITemplate Template
        {
            get
            {
                return this.template;
            }
            set
            {
                // The template is stored first, so the listbar rebuild that follows sees the new
                // value.
                this.template = value;

                // Rebuilds only when attached and the assignment is not internal. Otherwise the
                // internal flag is reset, so it guards only one assignment.
                if (Control != null && !templateSetInternally)
                {
                    needCreateChildControl = true;
                    Control.EnsureChildControls();
                }
                else
                    templateSetInternally = false;
            }
        }

        /// <summary>
        /// Forces the group's content to be rebuilt regardless of what changed. Requires the group
        /// to be attached, since Control is dereferenced.
        /// </summary>
        public void ReCreateChildControls()
        {
            needCreateChildControl = true;
            Control.EnsureChildControls();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_Group_P_HeaderAppearance")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [HideFromType(ViewType.Listbar)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeaderAppearance HeaderAppearance
        {
            get
            {
                // Created on first access. If the group is already tracking, the new object starts
                // tracking too, so later changes to it are saved.
                if (this.headerAppearance == null)
                {
                    this.headerAppearance = new HeaderAppearance();
                    if (this.IsTrackingViewState)
                        ((System.Web.UI.IStateManager)this.headerAppearance).TrackViewState();
                }

                return this.headerAppearance;
            }
            set
            {
                this.headerAppearance = value;
            }
        }

        #endregion //Data

        #region Appearance
        /// <summary>
        /// Header button style, saved in slot 3. ButtonSelectedStyle and ButtonHoverStyle use slots
        /// 2 and 1, and all three are seeded by the Group(string, Style) constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Group_P_ButtonStyle")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [HideFromType(ViewType.ExplorerBar)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }

            set
            {
                this.buttonStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Group_P_ButtonSelectedStyle")]        
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [HideFromType(ViewType.ExplorerBar)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style ButtonSelectedStyle
        {
            get
            {
                return this.buttonSelectedStyle;
            }

            set
            {
                this.buttonSelectedStyle = value;
            }
        }

        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_Group_P_ButtonHoverStyle")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [HideFromType(ViewType.ExplorerBar)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style ButtonHoverStyle
        {
            get
            {
                return this.buttonHoverStyle;
            }

            set
            {
                this.buttonHoverStyle = value;
            }
        }	
        #endregion //Appearance

        #region Item Defaults

        /// <summary>
        /// The item-default styles are saved in slots 6 (normal), 5 (selected) and 4 (hover) of the
        /// view-state array.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Group_P_DefaultItemStyle")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Item Defaults")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style DefaultItemStyle
        {

            get
            {
                return this.defaultItemStyle;
            }
            set
            {
                this.defaultItemStyle = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Group_P_DefaultItemSelectedStyle")]        
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Item Defaults")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style DefaultItemSelectedStyle
        {

            get
            {
                return this.defaultItemSelectedStyle;
            }
            set
            {
                this.defaultItemSelectedStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Group_P_DefaultItemHoverStyle")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Item Defaults")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style DefaultItemHoverStyle
        {

            get
            {
                return this.defaultItemHoverStyle;
            }
            set
            {
                this.defaultItemHoverStyle = value;
            }
        }

        /// <summary>
        /// Saved in slot 7 of the view-state array when HasGroupStyle is true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Group_P_GroupStyle")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style GroupStyle
        {
            get
            {
                return this.groupStyle;
            }
            set
            {
                this.groupStyle = value;
            }
        }

        #endregion //Item Defaults

        #region Accessor Properties

        /// <summary>
        /// Internally used to retrieve the owning Listbar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraWebListbar Control
        {
            get
            {
                // Null while detached. Members such as Expanded and FindControl check Control
                // before use; the Resolve methods, FindControl's first line, UserControl and the
                // VisibleIndex setter do not.
                if (this.ownerGroups == null)
                    return null;

                return this.ownerGroups.Control;
            }
        }
        #endregion //Accessor Properties

        [LocalizedDescription("LD_Group_P_UserControl")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserControl UserControl
        {
            get
            {
                // Lets the listbar create its child controls before the field is read.
                this.Control.EnsureChildControls();
                return this.userControl;
            }
        }

        [LocalizedDescription("LD_Group_P_Items")]
        [Editor("Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, Pelvalio.WebUI.UltraWebListbar.v6.2.Design, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedCategory("LC_Data")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Items Items
        {
            get
            {
                // Always the instance created in the constructor. There is no setter.
                return this.items;
            }
        }

        #endregion //Properties

        #region Has Methods
        /// <summary>
        /// A style counts as present when it is non-null and either has properties set or has a
        /// non-empty CssClass. These checks decide which view-state slots are filled and which
        /// styles SetDirty touches.
        /// </summary>
        internal bool HasDefaultItemStyle()
        {
            return this.DefaultItemStyle != null && (!this.DefaultItemStyle.IsEmpty() || HasCssClass(this.DefaultItemStyle));
        }

        internal bool HasDefaultItemHoverStyle()
        {
            return this.DefaultItemHoverStyle != null && (!this.DefaultItemHoverStyle.IsEmpty() || HasCssClass(this.DefaultItemHoverStyle));
        }

        internal bool HasDefaultItemSelectedStyle()
        {
            return  this.DefaultItemSelectedStyle != null && (!this.DefaultItemSelectedStyle.IsEmpty() || HasCssClass(this.DefaultItemSelectedStyle));
        }

        internal bool HasButtonStyle()
        {
            return this.ButtonStyle != null && (!this.ButtonStyle.IsEmpty() || HasCssClass(this.ButtonStyle));
        }

        internal bool HasButtonHoverStyle()
        {
            return this.ButtonHoverStyle != null && (!this.ButtonHoverStyle.IsEmpty() || HasCssClass(this.ButtonHoverStyle));
        }

        internal bool HasButtonSelectedStyle()
        {
            return this.ButtonSelectedStyle != null && (!this.ButtonSelectedStyle.IsEmpty() || HasCssClass(this.ButtonSelectedStyle));
        }

        internal bool HasGroupStyle()
        {
            return this.GroupStyle != null && (!this.GroupStyle.IsEmpty() || HasCssClass(this.GroupStyle));
        }

        internal bool HasHeaderAppearance()
        {
            // Tests the field, not the property, so asking does not create a header appearance.
            return this.headerAppearance != null && !this.headerAppearance.IsEmpty;
        }

        private bool HasCssClass(Style style)
        {
            // Null and "" both count as no class.
            return style.CssClass != null && style.CssClass.Length > 0;
        }
        #endregion //Has Methods


        #region Resolve

        internal ItemIconStyle ResolveItemIconStyle()
        {
            // NotSet defers to the listbar. Otherwise the group's own choice wins.
            if (this.ItemIconStyle == ItemIconStyle.NotSet)
                return this.Control.ItemIconStyle;
            else
                return this.ItemIconStyle;
        }

        internal ItemSelectionStyle ResolveItemSelectionStyle()
        {
            // Same fallback as ResolveItemIconStyle, applied to the selection style.
            if (this.ItemSelectionStyle == ItemSelectionStyle.NotSet)
                return this.Control.ItemSelectionStyle;
            else
                return ItemSelectionStyle;

        }
        #endregion
        public Control FindControl(string id)
        {
            // Ensures child controls exist before searching, so controls built from the template
            // can be found.
            this.Control.EnsureChildControls();

            Control control = null;
            // Searches only inside the template container. Returns null if the container is
            // absent, has no children, or lacks the id.
            if (this.templateGroup != null && this.templateGroup.HasControls())
                control = this.templateGroup.FindControl(id);

            return control;
        }

        #region Infrastructure

        /// <summary>
        /// Returns a string indicating the value of this object. For internal use only.
        /// </summary>
        public override string ToString()
        {
            // For example, Text "Inbox" gives Group - "Inbox".
            return "Group - \"" + this.Text + "\"";
        }

        public void Reset()
        {
            // Dropping the bag makes every bag-backed property read its fallback again (Text "",
            // Expanded true, and so on). The next access creates a fresh bag, which tracks if the
            // group is tracking. Styles and the header appearance are left unchanged.
            this._viewState = null;
            this.Items.Clear();
        }

        #region ViewState Accessors

        protected bool IsTrackingViewState
        {
            get { return this.isTrackingViewState; }
            set { this.isTrackingViewState = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
                if (this._viewState == null)
                {
                    // false means case-sensitive keys, so "Key" and "key" would be different
                    // entries.
                    this._viewState = new System.Web.UI.StateBag(false);

                    // A bag created after tracking began must track at once, or values set into it
                    // would not be dirty and would be lost on save.
                    if (this.IsTrackingViewState)
                    {
                        ((System.Web.UI.IStateManager)this._viewState).TrackViewState();
                    }
                }

                return this._viewState;
            }
        }

        #endregion

        internal void SetDirty()
        {
            // Marking every key dirty makes the whole bag be saved, including values written
            // before tracking began, such as the constructor defaults.
            if (this._viewState != null)
            {
                ICollection keyCollection = this._viewState.Keys;
                foreach (string key in keyCollection)
                    this._viewState.SetItemDirty(key, true);
            }

            // Only styles with content are marked, matching the slots SaveViewState fills.
            if (this.HasButtonHoverStyle())
                this.ButtonHoverStyle.SetDirty();

            if (this.HasButtonSelectedStyle())
                this.ButtonSelectedStyle.SetDirty();

            if (this.HasButtonStyle())
                this.ButtonStyle.SetDirty();

            if (this.HasDefaultItemHoverStyle())
                this.DefaultItemHoverStyle.SetDirty();

            if (this.HasDefaultItemSelectedStyle())
                this.DefaultItemSelectedStyle.SetDirty();

            if (this.HasDefaultItemStyle())
                this.DefaultItemStyle.SetDirty();

            if (this.HasGroupStyle())
                this.GroupStyle.SetDirty();

            if (this.HasHeaderAppearance())
                this.HeaderAppearance.SetDirty();

            // Cascades to each item so the whole group is saved.
            if (this.items != null && this.items.Count > 0)
            {
                foreach (Item item in this.items)
                    item.SetDirty();
            }
        }

        bool System.Web.UI.IStateManager.IsTrackingViewState
        {
            // Explicit interface implementation exposing the protected flag.
            get { return this.IsTrackingViewState; }
        }

        void System.Web.UI.IStateManager.LoadViewState(object savedState)
        {
            // The URL is captured before loading, so a URL change carried by the loaded state can
            // be detected at the end.
            string userControlUrl = this.UserControlUrl;
            object[] myState = null;
            if (savedState == null)
                return;

            myState = (object[])savedState;
            // Requires exactly the 12 slots SaveViewState produces. Any other length throws
            // ArgumentException.
            if (myState.Length != 12)
                throw new ArgumentException("Invalid ViewState");

            // Slot order: 0 bag, 1-3 button hover/selected/normal, 4-6 item hover/selected/normal,
            // 7 GroupStyle, 8 Items, 9 visible index, 10 Key, 11 header appearance. A null slot
            // leaves that member as it is.
            if (myState[0] != null)
                ((System.Web.UI.IStateManager)this.ViewState).LoadViewState(myState[0]);

            if (myState[1] != null)
                ((System.Web.UI.IStateManager)this.ButtonHoverStyle).LoadViewState(myState[1]);

            if (myState[2] != null)
                ((System.Web.UI.IStateManager)this.ButtonSelectedStyle).LoadViewState(myState[2]);

            if (myState[3] != null)
                ((System.Web.UI.IStateManager)this.ButtonStyle).LoadViewState(myState[3]);

            if (myState[4] != null)
                ((System.Web.UI.IStateManager)this.DefaultItemHoverStyle).LoadViewState(myState[4]);

            if (myState[5] != null)
                ((System.Web.UI.IStateManager)this.DefaultItemSelectedStyle).LoadViewState(myState[5]);

            if (myState[6] != null)
                ((System.Web.UI.IStateManager)this.DefaultItemStyle).LoadViewState(myState[6]);

            if (myState[7] != null)
                ((System.Web.UI.IStateManager)this.GroupStyle).LoadViewState(myState[7]);

            if (myState[8] != null)
                ((System.Web.UI.IStateManager)this.Items).LoadViewState(myState[8]);

            // Goes through the setter, which writes into the listbar's visibleIndicies list. The
            // group must be attached when slot 9 holds a value.
            if (myState[9] != null)
                this.VisibleIndex = (int)myState[9];

            if (myState[10] != null)
            {
                // Key travels in slot 10 as well as in the bag, and is written back into the bag
                // through the property.
                this.Key = (string)myState[10];
            }

            // The getter creates the header appearance if needed before loading into it.
            if (myState[11] != null)
                ((System.Web.UI.IStateManager)this.HeaderAppearance).LoadViewState(myState[11]);

            // When the loaded state changed the URL, for example from "a.ascx" to "b.ascx", the
            // URL is set to "" and back. The two assignments run the setter's comparisons, which
            // flag a rebuild and unmount any current template container.
            if (userControlUrl != UserControlUrl)
            {
                userControlUrl = this.UserControlUrl;
                this.UserControlUrl = "";
                this.UserControlUrl = userControlUrl;
            }
        }

        object System.Web.UI.IStateManager.SaveViewState()
        {
            // Always returns a 12-element array. Slots for empty members stay null, and
            // LoadViewState skips null slots.
            object[] myState = new object[12];
            // Reads the field so saving does not create an empty bag.
            if (this._viewState != null)
                myState[0] = ((IStateManager)this._viewState).SaveViewState();

            if (this.HasButtonHoverStyle())
                myState[1] = ((System.Web.UI.IStateManager)this.ButtonHoverStyle).SaveViewState();

            if (this.HasButtonSelectedStyle())
                myState[2] = ((System.Web.UI.IStateManager)this.ButtonSelectedStyle).SaveViewState();

            if (this.HasButtonStyle())
                myState[3] = ((System.Web.UI.IStateManager)this.ButtonStyle).SaveViewState();

            if (this.HasDefaultItemHoverStyle())
                myState[4] = ((System.Web.UI.IStateManager)this.DefaultItemHoverStyle).SaveViewState();

            if (this.HasDefaultItemSelectedStyle())
                myState[5] = ((System.Web.UI.IStateManager)this.DefaultItemSelectedStyle).SaveViewState();

            if (this.HasDefaultItemStyle())
                myState[6] = ((System.Web.UI.IStateManager)this.DefaultItemStyle).SaveViewState();

            if (this.HasGroupStyle())
                myState[7] = ((System.Web.UI.IStateManager)this.GroupStyle).SaveViewState();

            if (this.Items != null)
                myState[8] = ((System.Web.UI.IStateManager)this.Items).SaveViewState();

            // A visible index of -1 means unassigned, so it is left null and not restored.
            if (this.visibleIndex > -1)
                myState[9] = this.visibleIndex;

            // Saved on every call, even when it is "".
            myState[10] = this.Key;

            if (this.HasHeaderAppearance())
                myState[11] = ((System.Web.UI.IStateManager)this.HeaderAppearance).SaveViewState();

            return myState;
        }

        void System.Web.UI.IStateManager.TrackViewState()
        {
            // Set first, so a bag or header appearance created lazily later starts tracking too.
            this.IsTrackingViewState = true;

            // Fields are tested rather than properties so that tracking does not create members
            // that do not yet exist.
            if (this._viewState != null)
                ((System.Web.UI.IStateManager)this._viewState).TrackViewState();

            if (this.buttonHoverStyle != null)
                ((System.Web.UI.IStateManager)this.ButtonHoverStyle).TrackViewState();

            if (this.buttonSelectedStyle != null)
                ((System.Web.UI.IStateManager)this.ButtonSelectedStyle).TrackViewState();

            if (this.buttonStyle != null)
                ((System.Web.UI.IStateManager)this.ButtonStyle).TrackViewState();

            if (this.defaultItemHoverStyle != null)
                ((System.Web.UI.IStateManager)this.DefaultItemHoverStyle).TrackViewState();

            if (this.defaultItemSelectedStyle != null)
                ((System.Web.UI.IStateManager)this.DefaultItemSelectedStyle).TrackViewState();

            if (this.defaultItemStyle != null)
                ((System.Web.UI.IStateManager)this.DefaultItemStyle).TrackViewState();
           
            if (this.groupStyle != null)
                ((System.Web.UI.IStateManager)this.GroupStyle).TrackViewState();

            if (this.items != null)
                ((System.Web.UI.IStateManager)this.Items).TrackViewState();

            if (this.headerAppearance != null)
                ((System.Web.UI.IStateManager)this.HeaderAppearance).TrackViewState();
        }
        #endregion //Infrastructure

        internal void setReferences()
        {
            // Points the items collection back at this group, then delegates to
            // Items.setReferences.
            this.Items.ownerGroup = this;
            this.Items.setReferences();
        }

        #region ICustomTypeDescriptor Members

        System.ComponentModel.AttributeCollection System.ComponentModel.ICustomTypeDescriptor.GetAttributes()
        {
            // This method and the other members that only delegate pass true to TypeDescriptor,
            // which skips this custom descriptor. That avoids recursing back into these methods.
            return TypeDescriptor.GetAttributes(this, true);
        }

        string System.ComponentModel.ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        string System.ComponentModel.ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        TypeConverter System.ComponentModel.ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        PropertyDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        object System.ComponentModel.ICustomTypeDescriptor.GetEditor(Type type)
        {
            return TypeDescriptor.GetEditor(this, type, true);
        }

        EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents(Attribute[] attribs)
        {
            return TypeDescriptor.GetEvents(this, attribs, true);
        }

        PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
        {
            // A property is dropped only when it carries HideFromType, the listbar is sited in
            // design mode, and the listbar's ViewType equals the hidden-from value. For example,
            // Expanded disappears in the designer when ViewType is Listbar, and ButtonStyle when
            // it is ExplorerBar. At run time every property is kept.
            PropertyDescriptorCollection return_value = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this, true))
            {
                if (pd.Attributes != null)
                {
                    Attribute attr = pd.Attributes[typeof(HideFromTypeAttribute)];
                    if (attr != null && Control != null && Control.Site != null && Control.Site.DesignMode)
                    {
                        if (((HideFromTypeAttribute)attr).hiddenFrom != Control.ViewType)
                        {
                            return_value.Add(pd);
                        }
                    }
                    else
                        return_value.Add(pd);
                }
                else
                    return_value.Add(pd);
            }
            return return_value;
        }

        PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties(Attribute[] attribs)
        {
            PropertyDescriptorCollection return_value = new PropertyDescriptorCollection(null);
            // Same filtering as the parameterless overload, applied after TypeDescriptor has
            // filtered by the given attributes.
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this, attribs, true))
            {
                if (pd.Attributes != null)
                {
                    Attribute attr = pd.Attributes[typeof(HideFromTypeAttribute)];
                    if (attr != null && Control != null && Control.Site != null && Control.Site.DesignMode)
                    {
                        if (((HideFromTypeAttribute)attr).hiddenFrom != Control.ViewType)
                        {
                            return_value.Add(pd);
                        }
                    }
                    else
                        return_value.Add(pd);
                }
                else
                    return_value.Add(pd);
            }
            return return_value;
        }

        object System.ComponentModel.ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Descriptors act directly on this group instance.
            return this;
        }

        #endregion
    }
}
