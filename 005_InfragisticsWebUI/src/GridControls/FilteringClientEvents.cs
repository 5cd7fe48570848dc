/*
 * Exposes the grid filtering feature's client-side event handlers as string properties kept in the
 * base EditableClientEvents property storage. Each property is tied to a fixed integer ID, and the
 * constructor registers the matching names with AddNames so that ID and name line up by position.
 * The PostBackAction override handles DataFiltering itself: it posts back asynchronously when the
 * owning grid has Ajax enabled and does a full postback otherwise. Every other event uses the base
 * rule. The Filtering object passed to the constructor is how that override reaches the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    #region FilteringClientEvents

    public class FilteringClientEvents : EditableClientEvents
    {
        #region Member Variables

        private Filtering _gridFiltering;

        /// <summary>
        /// IDs 7 through 13 follow _namesLocal in order, so DataFiltering (7) matches its first
        /// entry and FilterDropdownHidden (13) its last. A new event needs its name and its ID
        /// added at matching positions.
        /// </summary>
        private const int DataFilteringID = 7;
        private const int DataFilteredID = 8;
        private const int ColumnFilterAddedID = 9;
        private const int FilterDropdownDisplayingID = 10;
        private const int FilterDropdownDisplayedID = 11;
        private const int FilterDropdownHidingID = 12;
        private const int FilterDropdownHiddenID = 13;


        /// <summary>
        /// Must equal the number of names in _namesLocal, because the array initializer with an
        /// explicit size only compiles when the entry count matches.
        /// </summary>
        private const int NumberOfPropertiesLocal = 7;
        /// <summary>
        /// Running total of this class's properties plus its base class's, which a derived class
        /// can extend the same way this class extends EditableClientEvents.NumberOfProperties.
        /// </summary>
        protected const int NumberOfProperties = EditableClientEvents.NumberOfProperties + NumberOfPropertiesLocal;

        /// <summary>
        /// Static and shared by every instance. The position of each name is what pairs it with its
        /// ID constant.
        /// </summary>
        private static string[] _namesLocal = new string[NumberOfPropertiesLocal]
        {
            "DataFiltering",
            "DataFiltered",
            "ColumnFilterAdded",
            "FilterDropdownDisplaying",
            "FilterDropdownDisplayed",
            "FilterDropdownHiding",
            "FilterDropdownHidden"
        };

        #endregion //Member Variables

        #region Properties

        /// <summary>
        /// Read only by PostBackAction, to get from the filtering behavior to its grid.
        /// </summary>
        private Filtering Filtering
        {
            get { return this._gridFiltering; }
        }

        #endregion //Properties

        #region Constructor

        /// <summary>
        /// owner and trackViewState go straight to the base. gridFiltering is stored without a null
        /// check, but PostBackAction dereferences it whenever it is asked about DataFiltering.
        /// </summary>
        public FilteringClientEvents(WebDataGrid owner, Filtering gridFiltering, bool trackViewState)
            : base(owner, trackViewState)
        {
            this.AddNames(FilteringClientEvents._namesLocal);

            this._gridFiltering = gridFiltering;
        }

        #endregion //Constructor

        #region Client Event Properties

        #region DataFiltering

        /// <summary>
        /// Client handler for the event raised before filters are applied. Its arguments are
        /// CancelApplyFiltersEventArgs, so the handler can cancel, and the designer default is an
        /// empty string.
        /// </summary>
        [LocalizedDescription("LD_CV_DataFiltering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelApplyFiltersEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string DataFiltering
        {
            // Both accessors go through the base storage keyed by ID, so this ID must be the one
            // whose name has the same position in _namesLocal.
            get { return this.GetProperty(FilteringClientEvents.DataFilteringID); }
            set { this.SetProperty(FilteringClientEvents.DataFilteringID, value); }
        }

        #endregion //DataFiltering

        #region DataFiltered

        /// <summary>
        /// Client handler raised after filtering, receiving DataFilteredArgs, which has no cancel
        /// variant.
        /// </summary>
        [LocalizedDescription("LD_CV_DataFiltered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.DataFilteredArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string DataFiltered
        {
            get { return this.GetProperty(FilteringClientEvents.DataFilteredID); }
            set { this.SetProperty(FilteringClientEvents.DataFilteredID, value); }
        }

        #endregion //DataFiltered

        #region ColumnFilterAdded

        /// <summary>
        /// Client handler raised when a column filter is added, with ColumnFilterAddedArgs as its
        /// arguments.
        /// </summary>
        [LocalizedDescription("LD_CV_ColumnFilterAdded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ColumnFilterAddedArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ColumnFilterAdded
        {
            get { return this.GetProperty(FilteringClientEvents.ColumnFilterAddedID); }
            set { this.SetProperty(FilteringClientEvents.ColumnFilterAddedID, value); }
        }

        #endregion //ColumnFilterAdded
	
        #region FilterDropdownDisplaying

        /// <summary>
        /// Cancelable handler that runs before the filter dropdown opens, using
        /// CancelDropDownEventArgs.
        /// </summary>
        [LocalizedDescription("LD_CV_FilterDropdownDisplaying")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelDropDownEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FilterDropdownDisplaying
        {
            get { return this.GetProperty(FilteringClientEvents.FilterDropdownDisplayingID); }
            set { this.SetProperty(FilteringClientEvents.FilterDropdownDisplayingID, value); }
        }

        #endregion //FilterDropdownDisplaying

        #region FilterDropdownDisplayed

        /// <summary>
        /// Handler that runs once the dropdown is shown. It uses plain DropDownEventArgs, so it
        /// cannot cancel.
        /// </summary>
        [LocalizedDescription("LD_CV_FilterDropdownDisplayed")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.DropDownEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FilterDropdownDisplayed
        {
            get { return this.GetProperty(FilteringClientEvents.FilterDropdownDisplayedID); }
            set { this.SetProperty(FilteringClientEvents.FilterDropdownDisplayedID, value); }
        }

        #endregion //FilterDropdownDisplayed

        #region FilterDropdownHiding

        /// <summary>
        /// Cancelable counterpart of FilterDropdownDisplaying for closing the dropdown, also with
        /// CancelDropDownEventArgs.
        /// </summary>
        [LocalizedDescription("LD_CV_FilterDropdownHiding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelDropDownEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FilterDropdownHiding
        {
            get { return this.GetProperty(FilteringClientEvents.FilterDropdownHidingID); }
            set { this.SetProperty(FilteringClientEvents.FilterDropdownHidingID, value); }
        }

        #endregion //FilterDropdownHiding

        #region FilterDropdownHidden

        /// <summary>
        /// Handler that runs after the dropdown closes, with non-cancelable DropDownEventArgs.
        /// </summary>
        [LocalizedDescription("LD_CV_FilterDropdownHidden")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics.Web.Design.v" + Version.NumberConstants.VersionShort + ", Version=" + Version.NumberConstants.FullVersion + ", Culture=neutral, PublicKeyToken=" + Version.NumberConstants.PublicKeyToken, typeof(UITypeEditor))]
        [SwitchToDesignView(true)]        
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.DropDownEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FilterDropdownHidden
        {
            get { return this.GetProperty(FilteringClientEvents.FilterDropdownHiddenID); }
            set { this.SetProperty(FilteringClientEvents.FilterDropdownHiddenID, value); }
        }

        #endregion //FilterDropdownHidden

        #endregion //Client Event Properties

		#region Base Class Overrides

		#region PostBackAction

		//use the grids enable ajax property to determine what the post back action should be.
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
            // Only DataFiltering gets this rule. If Filtering.Grid.EnableAjax is true, the result
            // is Async; otherwise it is a full postback (On). For example, index 7 with EnableAjax
            // false returns On. The else binds to the inner if, so no other index reaches either
            // return.
            if (indexOfClientEventName == FilteringClientEvents.DataFilteringID)
                if (this.Filtering.Grid.EnableAjax)
                    return AutoPostBackFlag.Async;
                else
                    return AutoPostBackFlag.On;

            // Indexes 8 to 13 and all base-class indexes get whatever postback action the base
            // class picks.
            return base.PostBackAction(indexOfClientEventName);

		}

		#endregion PostBackAction

		#endregion Base Class Overrides 

    }

    #endregion //FilteringClientEvents
}
