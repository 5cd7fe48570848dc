using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Web.UI;


using Infragistics.Web.UI;

using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Represents the class that contains a collection of client events for <see cref="WebDataTree"/>.
	/// </summary> 
	public class DataTreeClientEvents : ClientEventsBase
	{
		/// <summary>
		/// Each ID is the slot of one client event name, and the constants are consecutive starting
		/// at 3. The order of _namesLocal lines up with them: the first name, KeyDown, pairs with
		/// 3, and the last, NodeRemoved, pairs with 44. Inserting a name in the middle of the list
		/// without renumbering every later ID would tie properties to the wrong event names.
		/// </summary>
		private const int KeyDownID							= 3;
        private const int KeyPressID						= 4;
        private const int KeyUpID							= 5;
		private const int NodeClickID						= 6;
		private const int NodeCollapsedID					= 7;
		private const int NodeCollapsingID					= 8;
		private const int NodeExpandedID					= 9;
		private const int NodeExpandingID					= 10;
		private const int NodeHoveredID						= 11;
		private const int NodeUnhoveredID					= 12;
		private const int NodePopulatedID					= 13;
		private const int NodePopulatingID					= 14;
		private const int NodeEditingEnteredID				= 15;
		private const int NodeEditingEnteringID				= 16;
		private const int NodeEditingExitedID				= 17;
		private const int NodeEditingExitingID				= 18;
		private const int NodeEditingTextChangedID			= 19;
		private const int NodeEditingTextChangingID			= 20;
		private const int SelectionChangedID				= 21;
		private const int SelectionChangingID				= 22;		
		private const int DragStartID						= 23;
		private const int DragEnterID						= 24;
		private const int DragMoveID						= 25;
		private const int DragLeaveID						= 26;
		private const int DragEndID							= 27;
		private const int DragCancelID						= 28;
		private const int NodeDroppingID					= 29;
		private const int NodeDroppedID						= 30;
		private const int ActivationChangedID				= 31;
		private const int ActivationChangingID				= 32;
		private const int CheckBoxSelectionChangedID		= 33;
		private const int NodeCheckingID					= 34;
		private const int DataBindingID						= 35;
        private const int DataBoundID						= 36;
		private const int NodeRenderingID					= 37;
		private const int NodeRenderedID					= 38;        
		private const int NodeCollectionRenderingID			= 39;        
		private const int NodeCollectionRenderedID			= 40;		
		private const int NodeAddingID						= 41;        
		private const int NodeAddedID						= 42;        
		private const int NodeRemovingID					= 43;        
		private const int NodeRemovedID						= 44;        

		/// <summary>
		/// The 42 event IDs run from 3 through 44 with no gaps, so 44 - 3 + 1 = 42 entries,
		/// matching the length of _namesLocal. Adding or removing an event means changing this
		/// count together with the list and the ID constants.
		/// </summary>
		private const int NumberOfPropertiesLocal			= 42;
		/// <summary>
		/// A constant value that specifies the exact number of the elements in _names array that DataTreeClientEvents class has.
		/// </summary>
		protected const int NumberOfProperties				= 45;

		/// <summary>
		/// Set only by the owner constructor and stays null for an instance built with the
		/// parameterless constructor. PostBackAction reads it, and while it is null no event posts
		/// back.
		/// </summary>
		private WebDataTree _dataTree;

		#region String array of names            

		/// <summary>
		/// The order here must match the ID constants above. Static and shared by every instance,
		/// so it must not be changed at run time.
		/// </summary>
		private static string[] _namesLocal = new string[] { 
			"KeyDown",
			"KeyPress",
			"KeyUp",
			"NodeClick",
			"NodeCollapsed",
			"NodeCollapsing",
			"NodeExpanded",
			"NodeExpanding",
			"NodeHovered",
			"NodeUnhovered",
			"NodePopulated",
			"NodePopulating",
			"NodeEditingEntered",
			"NodeEditingEntering",
			"NodeEditingExited",
			"NodeEditingExiting",
			"NodeEditingTextChanged",
			"NodeEditingTextChanging",
			"SelectionChanged",
			"SelectionChanging",			
			"DragStart",
			"DragEnter",
			"DragMove",
			"DragLeave",
			"DragEnd",
			"DragCancel",
			"NodeDropping",
			"NodeDropped",
			"ActivationChanged",
			"ActivationChanging",
			"CheckBoxSelectionChanged",
			"NodeChecking",			
			"DataBinding",
			"DataBound",
			"NodeRendering",
			"NodeRendered",
			"NodeCollectionRendering",
			"NodeCollectionRendered",
			"NodeAdding",
			"NodeAdded",
			"NodeRemoving",
			"NodeRemoved" };        
		#endregion

		/// <summary>
        /// Initializes new instance of the <see cref="DataTreeClientEvents"/> class.
        /// </summary>
        public DataTreeClientEvents()
			: base( null, false )
        {
			// The parameterless constructor passes no owner and leaves _dataTree null, so every
			// event of such an instance reports AutoPostBackFlag.Off.
			this.AddNames( _namesLocal );
        }

		/// <summary>
		/// Initializes new instance of the DataTreeClientEvents class.
		/// </summary>
		/// <param name="owner">The owner of DataTreeClientEvents instance. The client events of this instance should be available to the owner</param>
		/// <param name="trackViewState">Specifies whether the instance is will track its view state</param>
        public DataTreeClientEvents( WebDataTree owner, bool trackViewState ) 
			: base( owner, trackViewState )
        {
			// The names are added in both constructors so that every instance has the full set of
			// slots, whichever constructor built it.
			this.AddNames( _namesLocal );
			// The owner is kept so that PostBackAction can read its AutoPostBackFlags. It may be
			// null if a caller passes null.
			_dataTree = owner;
        }

		#region KeyDown

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's KeyDown client event occurs
		/// </summary>
		/// <seealso cref="KeyPress" />
		/// <seealso cref="KeyUp" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_KeyDown")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView( true )]
		public string KeyDown
        {
			get 
			{
                // Reads the slot that KeyDownID names. The DefaultValue attribute above declares
                // an empty string as the value for no handler.
                return GetProperty( KeyDownID );
			}
			set 
			{
                // Stores into the same slot the getter reads. Every event property follows this
                // pattern, and each one must use its own ID constant in both accessors.
                SetProperty( KeyDownID, value );
			}
		}

		#endregion //KeyDown

		#region KeyPress

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's KeyPress client event occurs
		/// </summary>
		/// <seealso cref="KeyDown" />
		/// <seealso cref="KeyUp" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_KeyPress")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string KeyPress
		{
			get 
			{
				return GetProperty( KeyPressID );
			}
			set 
			{
				SetProperty( KeyPressID, value );
			}
		}

		#endregion //KeyPress

		#region KeyUp

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's KeyUp client event occurs
		/// </summary>
		/// <seealso cref="KeyDown" />
		/// <seealso cref="KeyPress" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_KeyUp")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string KeyUp
		{
			get 
			{
				return GetProperty( KeyUpID );
			}
			set 
			{
				SetProperty( KeyUpID, value );
			}
		}

		#endregion //KeyUp
  
		#region NodeClick

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeClick client event occurs
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeClick")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeClick
		{
			get 
			{
                // Of the events read so far, NodeClick is the first one that PostBackAction maps
                // to an owner flag.
                return GetProperty( NodeClickID );
			}
			set 
			{
                SetProperty( NodeClickID, value );
			}
		}

		#endregion //NodeClick

		#region NodeCollapsed

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeCollapsed client event occurs
		/// </summary>
		/// <seealso cref="NodeCollapsing" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeCollapsed")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeCollapsed
		{
			get 
			{
                // NodeCollapsed can cause a postback through the owner's AutoPostBackFlags.
                // NodeCollapsing has no mapping and never does.
                return GetProperty( NodeCollapsedID );
			}
			set 
			{
                SetProperty( NodeCollapsedID, value );
			}
		}

		#endregion //NodeCollapsed

		#region NodeCollapsing

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeCollapsing client event occurs
		/// </summary>
		/// <seealso cref="NodeCollapsed" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeCollapsing")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeCollapsing
		{
			get 
			{
                // This is the "before" half of the collapse pair. It has no postback mapping, so
                // it only runs on the client.
                return GetProperty( NodeCollapsingID );
			}
			set 
			{
                SetProperty( NodeCollapsingID, value );
			}
		}

		#endregion //NodeCollapsing

		#region NodeExpanded

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeExpanded client event occurs
		/// </summary>
		/// <seealso cref="NodeExpanding" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeExpanded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeExpanded
		{
			get 
			{
				// NodeExpanded is mapped in PostBackAction. NodeExpanding is not.
				return GetProperty( NodeExpandedID );
			}
			set 
			{
				SetProperty( NodeExpandedID, value );
			}
		}

		#endregion //NodeExpanded

		#region NodeExpanding

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeExpanding client event occurs
		/// </summary>
		/// <seealso cref="NodeExpanded" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeExpanding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeExpanding
		{
			get 
			{
                // No postback mapping, so this event only runs on the client.
                return GetProperty( NodeExpandingID );
			}
			set 
			{
                SetProperty( NodeExpandingID, value );
			}
		}

		#endregion //NodeExpanding

		#region NodeHovered

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeHovered client event occurs
		/// </summary>
		/// <seealso cref="NodeUnhovered" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeHovered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeHovered
		{
			get 
			{
                return GetProperty( NodeHoveredID );
			}
			set 
			{
                SetProperty( NodeHoveredID, value );
			}
		}

		#endregion //NodeHovered

		#region NodeUnhovered

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeUnhovered client event occurs
		/// </summary>
		/// <seealso cref="NodeHovered" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeUnhovered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeUnhovered
		{
			get 
			{
                return GetProperty( NodeUnhoveredID );
			}
			set 
			{
                SetProperty( NodeUnhoveredID, value );
			}
		}

		#endregion //NodeUnhovered

		#region NodePopulated

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodePopulated client event occurs
		/// </summary>
		/// <seealso cref="NodePopulating" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodePopulated")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodePopulated
		{
			get 
			{
                return GetProperty( NodePopulatedID );
			}
			set 
			{
                SetProperty( NodePopulatedID, value );
			}
		}

		#endregion //NodePopulated

		#region NodePopulating

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodePopulating client event occurs
		/// </summary>
		/// <seealso cref="NodePopulated" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodePopulating")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodePopulating
		{
			get 
			{
                return GetProperty( NodePopulatingID );
			}
			set 
			{
                SetProperty( NodePopulatingID, value );
			}
		}

		#endregion //NodePopulating

		#region NodeEditingEntered

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeEditingEntered client event occurs
		/// </summary>
		/// <seealso cref="NodeEditingExited" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="NodeEditingEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeEditingEntered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.NodeEditingEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeEditingEntered
		{
			get 
			{
                // Editing entered and exited have no postback mapping. Of the editing events, only
                // NodeEditingTextChanged can post back.
                return GetProperty( NodeEditingEnteredID );
			}
			set 
			{
                SetProperty( NodeEditingEnteredID, value );
			}
		}

		#endregion //NodeEditingEntered

		#region NodeEditingEntering

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeEditingEntering client event occurs
		/// </summary>
		/// <seealso cref="NodeEditingExiting" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="CancelNodeEditingEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeEditingEntering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.CancelNodeEditingEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeEditingEntering
		{
			get 
			{
                // The arguments declared for this event are CancelNodeEditingEventArgs, unlike the
                // plain NodeEditingEventArgs of NodeEditingEntered.
                return GetProperty( NodeEditingEnteringID );
			}
			set 
			{
                SetProperty( NodeEditingEnteringID, value );
			}
		}

		#endregion //NodeEditingEntering

		#region NodeEditingExited

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeEditingExited client event occurs
		/// </summary>
		/// <seealso cref="NodeEditingEntered" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="NodeEditingEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeEditingExited")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.NodeEditingEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeEditingExited
		{
			get 
			{
                return GetProperty( NodeEditingExitedID );
			}
			set 
			{
                SetProperty( NodeEditingExitedID, value );
			}
		}

		#endregion //NodeEditingExited

		#region NodeEditingExiting

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeEditingExiting client event occurs
		/// </summary>
		/// <seealso cref="NodeEditingEntering" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="CancelNodeEditingEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeEditingExiting")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.CancelNodeEditingEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeEditingExiting
		{
			get 
			{
                return GetProperty( NodeEditingExitingID );
			}
			set 
			{
                SetProperty( NodeEditingExitingID, value );
			}
		}

		#endregion //NodeEditingExiting

        #region NodeEditingTextChanged

        /// <summary>
        /// The function name or the function body of the client function that will be called when the node's text has been changed.
        /// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeEditingTextChanged")]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.TextChangeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeEditingTextChanged
		{
            get
            {
                // Uses this.GetProperty; this is the same call as the unqualified form in the
                // other properties.
                return this.GetProperty(NodeEditingTextChangedID);
            }
            set
            {
                // NodeEditingTextChanged is one of the nine events that PostBackAction maps to an
                // owner flag.
                this.SetProperty(NodeEditingTextChangedID, value);
            }
		}

        #endregion

        #region NodeEditingTextChanging

        /// <summary>
        /// The function name or the function body of the client function that will be called when the node's text changes.
        /// </summary>
		[LocalizedDescription("LD_DT_CE_NodeEditingTextChanging")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.TextChangeEventArgs")]
		[SwitchToDesignView(true)]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string NodeEditingTextChanging
		{
            get
            {
                // The "changing" counterpart has no postback mapping, so it never posts back on
                // its own.
                return this.GetProperty(NodeEditingTextChangingID);
            }
            set
            {
                this.SetProperty(NodeEditingTextChangingID, value);
            }
        }

        #endregion

		#region SelectionChanged

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's SelectionChanged client event occurs
		/// </summary>
		[DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_DT_CE_SelectionChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeSelectionEventArgs")]
		[SwitchToDesignView( true )]
		public string SelectionChanged
		{
			get 
			{
				// SelectionChanged can post back through the owner's flag. SelectionChanging
				// cannot.
				return GetProperty( SelectionChangedID );
			}
			set 
			{
				SetProperty( SelectionChangedID, value );
			}
		}

		#endregion //SelectionChanged

		#region SelectionChanging

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's SelectionChanging client event occurs
		/// </summary>
		[DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_DT_CE_SelectionChanging")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeSelectionEventArgs")]
		[SwitchToDesignView( true )]
		public string SelectionChanging
		{
			get 
			{
				return GetProperty( SelectionChangingID );
			}
			set 
			{
				SetProperty( SelectionChangingID, value );
			}
		}

        #endregion //SelectionChanging

        #region CheckBoxSelectionChanged

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's CheckBoxSelectionChanged client event occurs
		/// </summary>
		[DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_DT_CE_CheckBoxSelectionChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeCheckBoxSelectionEventArgs")]
		[SwitchToDesignView( true )]
		public string CheckBoxSelectionChanged
		{
			get 
			{
				// CheckBoxSelectionChanged is mapped in PostBackAction. NodeChecking is not.
				return GetProperty( CheckBoxSelectionChangedID );
			}
			set 
			{
				SetProperty( CheckBoxSelectionChangedID, value );
			}
		}

		#endregion //CheckBoxSelectionChanged

		#region NodeChecking

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's NodeChecking client event occurs
		/// </summary>
		[DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_DT_CE_NodeChecking")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView( true )]
		public string NodeChecking
		{
			get 
			{
				// NodeChecking's declared arguments are DataTreeNodeEventArgs, not the checkbox
				// selection type used by CheckBoxSelectionChanged.
				return GetProperty( NodeCheckingID );
			}
			set 
			{
				SetProperty( NodeCheckingID, value );
			}
		}

		#endregion //NodeChecking

		#region DragStart

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's DragStart client event occurs
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragMoveEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragStart")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragMoveEventArgs")]
		[SwitchToDesignView(true)]
		public string DragStart
		{
			get 
			{
                // None of the drag events (start, enter, move, leave, end, cancel) has a postback
                // mapping. Of the drop events, only NodeDropped can post back.
                return GetProperty( DragStartID );
			}
			set 
			{
                SetProperty( DragStartID, value );
			}
		}

		#endregion //DragStart

		#region DragMove

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the dragged node drags though the tree's area
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragMoveEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragOver")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragMoveEventArgs")]
		[SwitchToDesignView(true)]
		public string DragMove
		{
			get 
			{
                // This property is placed after DragStart, but its ID is 25, after DragEnterID.
                // Property order in this file does not set slot order; only the ID values and the
                // _namesLocal order do.
                return GetProperty( DragMoveID );
			}
			set 
			{
                SetProperty( DragMoveID, value );
			}
		}

		#endregion //DragMove

		#region DragEnter

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the dragged node is dragged into the tree's area
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragDropEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragEnter")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
		[SwitchToDesignView(true)]
		public string DragEnter
		{
			get 
			{
                return GetProperty( DragEnterID );
			}
			set 
			{
                SetProperty( DragEnterID, value );
			}
		}

		#endregion //DragEnter

		#region DragLeave

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the dragged node is dragged out of the tree's area
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragDropEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragLeave")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
		[SwitchToDesignView(true)]
		public string DragLeave
		{
			get 
			{
                return GetProperty( DragLeaveID );
			}
			set 
			{
                SetProperty( DragLeaveID, value );
			}
		}

		#endregion //DragLeave

		#region DragEnd

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the dragend occurs
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragDropEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragEnd")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
		[SwitchToDesignView(true)]
		public string DragEnd
		{
			get 
			{
                return GetProperty( DragEndID );
			}
			set 
			{
                SetProperty( DragEndID, value );
			}
		}

		#endregion //DragEnd

		#region DragCancel

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when drag operation is canceled or fails
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragDropEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragCancel")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
		[SwitchToDesignView(true)]
		public string DragCancel
		{
			get 
			{
                return GetProperty( DragCancelID );
			}
			set 
			{
                SetProperty( DragCancelID, value );
			}
		}

		#endregion //DragCancel

		#region NodeDropped

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the drag operation is finished successfully
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragDropEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragDroped")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeDropped
		{
			get 
			{
                // NodeDropped is the only drag-and-drop event that PostBackAction maps to an owner
                // flag.
                return GetProperty( NodeDroppedID );
			}
			set 
			{
                SetProperty( NodeDroppedID, value );
			}
		}

		#endregion //NodeDropped

		#region NodeDropping

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the dragged node is about to be dropped
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeDragDropEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DragDroping")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeDropping
		{
			get 
			{
                // NodeDropping has ID 29, one below NodeDroppedID, even though its property
                // appears after NodeDropped in this file.
                return GetProperty( NodeDroppingID );
			}
			set 
			{
                SetProperty( NodeDroppingID, value );
			}
		}

		#endregion //NodeDropping

		#region ActivationChanged

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's ActivationChanged client event occurs
		/// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_ActivationChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeActivationEventArgs")]
		[SwitchToDesignView(true)]
		public string ActivationChanged
		{
			get 
			{
                // Neither activation event has a postback mapping.
                return GetProperty( ActivationChangedID );
			}
			set 
			{
                SetProperty( ActivationChangedID, value );
			}
		}

		#endregion //ActivationChanged

		#region ActivationChanging

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree's ActivationChanging client event occurs
		/// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_ActivationChanging")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeActivationEventArgs")]
		[SwitchToDesignView(true)]
		public string ActivationChanging
		{
			get 
			{
                return GetProperty( ActivationChangingID );
			}
			set 
			{
                SetProperty( ActivationChangingID, value );
			}
		}

		#endregion //ActivationChanging

		#region DataBinding

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree is generating its dom
		/// </summary>
		/// <seealso cref="DataBound" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeRangeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DataBinding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
		[SwitchToDesignView(true)]
		public string DataBinding
		{
			get 
			{
                // DataBinding and DataBound declare DataTreeNodeRangeEventArgs as their arguments,
                // as the node collection rendering events do. The single-node events use
                // DataTreeNodeEventArgs instead.
                return GetProperty( DataBindingID );
			}
			set 
			{
                SetProperty( DataBindingID, value );
			}
		}

		#endregion //DataBinding

		#region DataBound

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the tree is rendering the its dom
		/// </summary>
		/// <seealso cref="DataBinding" />
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeRangeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_DataBound")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
		[SwitchToDesignView(true)]
		public string DataBound 
		{
			get 
			{
                return GetProperty( DataBoundID );
			}
			set 
			{
                SetProperty( DataBoundID, value );
			}
		}

		#endregion //DataBound

		#region NodeRendering

		/// <summary>
		/// Occurs before rendering the node.
		/// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeRendering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
		public string NodeRendering
		{
			get
			{
				// The rendering events have no postback mapping.
				return this.GetProperty( NodeRenderingID );
			}
			set
			{
				this.SetProperty( NodeRenderingID, value );
			}
		}

		#endregion //NodeRendering

		#region NodeRendered

		/// <summary>
		/// Occurs after rendering the node.
		/// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeRendered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeRendered
		{
			get
			{
				return this.GetProperty( NodeRenderedID );
			}
			set
			{
				this.SetProperty( NodeRenderedID, value );
			}
		}

		#endregion //NodeRendered

		#region NodeCollectionRendering

		/// <summary>
		/// Occurs before rendering the node collection.
		/// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeCollectionRendering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeCollectionRendering
		{
			get
			{
				return this.GetProperty( NodeCollectionRenderingID );
			}
			set
			{
				this.SetProperty( NodeCollectionRenderingID, value );
			}
		}

		#endregion //NodeCollectionRendering

		#region NodeCollectionRendered

		/// <summary>
		/// Occurs after rendering the node collection.
		/// </summary>
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeCollectionRendered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeCollectionRendered
		{
			get
			{
				return this.GetProperty( NodeCollectionRenderedID );
			}
			set
			{
				this.SetProperty( NodeCollectionRenderedID, value );
			}
		}

		#endregion //NodeCollectionRendered

		#region NodeAdding

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when the node is about to be added to the tree
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeAdding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeAdding
		{
			get 
			{
                // NodeAdding has no postback mapping. NodeAdded does.
                return GetProperty( NodeAddingID );
			}
			set 
			{
                SetProperty( NodeAddingID, value );
			}
		}

		#endregion //NodeAdding

		#region NodeAdded

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when a new node is added to the tree
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeAdded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeAdded
		{
			get 
			{
                // NodeAdded is mapped in PostBackAction.
                return GetProperty( NodeAddedID );
			}
			set 
			{
                SetProperty( NodeAddedID, value );
			}
		}

		#endregion //NodeAdded

		#region NodeRemoving

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when a node is about to be removed from the tree
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeRemoving")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeRemoving
		{
			get 
			{
                // NodeRemoving has no postback mapping. NodeRemoved does.
                return GetProperty( NodeRemovingID );
			}
			set 
			{
                SetProperty( NodeRemovingID, value );
			}
		}

		#endregion //NodeRemoving

		#region NodeRemoved

		/// <summary>
		/// Holds the function name or the function body of the client function that will be executed when a node is removed from the tree
		/// </summary>
		/// <seealso cref="DataTreeClientEvents" />
		/// <seealso cref="DataTreeNodeEventArgs" />
		[DefaultValue( "" )]
        [NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_CE_NodeRemoved")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
		[SwitchToDesignView(true)]
		public string NodeRemoved
		{
			get 
			{
                // NodeRemoved is mapped in PostBackAction.
                return GetProperty( NodeRemovedID );
			}
			set 
			{
                SetProperty( NodeRemovedID, value );
			}
		}

        #endregion //NodeRemoved

       

		#region Base class overrides

		#region PostBackAction

		/// <summary>
		/// Overridden. Returns the auto-postback flag for the event specified.
		/// </summary>
		/// <param name="indexOfClientEventName">Specifies the identifier of the events that are registered in this instance.</param>
		/// <returns>true, if the event should result in postback</returns>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// Without an owner there are no flags to read, so control falls through to the Off
			// result. This always happens for instances made by the parameterless constructor.
			if ( _dataTree != null )
			{
				// Only nine IDs are mapped: NodeClick, NodeEditingTextChanged, SelectionChanged,
				// CheckBoxSelectionChanged, NodeExpanded, NodeCollapsed, NodeAdded, NodeRemoved
				// and NodeDropped. Any other index, including IDs below 3 or above 44, falls
				// through to Off. Each check compares against a single constant, so the order of
				// the checks does not change the result.
				if ( indexOfClientEventName == NodeClickID )
					return this._dataTree.AutoPostBackFlags.NodeClick;

                // Each mapped event reads the flag of the same name on the owner's
                // AutoPostBackFlags. A new postback-capable event needs both a branch here and a
                // matching flag on the owner.
                if ( indexOfClientEventName == NodeEditingTextChangedID )
			        return this._dataTree.AutoPostBackFlags.NodeEditingTextChanged;

				if ( indexOfClientEventName == SelectionChangedID )
					return this._dataTree.AutoPostBackFlags.SelectionChanged;

				if ( indexOfClientEventName == CheckBoxSelectionChangedID )
					return this._dataTree.AutoPostBackFlags.CheckBoxSelectionChanged;

                // Only the "after" events of each pair are mapped. The "before" events (such as
                // NodeExpanding) never post back from here.
                if (indexOfClientEventName == NodeExpandedID)
                    return this._dataTree.AutoPostBackFlags.NodeExpanded;

                if (indexOfClientEventName == NodeCollapsedID)
                    return this._dataTree.AutoPostBackFlags.NodeCollapsed;

                if (indexOfClientEventName == NodeAddedID)
                    return this._dataTree.AutoPostBackFlags.NodeAdded;

                if (indexOfClientEventName == NodeRemovedID)
                    return this._dataTree.AutoPostBackFlags.NodeRemoved;

                if (indexOfClientEventName == NodeDroppedID)
                    return this._dataTree.AutoPostBackFlags.NodeDropped;

			}

            // Off is the result for a null owner and for every unmapped event index.
            return AutoPostBackFlag.Off;
		}

		#endregion //PostBackAction	

		#endregion //Base class overrides
    }
}
