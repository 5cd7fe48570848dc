/*
 * Holds, for a WebDropDown, the names of client-side handler functions that page markup assigns to
 * each client event, and decides which of those events cause an automatic postback. The
 * constructor appends thirty event names through AddNames. Each public string property then reads
 * or writes its handler through GetProperty and SetProperty, keyed by an integer ID that must
 * equal that name's position in the combined list. The owning WebDropDown is kept so that
 * PostBackAction can consult its AutoPostBack switch and AutoPostBackFlags for a given event
 * index. Only the ValueChanged and SelectionChanged indices can yield anything other than Off.
 */
using System.ComponentModel;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// Exposes the client-side events that are available for the <see cref="WebDropDown"/>.
    /// </summary>
    /// <remarks>
    /// The following example shows a client-side event handler set for the ValueChanging event.
    /// 
    /// ***ASPX***
    /// <code>
    /// &lt;ig:WebDropDown ID="WebDropDown1" runat="server"&gt;
    ///    &lt;ClientEvents ValueChanging="DropDown_ValueChanging" /&gt;
    /// &lt;/ig:WebDropDown&gt;
    /// </code>
    /// <code>
    /// function DropDown_ValueChanging(sender, e) {
    /// }
    /// </code>
    /// <br />
    /// </remarks>
    public class DropDownClientEvents : ClientEventsBase
    {
        /// <summary>
        /// Client event names, in exactly the order of the ID constants below: entry 0 pairs with
        /// ID 3 and entry 29 with ID 32. Inserting or reordering a name here without renumbering
        /// every constant would make properties read and write another event's handler. The new
        /// modifier hides an inherited member of the same name, and this array reaches the base
        /// only through the AddNames call in the constructor.
        /// </summary>
        private new static string[] _namesLocal = 
        {
            "ItemMouseDown",
            "ItemMouseOut",
            "ItemMouseOver",
            "ValueChanging",
            "ValueChanged",
            "Focus",
            "Blur",
            "SelectionChanging",
            "SelectionChanged",
            "DropDownClosing",
            "DropDownOpening",
            "ItemsRequested",
            "AutoFilterStarted",
            "AutoFilterStarting",
            "DropDownClosed",
            "DropDownOpened",
            "InputMouseDown",
            "InputMouseOut",
            "InputMouseOver",
            "InputKeyDown",
            "InputKeyUp",
            "ItemAdded",
            "ItemRemoved",
            "ItemInserted",
            "ActivationChanging",
            "ActivationChanged",
            "DataBinding",
            "DataBound",
            "ItemRendering",
            "ItemRendered",
        };

        /// <summary>
        /// IDs are positions in the combined name list and start at 3, which leaves indices 0 to 2
        /// for names that precede these. NumberOfProperties (33) minus NumberOfPropertiesLocal (30)
        /// gives the same three leading slots.
        /// </summary>
        private const int ItemMouseDownID       = 3;
        private const int ItemMouseOutID        = 4;
        private const int ItemMouseOverID       = 5;
        /// <summary>
        /// ValueChanging is the fourth name (index 3) in _namesLocal, so its ID is 3 + 3 = 6.
        /// </summary>
        private const int ValueChangingID       = 6;
        /// <summary>
        /// PostBackAction also tests this ID, and it is the only one where the owner's AutoPostBack
        /// switch can force a postback.
        /// </summary>
        private const int ValueChangedID        = 7;
        private const int FocusID               = 8;
        private const int BlurID                = 9;
        private const int SelectionChangingID  = 10;
        /// <summary>
        /// SelectionChangedID (11) and ValueChangedID (7) are the only two IDs that PostBackAction
        /// maps to an owner flag.
        /// </summary>
        private const int SelectionChangedID   = 11;
        private const int DropDownClosingID    = 12;
        private const int DropDownOpeningID    = 13;
        private const int ItemsRequestedID     = 14;
        private const int AutoFilterStartedID  = 15;
        private const int AutoFilterStartingID = 16;
        /// <summary>
        /// DropDownClosed and DropDownOpened come after the auto-filter pair because the array
        /// lists them there, even though the property declarations group them with DropDownClosing
        /// and DropDownOpening.
        /// </summary>
        private const int DropDownClosedID     = 17;
        private const int DropDownOpenedID     = 18;

        /// <summary>
        /// The input events take 19 to 23. The properties below declare InputKeyDown and InputKeyUp
        /// right after Blur, but a property's storage slot comes only from these numbers, not from
        /// where it is declared.
        /// </summary>
        private const int InputMouseDownID     = 19;
        private const int InputMouseOutID      = 20;
        private const int InputMouseOverID     = 21;
        private const int InputKeyDownID       = 22;
        private const int InputKeyUpID         = 23;

        /// <summary>
        /// The item collection events take three consecutive slots, 24 to 26, matching the
        /// ItemAdded, ItemRemoved, ItemInserted order in the array.
        /// </summary>
        private const int ItemAddedID          = 24;
        private const int ItemRemovedID        = 25;
        private const int ItemInsertedID       = 26;

        /// <summary>
        /// The activation pair sits at 27 and 28, directly after the collection events, as in the
        /// array.
        /// </summary>
        private const int ActivationChangingID = 27;
        private const int ActivationChangedID  = 28;

        /// <summary>
        /// The data binding pair sits at 29 and 30, again following the array order.
        /// </summary>
        private const int DataBindingID        = 29;
        private const int DataBoundID          = 30;

        /// <summary>
        /// ItemRenderedID, 32, is the highest ID; 32 + 1 equals NumberOfProperties below.
        /// </summary>
        private const int ItemRenderingID      = 31;
        private const int ItemRenderedID       = 32;

        /// <summary>
        /// Count of names in _namesLocal. It agrees with the array length (30) and with the span of
        /// constants 3 through 32 (32 - 3 + 1 = 30).
        /// </summary>
        private const int NumberOfPropertiesLocal = 30;
        /// <summary>
        /// Total slot count through ItemRendered: the three leading indices plus the thirty local
        /// names, one more than the highest ID. It is protected, so derived classes can see it,
        /// while the local count stays private.
        /// </summary>
        protected const int NumberOfProperties = 33;

        /// <summary>
        /// Owner reference kept so PostBackAction reads its AutoPostBack and AutoPostBackFlags
        /// values when it runs, rather than values copied at construction.
        /// </summary>
        private WebDropDown _dropDown;

        /// <summary>
        /// Being protected internal, it can be called only from this assembly or from derived
        /// types. Both arguments pass to ClientEventsBase unchanged; the owner is also held here as
        /// a WebDropDown, so its drop-down specific postback settings are reachable without a cast.
        /// </summary>
        protected internal DropDownClientEvents(WebDropDown owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            // Appends the thirty local names. Every ID constant assumes they land directly after
            // the names already present, at indices 3 through 32.
            this.AddNames(_namesLocal);
            // PostBackAction dereferences this field without a null check, so the owner passed in
            // must not be null for that method to return.
            this._dropDown = owner;
        }

        #region Public Handlers

        /// <summary>
        /// An event, fired when the mouse is pressed down on a DropDown item
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemMouseDown")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemMouseDown
        {
            // Every handler property follows this pattern. The value is the name of a client
            // function, such as DropDown_ValueChanging in the class remarks, and is stored and
            // read through the base by the event's ID, here 3. This class never parses the string;
            // DefaultValue marks an empty string as the designer default.
            get { return this.GetProperty(ItemMouseDownID); }
            set { this.SetProperty(ItemMouseDownID, value); }
        }

        /// <summary>
        /// An event, fired when the mouse leaves a DropDown item
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemMouseOut")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemMouseOut
        {
            // Slot 4, paired with ItemMouseOver at 5. Both pass DropDownControlEventArgs to the
            // handler, as the attribute above declares.
            get { return this.GetProperty(ItemMouseOutID); }
            set { this.SetProperty(ItemMouseOutID, value); }
        }

        /// <summary>
        /// An event, fired when the mouse hovers over a DropDown item
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemMouseOver")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemMouseOver
        {
            // Slot 5, the last of the three item mouse events that open the array.
            get { return this.GetProperty(ItemMouseOverID); }
            set { this.SetProperty(ItemMouseOverID, value); }
        }

        /// <summary>
        /// An event, fired when the Value is changing
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ValueChanging")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
        [SwitchToDesignView(true)]
        public string ValueChanging
        {
            // Slot 6. Its handler receives DropDownEditEventArgs, as do ValueChanged and both
            // auto-filter events, while item and input events receive DropDownControlEventArgs.
            get { return this.GetProperty(ValueChangingID); }
            set { this.SetProperty(ValueChangingID, value); }
        }

        /// <summary>
        /// An event, fired when the Value is changed
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ValueChanged")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
        [SwitchToDesignView(true)]
        public string ValueChanged
        {
            // Slot 7. Setting this handler does not by itself change postback behaviour;
            // PostBackAction decides that for index 7 from the owner's settings alone.
            get { return this.GetProperty(ValueChangedID); }
            set { this.SetProperty(ValueChangedID, value); }
        }

        /// <summary>
        /// An event fired when the DropDown is gaining focus.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_Focus")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string Focus
        {
            // Slot 8, next to Blur at 9. Both focus events use DropDownControlEventArgs.
            get { return this.GetProperty(FocusID); }
            set { this.SetProperty(FocusID, value); }
        }

        /// <summary>
        /// An event, fired when DropDown has been blurred.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_Blur")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string Blur
        {
            // Slot 9. Neither focus event is consulted by PostBackAction, so both always return
            // Off there.
            get { return this.GetProperty(BlurID); }
            set { this.SetProperty(BlurID, value); }
        }

        /// <summary>
        /// An event, fired when the input of the DropDown is pressed with a key
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_InputKeyDown")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string InputKeyDown
        {
            // Slot 22, not 10. Declaration order here differs from the array, and only the
            // constant decides which stored entry this property touches.
            get { return this.GetProperty(InputKeyDownID); }
            set { this.SetProperty(InputKeyDownID, value); }
        }

        /// <summary>
        /// An event, fired when the input of the DropDown is released from a key press
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_InputKeyUp")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string InputKeyUp
        {
            // Slot 23, the last of the input group that runs from 19 to 23.
            get { return this.GetProperty(InputKeyUpID); }
            set { this.SetProperty(InputKeyUpID, value); }
        }

        /// <summary>
        /// Event fired when selection is about to change.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_SelectionChanging")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownSelectionEventArgs")]
        [SwitchToDesignView(true)]
        public string SelectionChanging
        {
            // Slot 10. Handlers of both selection events receive DropDownSelectionEventArgs.
            get { return this.GetProperty(SelectionChangingID); }
            set { this.SetProperty(SelectionChangingID, value); }
        }

        /// <summary>
        /// Event fired when selection changed.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_SelectionChanged")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownSelectionEventArgs")]
        [SwitchToDesignView(true)]
        public string SelectionChanged
        {
            // Slot 11. PostBackAction routes this index to AutoPostBackFlags.SelectionChanged, and
            // unlike ValueChanged, the owner's AutoPostBack switch has no effect on it.
            get { return this.GetProperty(SelectionChangedID); }
            set { this.SetProperty(SelectionChangedID, value); }
        }

        /// <summary>
        /// An event, fired before the DropDown container of the DropDown is closed.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_DropDownClosing")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
        [SwitchToDesignView(true)]
        public string DropDownClosing
        {
            // Slots 12, 13, 17 and 18 make up the container events, and all four are typed with
            // DropDownContainerEventArgs.
            get { return this.GetProperty(DropDownClosingID); }
            set { this.SetProperty(DropDownClosingID, value); }
        }

        /// <summary>
        /// An event, fired before the DropDown container of the DropDown is about to open.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_DropDownOpening")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
        [SwitchToDesignView(true)]
        public string DropDownOpening
        {
            // Slot 13, directly after DropDownClosing in both the array and the constants.
            get { return this.GetProperty(DropDownOpeningID); }
            set { this.SetProperty(DropDownOpeningID, value); }
        }

        /// <summary>
        /// An event fired after the DropDown container of the DropDown has been closed.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_DropDownClosed")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
        [SwitchToDesignView(true)]
        public string DropDownClosed
        {
            // Slot 17. Its closing counterpart is 12, five positions earlier, because the
            // auto-filter and items-requested names sit between them.
            get { return this.GetProperty(DropDownClosedID); }
            set { this.SetProperty(DropDownClosedID, value); }
        }

        /// <summary>
        /// An event fired after the DropDown container of the DropDown has been shown.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_DropDownOpened")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
        [SwitchToDesignView(true)]
        public string DropDownOpened
        {
            // Slot 18, the last container event and the one just before the input events begin at
            // 19.
            get { return this.GetProperty(DropDownOpenedID); }
            set { this.SetProperty(DropDownOpenedID, value); }
        }

        /// <summary>
        /// An event fired after items have been requested.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemsRequested")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemsRequested
        {
            // Slot 14, typed with DropDownControlEventArgs rather than a container or edit
            // argument type.
            get { return this.GetProperty(ItemsRequestedID); }
            set { this.SetProperty(ItemsRequestedID, value); }
        }

        /// <summary>
        /// An event, fired when automatic filtering of the DropDown has started.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_AutoFilterStarted")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
        [SwitchToDesignView(true)]
        public string AutoFilterStarted
        {
            // Slot 15. The array lists AutoFilterStarted before AutoFilterStarting (16), and the
            // constants follow that order.
            get { return this.GetProperty(AutoFilterStartedID); }
            set { this.SetProperty(AutoFilterStartedID, value); }
        }

        /// <summary>
        /// An event, fired before an automatic filter of the control.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_AutoFilterStarting")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
        [SwitchToDesignView(true)]
        public string AutoFilterStarting
        {
            // Slot 16. Like AutoFilterStarted, it hands the handler DropDownEditEventArgs.
            get { return this.GetProperty(AutoFilterStartingID); }
            set { this.SetProperty(AutoFilterStartingID, value); }
        }

        /// <summary>
        /// An event, fired when the mouse is pressed down on the DropDown input
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_InputMouseDown")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string InputMouseDown
        {
            // Slot 19, the first of the five input events.
            get { return this.GetProperty(InputMouseDownID); }
            set { this.SetProperty(InputMouseDownID, value); }
        }

        /// <summary>
        /// An event, fired when the mouse hovers over the DropDown input
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_InputMouseOver")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string InputMouseOver
        {
            // Slot 21, although the array lists InputMouseOut (20) before InputMouseOver.
            get { return this.GetProperty(InputMouseOverID); }
            set { this.SetProperty(InputMouseOverID, value); }
        }

        /// <summary>
        /// An event, fired when the mouse leaves the DropDown Input
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_InputMouseOut")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string InputMouseOut
        {
            // Slot 20. Declared after InputMouseOver here, but stored one position before it.
            get { return this.GetProperty(InputMouseOutID); }
            set { this.SetProperty(InputMouseOutID, value); }
        }

        /// <summary>
        /// An event, fired when a new item has been added to the DropDown.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemAdded")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemAdded
        {
            // Slot 24, the first of the three item collection events.
            get { return this.GetProperty(ItemAddedID); }
            set { this.SetProperty(ItemAddedID, value); }
        }
        
        /// <summary>
        /// An event, fired when an item is removed from the DropDown
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemRemoved")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemRemoved
        {
            // Slot 25, between ItemAdded and ItemInserted.
            get { return this.GetProperty(ItemRemovedID); }
            set { this.SetProperty(ItemRemovedID, value); }
        }

        /// <summary>
        /// An event, fired when a new item has been inserted into the DropDown
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemInserted")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemInserted
        {
            // Slot 26, closing the collection group.
            get { return this.GetProperty(ItemInsertedID); }
            set { this.SetProperty(ItemInsertedID, value); }
        }

        /// <summary>
        /// An event, fired when activation is about to change.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ActivationChanging")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownActivationEventArgs")]
        [SwitchToDesignView(true)]
        public string ActivationChanging
        {
            // Slot 27. Both activation events receive DropDownActivationEventArgs, the only
            // properties here that use that type.
            get { return this.GetProperty(ActivationChangingID); }
            set { this.SetProperty(ActivationChangingID, value); }
        }

        /// <summary>
        /// An event, fired when activation occurs on an item.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ActivationChanged")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownActivationEventArgs")]
        [SwitchToDesignView(true)]
        public string ActivationChanged
        {
            // Slot 28, the changed half of the activation pair.
            get { return this.GetProperty(ActivationChangedID); }
            set { this.SetProperty(ActivationChangedID, value); }
        }
        
        /// <summary>
        /// An event, fired when binding is about to take place.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_DataBinding")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string DataBinding
        {
            // Slot 29, first of the data binding pair.
            get { return this.GetProperty(DataBindingID); }
            set { this.SetProperty(DataBindingID, value); }
        }

        /// <summary>
        /// An event, fired after data binding has taken place.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_DataBound")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string DataBound
        {
            // Slot 30, the second of the data binding pair.
            get { return this.GetProperty(DataBoundID); }
            set { this.SetProperty(DataBoundID, value); }
        }

        /// <summary>
        /// An event, fired before an item is about to be rendered.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemRendering")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemRendering
        {
            // Slot 31, one before the final ID.
            get { return this.GetProperty(ItemRenderingID); }
            set { this.SetProperty(ItemRenderingID, value); }
        }

        /// <summary>
        /// An event, fired when an item has been rendered.
        /// </summary>
        [DefaultValue(CommonBase.LiteralStringEmpty)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_CE_ItemRendered")]
        [Editor(ControlUtilities.ClientSideEventEditor, typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
        [SwitchToDesignView(true)]
        public string ItemRendered
        {
            // Slot 32, the highest ID. A name appended to _namesLocal would land at index 33,
            // which equals NumberOfProperties.
            get { return this.GetProperty(ItemRenderedID); }
            set { this.SetProperty(ItemRenderedID, value); }
        }
        #endregion // Public Handlers

        /// <summary>
        /// Returns the postback action for an event index in the combined name list, using the
        /// owner's current settings. With AutoPostBack true, index 7 returns On whatever the flags
        /// say. With AutoPostBack false, index 7 returns AutoPostBackFlags.ValueChanged. Index 11
        /// returns AutoPostBackFlags.SelectionChanged in either case, and index 3 returns Off.
        /// </summary>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // This check has to come before the flag lookup below; otherwise a ValueChanged flag
            // of Off would win over AutoPostBack being true.
            if (this._dropDown.AutoPostBack && indexOfClientEventName == ValueChangedID)
            {
                return AutoPostBackFlag.On;
            }
            if (indexOfClientEventName == ValueChangedID)
            {
                // Reached for index 7 only when AutoPostBack is false, so the owner's per-event
                // flag decides the result.
                return this._dropDown.AutoPostBackFlags.ValueChanged;
            }
            else if (indexOfClientEventName == SelectionChangedID)
            {
                // The owner's SelectionChanged flag is returned as is, with no AutoPostBack
                // override for this index.
                return this._dropDown.AutoPostBackFlags.SelectionChanged;
            }
            else
            {
                // Every other index, including ValueChanging (6), SelectionChanging (10) and
                // indices 0 to 2, returns Off here.
                return AutoPostBackFlag.Off;
            }
        }
    }
}
