/*
 * Holds the client-side script settings for the image viewer control's events and connects that
 * control to the data-binding framework. ImageViewerClientEvents maps each of nine event
 * properties to a numeric slot that is read and written through the base class's GetProperty and
 * SetProperty. It registers the nine event names in slot order when constructed. It also turns
 * postback on for the selection event when the owner reports HasSelectedIndexChanged.
 * ImageViewerDataBindingManager hands the framework the viewer's item collection, and each
 * CreateWebObject call creates and appends a new image item. It also forwards bound items to the
 * viewer and returns the viewer's default binding.
 */
#pragma warning disable 1591
#pragma warning disable 0108

#region Imports

using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections.Generic;
using System.Web;
using System.Security.Permissions;

using Infragistics.Web.UI.Framework;

using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework.Data;
#endregion Imports
namespace Infragistics.Web.UI.ListControls
{
	#region ImageViewerClientEvents
    /// <summary>
    /// Each public property keeps a block of client script under a fixed integer ID. The ID, not
    /// the property name, is what reaches the base storage, so two properties given the same ID
    /// would overwrite each other.
    /// </summary>
    public class ImageViewerClientEvents : ClientEventsBase
    {
        #region Members
        /// <summary>
        /// Local IDs run from 3 to 11 without gaps. NumberOfProperties is 12 and there are nine
        /// local events, so 12 - 9 = 3 slots sit below them, which is why the first local ID is 3
        /// rather than 0.
        /// </summary>
        private const int ImageMouseOverID    = 3;
        
        private const int ImageMouseOutID    = 4;
        
        private const int ImageClickID    = 5;
        
        private const int NextButtonClickedID    = 6;
        
        private const int PrevButtonClickedID    = 7;
        
        /// <summary>
        /// This is the one constant that PostBackAction compares against, so renumbering it changes
        /// which event can force a postback.
        /// </summary>
        private const int ImageSelectedId    = 8;

        /// <summary>
        /// These three continue the sequence at 9, 10 and 11. A further event would take 12, and
        /// NumberOfProperties, NumberOfPropertiesLocal and _namesLocal would all have to grow
        /// together.
        /// </summary>
        private const int ImageItemAddedID = 9;
        private const int ImageItemRemovedID = 10;
        private const int ImageItemInsertedID = 11;
        /// <summary>
        /// Must equal the number of entries in _namesLocal, which holds nine names.
        /// </summary>
        private const int NumberOfPropertiesLocal = 9;
		
		// Total number of client event properties, including those inherited from parent level
        protected const int NumberOfProperties = 12;
        #endregion //Members

        #region Constructor
        /// <summary>
        /// The owner is typed as WebImageViewer, and PostBackAction's cast of Owner expects exactly
        /// that type.
        /// </summary>
        protected internal ImageViewerClientEvents( WebImageViewer owner, bool trackViewState )
            : base( owner, trackViewState )
        {
            // Runs after the base constructor, and the static _namesLocal array is already
            // initialised by then. A name's position in the array plus three gives its ID:
            // ImageClick sits at position 2, and 2 + 3 = 5 = ImageClickID.
            AddNames( _namesLocal );
        }
        #endregion //Constructor

        #region Properties
        #region Public Properties
		
		#region ImageMouseOver

		/// <summary>
		///Represents the javascript code that executes on the client in the MouseOver event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageMouseOver")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.EventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageMouseOver
		{
			get
			{
				// Returns whatever script is stored in slot 3. The DefaultValue attribute marks an
				// empty string as the unset state for designer serialization.
				return GetProperty( ImageMouseOverID );
			}
			set
			{
				// Writes into slot 3 through the base class, which owns the storage and the view
				// state tracking chosen at construction.
				SetProperty( ImageMouseOverID, value );
			}
		}

		#endregion //ImageMouseOver

		#region ImageMouseOut

		/// <summary>
		///Represents the javascript code that executes on the client in the MouseOut event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageMouseOut")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.EventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageMouseOut
		{
			get
			{
				return GetProperty( ImageMouseOutID );
			}
			set
			{
				SetProperty( ImageMouseOutID, value );
			}
		}

		#endregion //ImageMouseOut

		#region ImageClick

		/// <summary>
		///Represents the javascript code that executes on the client in the Click event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageClick")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageClick
		{
			get
			{
				return GetProperty( ImageClickID );
			}
			set
			{
				SetProperty( ImageClickID, value );
			}
		}

		#endregion //ImageClick

		#region NextButtonClicked

		/// <summary>
		///Represents the javascript code that executes on the client in the NextButtonClicked event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_NextButtonClicked")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerButtonEventArgs" } )]
		[SwitchToDesignView(true)]
		public string NextButtonClicked
		{
			get
			{
				// The next and previous button events declare a button-specific argument type for
				// the client handler, unlike the mouse and click events.
				return GetProperty( NextButtonClickedID );
			}
			set
			{
				SetProperty( NextButtonClickedID, value );
			}
		}

		#endregion //NextButtonClicked

		#region PrevButtonClicked

		/// <summary>
		///Represents the javascript code that executes on the client in the PrevButtonClicked event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_PrevButtonClicked")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerButtonEventArgs" } )]
		[SwitchToDesignView(true)]
		public string PrevButtonClicked
		{
			get
			{
				return GetProperty( PrevButtonClickedID );
			}
			set
			{
				SetProperty( PrevButtonClickedID, value );
			}
		}

		#endregion //PrevButtonClicked

		#region ImageSelected

		/// <summary>
		///Represents the javascript code that executes on the client in the Selected event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageSelected")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageSelected
		{
			get
			{
				// Slot 8 is the slot PostBackAction tests before forcing a postback.
				return GetProperty( ImageSelectedId );
			}
			set
			{
				SetProperty( ImageSelectedId, value );
			}
		}

		#endregion //ImageSelected

		#region ImageItemAdded
		/// <summary>
		/// Represents the javascript code that executes on the client in the ImageItemAdded event.
		/// </summary>
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageItemAdded")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageItemAdded
		{
			get
			{
				// Slots 9 to 11 are read and written the same way as the earlier events, and
				// nothing else in this class treats them specially.
				return GetProperty(ImageItemAddedID);
			}
			set
			{
				SetProperty(ImageItemAddedID, value);
			}
		}

		#endregion //ImageItemAdded

		#region ImageItemRemoved
		/// <summary>
		/// Represents the javascript code that executes on the client in the ImageItemRemoved event.
		/// </summary>
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageItemRemoved")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageItemRemoved
		{
			get
			{
				return GetProperty(ImageItemRemovedID);
			}
			set
			{
				SetProperty(ImageItemRemovedID, value);
			}
		}
		#endregion //ImageItemRemoved

		#region ImageItemInserted
		/// <summary>
		/// Represents the javascript code that executes on the client in the ImageItemInserted event.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageItemInserted")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v20.2, Version=20.2.20202.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments( new string[] { "sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs" } )]
		[SwitchToDesignView(true)]
		public string ImageItemInserted
		{
			get
			{
				return GetProperty(ImageItemInsertedID);
			}
			set
			{
				SetProperty(ImageItemInsertedID, value);
			}
		}

		#endregion //ImageItemInserted

		#endregion // Public Properties
		#endregion //Properties	
		
		#region Methods

			#region Private/Internal Methods
		/// <summary>
		/// Decides the postback behaviour per event slot. Only the selection event is changed here:
		/// index 8 with HasSelectedIndexChanged true yields AutoPostBackFlag.On. Every other index,
		/// and index 8 when the flag is false, gets whatever the base class returns.
		/// </summary>
		protected override AutoPostBackFlag PostBackAction( int indexOfClientEventName )
		{
			// The && short-circuits, so Owner is cast to WebImageViewer only when the index is 8,
			// and other indexes never touch the owner.
			if ( indexOfClientEventName == ImageSelectedId && ((WebImageViewer)Owner).HasSelectedIndexChanged )
				return AutoPostBackFlag.On;

			return base.PostBackAction( indexOfClientEventName );
		}
        #endregion //Private/Internal Methods

        #endregion // Methods	
        #region NameLists

        // the _namesLocal should contain all items from the
        // NumberOfPropertiesLocal

        // these two lists must be kept in the same order.
        private static string[ ] _namesLocal = new string[ ]
        { 
			"ImageMouseOver",
			"ImageMouseOut",
			"ImageClick",
			"NextButtonClicked",
			"PrevButtonClicked",
			"ImageSelected",
			"ImageItemAdded",
			"ImageItemRemoved",
			"ImageItemInserted"
		};
		#endregion NameLists
	}
	#endregion //ImageViewerClientEvents

	#region ImageViewerDataBindingManager
	/// <summary>
	/// Plugs the image viewer into the shared data-binding framework by overriding the collection,
	/// item-creation, bound-notification and default-binding hooks. Each of these delegates to the
	/// viewer.
	/// </summary>
	public class ImageViewerDataBindingManager : DataBindingManager
	{
		/// <summary>
		/// Assigned once in the constructor and used by every override below.
		/// </summary>
		private WebImageViewer _imageViewer;

		public ImageViewerDataBindingManager(WebControl control) : base( control )
		{
			// The as cast yields null for any other control type, so the control passed in must be
			// a WebImageViewer for the overrides to work.
			this._imageViewer = control as WebImageViewer;
		}

		/// <summary>
		/// The parent argument is ignored. Every call returns the viewer's single Items collection,
		/// so all bound items form one flat list.
		/// </summary>
		protected internal override IList CreateCollection(IDataObject parent)
		{
			return this._imageViewer.Items;
		}

		protected internal override IDataObject CreateWebObject(IList collection)
		{
			// The collection must be an ImageItemCollection, because the as cast gives null
			// otherwise and the Add below needs a real instance.
			ImageItemCollection images = collection as ImageItemCollection;
			// The viewer builds the item, so its own creation logic decides the concrete object.
			CollectionUIObject obj = this._imageViewer.CallCreateItem();

			// The item is appended before it is returned, so it is already part of the collection
			// by the time the caller receives it.
			images.Add(obj as ImageItem);

			return obj;
		}

		protected internal override void OnItemBound(IDataObject dataObject)
		{
			// Treats the bound object as an ImageItem, wraps it in ImageItemEventArgs and passes
			// it to the viewer's CallOnItemBound.
			this._imageViewer.CallOnItemBound(new ImageItemEventArgs(dataObject as ImageItem));
		}

		public override DataBinding GetDefaultBinding()
		{
			// Returns the viewer's ImageItemBinding, so the default binding is whatever the viewer
			// currently exposes.
			return this._imageViewer.ImageItemBinding;
		}
	}

	#endregion ImageViewerDataBindingManager
}

#pragma warning restore 1591
