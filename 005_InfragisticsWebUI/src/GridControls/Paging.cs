/*
 * Implements server-side paging for the grid: it keeps page size, page index and pager look in
 * behavior state, narrows the data source to one page while the grid binds, and renders the pager
 * markup. EnsureHandledEvents hooks the grid's binding, bound, reset and content-render events.
 * DataBinding shifts the row window, and DataBound pulls an index that ran past the data back to
 * the last page. A page change can arrive as a client action, an item command or a query-string
 * value read on load. Each one sets PageIndex, whose setter asks the grid to clear its records and
 * bind again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Data;
namespace Infragistics.Web.UI.GridControls {
 #region Paging

 /// <summary>
 /// A paging behavior attached to a grid. Through IInheritableBehavior and CopyTo, a child grid's
 /// copy can share this one's pager template and page-changed handler.
 /// </summary>
 [LocalizedDescription("BHVRD_Paging")]
 [LocalizedDisplayName("BHVR_Paging")]
 public class Paging : GridBehavior, IPaging, IBehaviorInterface, ITemplateBehavior, IRecordOffsetIndex, IInheritableBehavior, IHierarchicalBehavior {
  #region Constants

  /// <summary>
  /// Returned by Name, and used as the key by which the grid finds this behavior.
  /// </summary>
  internal const string BehaviorName = "Paging";
  /// <summary>
  /// P0 through P13 are the short keys under which GetValue and SetValue keep each property in
  /// behavior state. They must stay distinct, or two properties would overwrite each other.
  /// </summary>
  private const string PAGESIZE = "P0";
  private const string PAGERMODE = "P1";
  private const string CURRENTINDEXCSSCLASS = "P2";
  private const string PAGELINKCSSCLASS = "P3";
  private const string PAGERCSSCLASS = "P4";
  private const string PAGE_INDEX = "P5";
  private const string PAGER_APPEARANCE = "P6";
  private const string ENABLE_AJAX_PAGING = "P7";
  private const string NEXT_PAGE_TEXT = "P8";
  private const string PREVIOUS_PAGE_TEXT = "P9";
  private const string FIRST_PAGE_TEXT = "P10";
  private const string LAST_PAGE_TEXT = "P11";
  private const string QUICK_PAGES = "P12";
  private const string ENABLE_INHERITANCE = "P13";

  /// <summary>
  /// The page shown when no index has been stored, and the page the reset handlers return to.
  /// </summary>
  private const int DefaultPageIndex = 0;

  #endregion //Constants

  #region Member Variables

  /// <summary>
  /// Set by OnPageIndexChanged and sent to the client as "pic" in SaveClientProperties.
  /// </summary>
  private bool _isPageIndexChanged;
  /// <summary>
  /// Taken from the grid's run bot at the start of RenderPager and then read by both RenderPageLink
  /// overloads, so those overloads rely on RenderPager having run first.
  /// </summary>
  private StyleBot _styleBot;
  /// <summary>
  /// Each handler field keeps the delegate that was subscribed, so the same instance can be removed
  /// later. A null field means that event is not currently hooked.
  /// </summary>
  private GridBehaviorEvents.BeforeContentRenderHandler _beforeContentEvent;
  private GridBehaviorEvents.AfterContentRenderHandler _afterContentEvent;
  private GridBehaviorEvents.DataBindingHandler _dataBinding;
  private GridBehaviorEvents.DataBoundHandler _dataBound;
  private GridBehaviorEvents.ResetToDefaultHandler _resetToDefault;
  private GridBehaviorEvents.PartialResetToDefaultHandler _partialResetToDefault;
  /// <summary>
  /// Filled lazily by the DataView property on first use and then reused.
  /// </summary>
  private DataSourceObjectView _dataView;
  private Delegate _pageIndexChangedDlg;

  /// <summary>
  /// The pager template is instantiated separately into a top and a bottom container, and each
  /// container is created lazily by its property.
  /// </summary>
  private ITemplate _pagerTemplate;
  private TemplateContainer _pagerTemplateContainerTop;
  private TemplateContainer _pagerTemplateContainerBottom;

  // set to true while copying so Pager's property setter will not clear records.
  internal bool _doNotClearRecords;

  #endregion //Member Variables

  /// <summary>
  /// Index 0 styles the pager div, 1 the current page link and 2 the other page links. GetRoleCount
  /// and the role indexes used in RenderPageLink and SaveClientProperties must match this order.
  /// </summary>
  private RoleInfo[] _roleInfos = new RoleInfo[] 
    {
      new RoleInfo("Pager", -1, null, 0), 
      new RoleInfo("PageCurrent", -1, null, 100), 
      new RoleInfo("PageLink", -1, null, 0)
    };

  #region IBehaviorInterface Members

  #region Name

  /// <summary>
  /// Returns "Paging"
  /// </summary>
  /// <seealso cref="Infragistics.Web.UI.GridControls.GridBehavior.Name"/>
  public override string Name {
   get {
    return BehaviorName;
   }
  }

  #endregion //Name

  #region Enabled

  /// <summary>
  /// Sets or gets a value indicating if the behavior is enabled.
  /// </summary>
  /// <seealso cref="Infragistics.Web.UI.GridControls.GridBehavior.Enabled"/>
  public override bool Enabled {
   get {
    return base.Enabled;
   }
   set {
    // The old value is read before base.Enabled is set. A rebind is only requested when the flag
    // really flips; setting the same value does nothing more.
    bool oldEnabled = base.Enabled;
    base.Enabled = value;
    if (Grid != null && oldEnabled != value) {
     Grid.RequireRecordsClear = true;
     Grid.RequireDataBinding(true);
    }
   }
  }

  #endregion //Enabled

  #region OnLoad

  /// <summary>
  /// Runs on each load. It hooks the grid events and then takes a page index from the query string,
  /// which is how crawler links built by RenderSeoPageLink select a page.
  /// </summary>
  protected override void OnLoad() {
   EnsureHandledEvents();
   if (!Grid.RunBot.DesignMode) {
    // The key is the grid's client ID followed by "_page", the same name RenderSeoPageLink writes
    // into its URLs. For example, a grid with ID "grid1" reads the parameter "grid1_page".
    string key = string.Format("{0}_page", Grid.ClientID);
    string pageValue = Grid.Page.Request.QueryString[key];
    int pageIndex;
    // Only a value that parses as an integer of 0 or more is applied. An index past the end is
    // pulled back by DataBound once the bind returns no rows.
    if (!string.IsNullOrEmpty(pageValue) && int.TryParse(pageValue, out pageIndex) && pageIndex >= 0) {
     PageIndex = pageIndex;
    }
   }
  }

  #endregion //OnLoad

  #region EnsureHandledEvents

  private void EnsureHandledEvents() {
   // Because && binds tighter than ||, this returns early when there is no grid, when the grid is
   // neither initialized nor in design mode, or when paging is disabled.
   if (Grid == null || (!Grid.IsInitialized && !Grid.RunBot.DesignMode || !Enabled)) {
    return;
   }
   // A non-null handler field means the event is already hooked, so calling this method again
   // never subscribes twice. Switching the appearance to Top or to Bottom unhooks the render event
   // for the side that is no longer shown.
   if (PagerAppearance == PagerAppearance.Top || PagerAppearance == PagerAppearance.Both) {
    if (_beforeContentEvent == null) {
     _beforeContentEvent = new GridBehaviorEvents.BeforeContentRenderHandler(RenderTop);
     Grid.BehaviorEvents.BeforeContentRender += _beforeContentEvent;
    }
    if (PagerAppearance == PagerAppearance.Top && _afterContentEvent != null) {
     Grid.BehaviorEvents.AfterContentRender -= _afterContentEvent;
     _afterContentEvent = null;
    }
   }
   if (PagerAppearance == PagerAppearance.Bottom || PagerAppearance == PagerAppearance.Both) {
    if (_afterContentEvent == null) {
     _afterContentEvent = new GridBehaviorEvents.AfterContentRenderHandler(RenderBottom);
     Grid.BehaviorEvents.AfterContentRender += _afterContentEvent;
    }
    if (PagerAppearance == PagerAppearance.Bottom && _beforeContentEvent != null) {
     Grid.BehaviorEvents.BeforeContentRender -= _beforeContentEvent;
     _beforeContentEvent = null;
    }
   }
   // The binding, bound and reset handlers do not depend on the pager's position, so they are
   // hooked once whatever PagerAppearance is.
   if (_dataBinding == null) {
    _dataBinding = new GridBehaviorEvents.DataBindingHandler(DataBinding);
    Grid.BehaviorEvents.DataBinding += _dataBinding;
   }
   if (_dataBound == null) {
    _dataBound = new GridBehaviorEvents.DataBoundHandler(DataBound);
    Grid.BehaviorEvents.DataBound += _dataBound;
   }
   if (_resetToDefault == null) {
    _resetToDefault = new GridBehaviorEvents.ResetToDefaultHandler(BehaviorEvents_ResetToDefault);
    Grid.BehaviorEvents.ResetToDefault += _resetToDefault;
   }
   if (_partialResetToDefault == null) {
    _partialResetToDefault = new GridBehaviorEvents.PartialResetToDefaultHandler(BehaviorEvents_PartialResetToDefault);
    Grid.BehaviorEvents.PartialResetToDefault += _partialResetToDefault;
   }
  }

  #endregion //EnsureHandledEvents

  #region DisconnectEvents

  /// <summary>
  /// Unhooks every handler that EnsureHandledEvents attached and nulls its field, so a later
  /// EnsureHandledEvents call subscribes fresh delegates.
  /// </summary>
  private void DisconnectEvents() {
   if (_beforeContentEvent != null) {
    Grid.BehaviorEvents.BeforeContentRender -= _beforeContentEvent;
    _beforeContentEvent = null;
   }
   if (_afterContentEvent != null) {
    Grid.BehaviorEvents.AfterContentRender -= _afterContentEvent;
    _afterContentEvent = null;
   }
   if (_dataBinding != null) {
    Grid.BehaviorEvents.DataBinding -= _dataBinding;
    _dataBinding = null;
   }
   if (_resetToDefault != null) {
    Grid.BehaviorEvents.ResetToDefault -= _resetToDefault;
    _resetToDefault = null;
   }
   if (_partialResetToDefault != null) {
    Grid.BehaviorEvents.PartialResetToDefault -= _partialResetToDefault;
    _partialResetToDefault = null;
   }
   if (_dataBound != null) {
    Grid.BehaviorEvents.DataBound -= _dataBound;
    _dataBound = null;
   }
  }

  #endregion //DisconnectEvents

  #region RegisterScripts

  /// <summary>
  /// Adds the client script that handles paging on top of the scripts the base behavior registers.
  /// </summary>
  protected override void RegisterScripts(List<System.Web.UI.ScriptReference> scriptReferences) {
   base.RegisterScripts(scriptReferences);
   scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridPaging.js"));
  }

  #endregion //RegisterScripts

  #region OnUnload

  /// <summary>
  /// Called when the behavior is unloaded.
  /// </summary>
  /// <seealso cref="Infragistics.Web.UI.GridControls.GridBehavior.OnUnload"/>
  protected override void OnUnload() {
   DisconnectEvents();
  }

  #endregion //OnUnload

  #endregion //IBehaviorInterface Members

  #region Behavior

  #region GetRoleCount

  /// <summary>
  /// Subscribers should return an integer representing the number of roles needed.
  /// </summary>
  /// <returns>Integer representing the number of styles required.</returns>
  /// <seealso cref="Infragistics.Web.UI.GridControls.GridBehavior.RoleCount"/>
  protected override int GetRoleCount() {
   // This count must equal the length of _roleInfos, because GetRoleInfo uses it as the upper
   // bound before indexing the array.
   return 3;
  }

  #endregion 

  #region GetRoleInfo

  /// <summary>
  /// Returns the <see cref="Infragistics.Web.UI.Framework.AppStyling.RoleInfo"/> object at a specific index.
  /// </summary>
  /// <param name="index">The zero-based index of the item to return from the _roleInfos collection.</param>
  /// <returns><see cref="Infragistics.Web.UI.Framework.AppStyling.RoleInfo"/> object</returns>
  protected override RoleInfo GetRoleInfo(int index) {
   // An index outside 0 to 2 gives null rather than an exception.
   if (index < 0 || index >= GetRoleCount()) {
    return null;
   }
   return _roleInfos[index];
  }

  #endregion //GetRoleInfo

  #region RequiresDataBinding

  /// <devdoc>Subclasses need to indicate whether they require a call to DatagBind() in
  /// order to completely load.</devdoc>
  protected override bool RequiresDataBinding {
   get {
    return true;
   }
  }

  #endregion //RequiresDataBinding

  #endregion

  #region Public Properties

  #region PageSize

  /// <summary>
  /// The number of rows per page, 8 by default.
  /// </summary>
  [LocalizedDescription("LD_WDG_PAGER_P_PageSize")]
  [DefaultValue(8)]
  [NotifyParentProperty(true)]
  public int PageSize {
   get {
    return GetValue(PAGESIZE, 8);
   }
   set {
    // Zero or a negative size is ignored and the previous value is kept. CalculatePageCount
    // divides by PageSize, so this check keeps that division from seeing zero through this setter.
    if (value <= 0) {
     return;
    }
    int oldPageSize = PageSize;
    SetValue(PAGESIZE, value);
    if (Enabled && Grid != null && oldPageSize != value) {
     Grid.RequireRecordsClear = true;
     Grid.RequireDataBinding(true);
    }
   }
  }

  #endregion //PageSize

  #region CurrentPageSize

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int CurrentPageSize {
   // The number of rows on the current page. Every page before the last is full; the last page
   // holds whatever remains.
   get {
    int pageCount = PageCount;
    if (PageIndex < pageCount - 1 || DataView == null) {
     return PageSize;
    }
    // For example, 17 records with PageSize 8 give 3 pages, and on page index 2 this returns 17 -
    // 2*8 = 1. With 0 records there is 1 page, and this returns 0.
    return (Grid.CustomBinding ? Grid._customBindingRecordCount : DataView.DataAdapter.GetRecordCount()) - (pageCount - 1) * PageSize;
   }
  }

  #endregion //CurrentPageSize

  #region PagerAppearance

  [LocalizedCategory("LC_Appearance")]
  [LocalizedDescription("LD_WDG_PAGER_P_PagerAppearance")]
  [DefaultValue(typeof(PagerAppearance), "Bottom")]
  [NotifyParentProperty(true)]
  public PagerAppearance PagerAppearance {
   get {
    return (PagerAppearance)GetValue(PAGER_APPEARANCE, (int)PagerAppearance.Bottom);
   }
   // Storing the new position and then calling EnsureHandledEvents rewires the before- and
   // after-content render handlers to match it.
   set {
    SetValue(PAGER_APPEARANCE, (int)value);
    EnsureHandledEvents();
   }
  }

  #endregion //PagerAppearance

  #region PagerMode

  [LocalizedDescription("LD_WDG_PAGER_P_PagerMode")]
  [DefaultValue(typeof(PagerMode), "Numeric")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public PagerMode PagerMode {
   get {
    return (PagerMode)GetValue(PAGERMODE, (int)PagerMode.Numeric);
   }
   set {
    SetValue(PAGERMODE, (int)value);
   }
  }

  #endregion //PagerMode

  #region PageIndex

  [LocalizedDescription("LD_WDG_PAGER_P_PageIndex")]
  [DefaultValue(0)]
  [NotifyParentProperty(true)]
  public int PageIndex {
   get {
    return GetValue(PAGE_INDEX, DefaultPageIndex);
   }
   // The setter does no range check. An out-of-range value is caught later by DataBound or bounded
   // by the callers in OnItemCommand.
   set {
    Activation activation = Grid != null ? Grid.Behaviors.GetBehavior<Activation>() : null;
    // The active cell is cleared only when the page actually changes, because the rows it belongs
    // to will be replaced.
    if (activation != null && value != PageIndex) {
     activation.ActiveCell = null;
    }
    int oldIndex = PageIndex;
    SetValue(PAGE_INDEX, value);
    // _doNotClearRecords lets CopyTo reset the index on a copy without forcing that copy's grid to
    // clear its records and bind again.
    if (Enabled && Grid != null && !_doNotClearRecords && oldIndex != value) {
     Grid.RequireRecordsClear = true;
     Grid.RequireDataBinding(true);
    }
   }
  }

  #endregion //PageIndex

  #region PageCount

  [LocalizedDescription("LD_WDG_PAGER_P_PageCount")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int PageCount {
   get {
    return CalculatePageCount();
   }
  }

  #endregion //PageCount

  #region DataView

  private DataSourceObjectView DataView {
   // The first view obtained from the grid is cached. Later calls return it even if the grid would
   // now hand back a different view.
   get {
    if (_dataView == null) {
     if (Grid == null) {
      return null;
     }
     _dataView = Grid.GetDataView();
    }
    return _dataView;
   }
  }

  #endregion //DataView

  #region PagerCssClass

  [LocalizedDescription("LD_WDG_PAGER_P_PagerCssClass")]
  [DefaultValue("")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string PagerCssClass {
   get {
    return GetValue(PAGERCSSCLASS, string.Empty);
   }
   set {
    SetValue(PAGERCSSCLASS, value);
   }
  }

  #endregion //PagerCssClass

  #region CurrentPageLinkCssClass

  [LocalizedDescription("LD_WDG_PAGER_P_CurrentPageLinkCssClass")]
  [DefaultValue("")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string CurrentPageLinkCssClass {
   get {
    return GetValue(CURRENTINDEXCSSCLASS, string.Empty);
   }
   set {
    SetValue(CURRENTINDEXCSSCLASS, value);
   }
  }

  #endregion //CurrentPageLinkCssClass

  #region PageLinkCssClass

  [LocalizedDescription("LD_WDG_PAGER_P_PageLinkCssClass")]
  [DefaultValue("")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string PageLinkCssClass {
   get {
    return GetValue(PAGELINKCSSCLASS, string.Empty);
   }
   set {
    SetValue(PAGELINKCSSCLASS, value);
   }
  }

  #endregion //PageLinkCssClass

  #region NextPageText

  [LocalizedDescription("LD_WDG_PAGER_P_NextPageText")]
  [DefaultValue("&gt;")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string NextPageText {
   get {
    return GetValue(NEXT_PAGE_TEXT, "&gt;");
   }
   set {
    SetValue(NEXT_PAGE_TEXT, value);
   }
  }

  #endregion //NextPageText

  #region PreviousPageText

  [LocalizedDescription("LD_WDG_PAGER_P_PreviousPageText")]
  [DefaultValue("&lt;")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string PreviousPageText {
   get {
    return GetValue(PREVIOUS_PAGE_TEXT, "&lt;");
   }
   set {
    SetValue(PREVIOUS_PAGE_TEXT, value);
   }
  }

  #endregion //PreviousPageText

  #region FirstPageText

  [LocalizedDescription("LD_WDG_PAGER_P_FirstPageText")]
  [DefaultValue("&lt;&lt;")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string FirstPageText {
   get {
    return GetValue(FIRST_PAGE_TEXT, "&lt;&lt;");
   }
   set {
    SetValue(FIRST_PAGE_TEXT, value);
   }
  }

  #endregion //FirstPageText

  #region LastPageText

  [LocalizedDescription("LD_WDG_PAGER_P_LastPageText")]
  [DefaultValue("&gt;&gt;")]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Appearance")]
  public string LastPageText {
   get {
    return GetValue(LAST_PAGE_TEXT, "&gt;&gt;");
   }
   set {
    SetValue(LAST_PAGE_TEXT, value);
   }
  }

  #endregion //LastPageText

  #region QuickPages

  [LocalizedDescription("LD_WDG_PAGER_P_QuickPages")]
  [DefaultValue(0)]
  [NotifyParentProperty(true)]
  [LocalizedCategory("LC_Behavior")]
  public int QuickPages {
   // How many page numbers are shown on each side of the current page in the numeric pager. Zero
   // or less shows every page.
   get {
    return GetValue(QUICK_PAGES, 0);
   }
   set {
    SetValue(QUICK_PAGES, value);
   }
  }

  #endregion //QuickPages

  #region EnableInheritance

  [LocalizedDescription("LD_WHDG_HB_P_EnableInheritance")]
  [DefaultValue(false)]
  [NotifyParentProperty(true)]
  public bool EnableInheritance {
   get {
    return GetValue(ENABLE_INHERITANCE, false);
   }
   set {
    SetValue(ENABLE_INHERITANCE, value);
   }
  }

  #endregion //EnableInheritance

  #endregion //Public Properties

  #region Methods
  #region Internal Methods

  /// <summary>
  /// Forces an immediate bind from the page-change paths, with the records marked to be cleared
  /// first so only the new page's rows remain.
  /// </summary>
  protected void RebindGrid() {
   Grid.RequireRecordsClear = true;
   if (Grid is ContainerGrid) {
    ((ContainerGrid)Grid)._needToRaiseGrowRowInit = true;
   }
   Grid.DataBind();
   if (Grid is ContainerGrid) {
    ((ContainerGrid)Grid)._needToRaiseGrowRowInit = true;
   }
  }

  #endregion //Internal Methods

  #region Protected Methods

  #region RenderTop

  /// <summary>
  /// Queues a "mkr" marker of "pager_top" on the writer before RenderPager opens its div.
  /// RenderBottom does the same with "pager_bottom".
  /// </summary>
  protected virtual void RenderTop(object sender, RenderEventArgs e) {
   HtmlTextWriter writer = e.Writer;
   Grid.RunBot.AddXAttribute(writer, "mkr", "pager_top");
   RenderPager(writer, PagerAppearance.Top);
  }

  #endregion //RenderTop

  #region RenderBottom

  protected virtual void RenderBottom(object sender, RenderEventArgs e) {
   HtmlTextWriter writer = e.Writer;
   Grid.RunBot.AddXAttribute(writer, "mkr", "pager_bottom");
   RenderPager(writer, PagerAppearance.Bottom);
  }

  #endregion //RenderBottom

  #region RenderPager

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  protected virtual void RenderPager(HtmlTextWriter writer, PagerAppearance appearance) {
   // The style bot is captured here for RenderPageLink, which has no other way to reach it.
   _styleBot = Grid.RunBot.StyleBot;
   if (!Grid.RunBot.DesignMode) {
    // Outside design mode, a missing view or one that cannot page gets a localized message instead
    // of a pager, and no div is opened.
    if (DataView == null || !DataView.CanPage) {
     writer.Write(SR.GetString("WDG_B_P_PagingNotSupported"));
     return;
    }
   }
   RoleInfo pagerRole = GetRoleInfo(0);
   writer.AddAttribute(HtmlTextWriterAttribute.Class, _styleBot.GetStyleClassString(pagerRole.Index, PagerCssClass));
   writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
   writer.RenderBeginTag(HtmlTextWriterTag.Div);
   // Crawlers get plain anchors with query-string URLs rather than the scripted span links, so
   // each page can be reached without running client script.
   if (Grid.RunBot.UserAgent.IsWebCrawler()) {
    RenderSeoPager(writer);
   } else if (HasPagerTemplate) {
    // The template container is rendered into a buffer first, so its markup can be changed before
    // it reaches the real writer.
    StringBuilder builder = new StringBuilder(65536);
    HtmlTextWriter templateWriter = new HtmlTextWriter(new StringWriter(builder));
    if (appearance == PagerAppearance.Top) {
     PagerTemplateContainerTop.RenderControl(templateWriter);
    } else {
     PagerTemplateContainerBottom.RenderControl(templateWriter);
    }
    // Every brace in the template markup is doubled before it is written. For example, "{0}" in
    // the template comes out as "{{0}}".
    string html = builder.ToString().Replace("{", "{{").Replace("}", "}}");
    writer.Write(html);
   } else {
    // A PagerMode value that matches none of these cases leaves the div empty.
    switch (PagerMode) {
     case PagerMode.Numeric:
      RenderNumericPager(writer);
      break;
     case PagerMode.NumericFirstLast:
      RenderNumericFirstLastPager(writer);
      break;
     case PagerMode.NextPrevious:
      RenderNextPreviousPager(writer, false);
      break;
     case PagerMode.NextPreviousFirstLast:
      RenderNextPreviousPager(writer, true);
      break;
    }
   }
   writer.RenderEndTag();
  }

  #endregion //RenderPager

  #region RenderSeoPager

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  protected virtual void RenderSeoPager(HtmlTextWriter writer) {
   // Lists every page, with no QuickPages window. The current page is plain text and each other
   // page is a link.
   int pageCount = CalculatePageCount();
   int pageIndex = PageIndex;
   for (int i = 0; i <= pageCount - 1; i++) {
    RenderSeoPageLink(writer, i, i == pageIndex);
    if (i < pageCount - 1) {
     writer.Write("&nbsp;");
    }
   }
  }

  #endregion //RenderSeoPager

  #region RenderNumericPager

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  protected virtual void RenderNumericPager(HtmlTextWriter writer) {
   // QuickPages limits the numbers shown to a window around the current page, and "..." links step
   // just outside that window.
   int quickPages = QuickPages;
   int pageCount = CalculatePageCount();
   int pageIndex = PageIndex;
   // The window starts at pageIndex - quickPages only when quickPages is positive and smaller than
   // pageIndex. For example, with QuickPages 2, page 5 of 10 gives first 3 and last 7, a "..."
   // link to page 2 and another "..." link to page 8.
   int first = quickPages > 0 && quickPages < pageIndex ? pageIndex - quickPages : 0;
   int last = quickPages > 0 && pageIndex + quickPages < pageCount - 1 ? pageIndex + quickPages : pageCount - 1;
   if (first > 0) {
    RenderPageLink(writer, "...", first - 1, false);
    writer.Write("&nbsp;");
   }
   for (int i = first; i <= last; i++) {
    RenderPageLink(writer, i, i == pageIndex);
    // Page numbers are separated by a non-breaking space, with none written after the final page.
    // When a trailing "..." follows, it writes its own space.
    if (i < pageCount - 1) {
     writer.Write("&nbsp;");
    }
   }
   if (last < pageCount - 1) {
    writer.Write("&nbsp;");
    RenderPageLink(writer, "...", last + 1, false);
   }
  }

  #endregion //RenderNumericPager

  #region RenderNumericFirstLastPager

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  protected virtual void RenderNumericFirstLastPager(HtmlTextWriter writer) {
   int pageCount = CalculatePageCount();
   int pageIndex = PageIndex;
   // The First link is left out on page 0 and the Last link on the final page, because each would
   // point at the page already shown.
   bool renderFirst = pageIndex > 0;
   bool renderLast = pageIndex < pageCount - 1;
   if (renderFirst) {
    RenderPageLink(writer, FirstPageText, 0, false);
    writer.Write("&nbsp;");
   }
   RenderNumericPager(writer);
   if (renderLast) {
    writer.Write("&nbsp;");
    RenderPageLink(writer, LastPageText, pageCount - 1, false);
   }
  }

  #endregion //RenderNumericFirstLastPager

  #region RenderNextPreviousPager

  /// <summary>
  /// Renders the NextPrevious pager (w/o and w/First-Last).
  /// </summary>
  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  /// <param name="renderFirstLast">Renders First-Last if this is true, otherwise, renders only Next-Previous.</param>
  protected virtual void RenderNextPreviousPager(HtmlTextWriter writer, bool renderFirstLast) {
   int pageCount = CalculatePageCount();
   // A single page has no neighbour to move to, so nothing is rendered.
   if (pageCount < 2) {
    return;
   }
   int pageIndex = PageIndex;
   bool hasPrevious = pageIndex > 0;
   bool hasNext = pageIndex < pageCount - 1;
   // For example, on page 0 of 3 only Next, and Last if requested, are written; on page 2 of 3
   // only First and Previous are written. The space between Previous and Next is written only when
   // both appear.
   if (hasPrevious) {
    if (renderFirstLast) {
     RenderPageLink(writer, FirstPageText, 0, false);
     writer.Write("&nbsp;");
    }
    RenderPageLink(writer, PreviousPageText, pageIndex - 1, false);
    if (hasNext) {
     writer.Write("&nbsp;");
    }
   }
   if (hasNext) {
    RenderPageLink(writer, NextPageText, pageIndex + 1, false);
    if (renderFirstLast) {
     writer.Write("&nbsp;");
     RenderPageLink(writer, LastPageText, pageCount - 1, false);
    }
   }
  }

  #endregion //RenderNextPreviousPager

  #region RenderSeoPageLink

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  /// <param name="index">Index</param>
  /// <param name="current">Current</param>
  protected virtual void RenderSeoPageLink(HtmlTextWriter writer, int index, bool current) {
   if (current) {
    writer.RenderBeginTag(HtmlTextWriterTag.Span);
    writer.Write(index + 1);
    writer.RenderEndTag();
    return;
   }
   // The link targets the current path with only this grid's page parameter, which OnLoad reads
   // back. Any other query-string values on the page are not carried over.
   string url = string.Format("{0}?{1}_page={2}", Grid.Page.Request.Url.AbsolutePath, Grid.ClientID, index);
   writer.AddAttribute(HtmlTextWriterAttribute.Href, url);
   writer.RenderBeginTag(HtmlTextWriterTag.A);
   writer.Write(index + 1);
   writer.RenderEndTag();
  }

  #endregion //RenderSeoPageLink

  #region RenderPageLink

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  /// <param name="index">Index</param>
  /// <param name="current">Current</param>
  protected virtual void RenderPageLink(HtmlTextWriter writer, int index, bool current) {
   // The current page uses role 1 with CurrentPageLinkCssClass, and every other page uses role 2
   // with PageLinkCssClass. The custom class is combined with the role's style by the style bot.
   int roleIndex;
   string cssClass;
   if (current) {
    roleIndex = 1;
    cssClass = CurrentPageLinkCssClass;
   } else {
    roleIndex = 2;
    cssClass = PageLinkCssClass;
   }
   // "idx" carries the zero-based page index, while the visible text is one-based. For example,
   // idx 0 is shown as "1".
   Grid.RunBot.AddXAttribute(writer, "idx", index.ToString());
   RoleInfo role = GetRoleInfo(roleIndex);
   cssClass = _styleBot.GetStyleClassString(role.Index, cssClass);
   writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
   writer.RenderBeginTag(HtmlTextWriterTag.Span);
   writer.Write(index + 1);
   writer.RenderEndTag();
  }

  #endregion //RenderPageLink

  #region RenderPageLink

  /// <param name="writer">The <b>HtmlTextWriter</b> object that receives the server control content.</param>
  /// <param name="text">Text</param>
  /// <param name="index">Index</param>
  /// <param name="current">Current</param>
  protected virtual void RenderPageLink(HtmlTextWriter writer, string text, int index, bool current) {
   // Same as the numeric overload, but it shows the given text such as "...", Next or Last, while
   // "idx" still holds the target page's zero-based index.
   int roleIndex;
   string cssClass;
   if (current) {
    roleIndex = 1;
    cssClass = CurrentPageLinkCssClass;
   } else {
    roleIndex = 2;
    cssClass = PageLinkCssClass;
   }
   Grid.RunBot.AddXAttribute(writer, "idx", index.ToString());
   RoleInfo role = GetRoleInfo(roleIndex);
   cssClass = _styleBot.GetStyleClassString(role.Index, cssClass);
   writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
   writer.RenderBeginTag(HtmlTextWriterTag.Span);
   writer.Write(text);
   writer.RenderEndTag();
  }

  #endregion //RenderPageLink

  #region WriteClientOnlyProperty

  protected override void WriteClientOnlyProperty(string name, object prop) {
   base.WriteClientOnlyProperty(name, prop);
  }

  #endregion //WriteClientOnlyProperty

  #endregion //Protected Methods

  #region Private Methods

  #region CalculatePageCount

  /// <summary>
  /// In design mode it reports 5 pages so the designer shows a sample pager. With no grid, view or
  /// adapter it reports 0.
  /// </summary>
  private int CalculatePageCount() {
   WebDataGrid grid = Grid;
   if (grid == null) {
    return 0;
   }
   if (grid.RunBot.DesignMode) {
    return 5;
   }
   DataSourceObjectView dataView = grid.GetDataView();
   if (dataView == null || dataView.DataAdapter == null) {
    return 0;
   }
   // Custom binding gives the record count directly. Otherwise the adapter counts the records, and
   // a negative count is treated as no pages.
   int recordCount = Grid.CustomBinding ? Grid._customBindingRecordCount : dataView.DataAdapter.GetRecordCount();
   if (recordCount < 0) {
    return 0;
   }
   // Integer division rounds down, so a partial final page adds one more. An empty source still
   // gives one page. For example, 17 records at size 8 give 2 + 1 = 3 pages, 16 records give 2,
   // and 0 records give 1.
   int pageCount = recordCount / PageSize;
   if (pageCount <= 0 || recordCount % PageSize > 0) {
    pageCount++;
   }
   return pageCount;
  }

  #endregion //CalculatePageCount

  #region DataBound

  private void DataBound(object sender, EventArgs e) {
   // A bind that returns no rows on a page after the first means the index ran past the data, for
   // example after rows were removed or a URL asked for too high a page. With 10 records at size 8
   // and index 5, this sets the index to 1, and the setter then requests another bind.
   if (Grid.Rows.Count == 0 && PageIndex > 0) {
    PageIndex = PageCount - 1;
   }
  }

  #endregion //DataBound

  #region DataBinding

  private void DataBinding(object sender, EventArgs e) {
   // Narrows the owner data source to the current page before it runs. The original StartRowIndex
   // is kept so the end of the page can be compared with any window already set.
   if (Enabled) {
    DataSourceObject dataSource = DataView.OwnerDataSource;
    int startRowIndex = dataSource.StartRowIndex;
    // For example, with StartRowIndex 0, PageIndex 2 and PageSize 8, the start moves to 16. When
    // no maximum is set, MaximumRows then becomes 8.
    dataSource.StartRowIndex += PageIndex * PageSize;
    if (dataSource.MaximumRows > 0) {
     // If an existing window reaches past the end of this page, MaximumRows is cut so the page
     // ends there. For example, with start 0, maximum 20, index 1 and size 8: 16 < 20, so the
     // maximum becomes 16 - 8 = 8.
     if ((PageIndex + 1) * PageSize < startRowIndex + dataSource.MaximumRows) {
      dataSource.MaximumRows = (PageIndex + 1) * PageSize - dataSource.StartRowIndex;
      return;
     }
     // Otherwise, when the window began at row 0 and is wider than one page, it is cut to one
     // page. For example, with maximum 12, index 1 and size 8, the maximum becomes 8.
     if (startRowIndex == 0 && dataSource.MaximumRows > PageSize) {
      dataSource.MaximumRows = PageSize;
      return;
     }
    } else {
     dataSource.MaximumRows = PageSize;
    }
   }
  }

  #endregion //DataBinding

  #region BehaviorEvents_ResetToDefault

  /// <summary>
  /// A full reset and a partial reset both send the grid back to the first page. The PageIndex
  /// setter requests the rebind if the index changed.
  /// </summary>
  private void BehaviorEvents_ResetToDefault(object sender, EventArgs e) {
   PageIndex = 0;
  }

  #endregion //BehaviorEvents_ResetToDefault

  #region BehaviorEvents_PartialResetToDefault

  private void BehaviorEvents_PartialResetToDefault(object sender, EventArgs e) {
   PageIndex = 0;
  }

  #endregion //BehaviorEvents_PartialResetToDefault

  #endregion //Private Methods

  #region Overrides

  #region SaveClientProperties

  /// <devdoc>Allows behaviors to specify properties that will be written to the
  /// client markup regardless of the behavior's Enabled state.  Not intended to
  /// be called directly.</devdoc>
  protected override void SaveClientProperties() {
   // These short keys are the names the client-side paging script reads. The index, count, size,
   // appearance and changed flag are always sent.
   base.SaveClientProperties();
   WriteClientOnlyProperty("pi", PageIndex);
   WriteClientOnlyProperty("pc", PageCount);
   WriteClientOnlyProperty("ps", PageSize);
   WriteClientOnlyProperty("pa", PagerAppearance);
   WriteClientOnlyProperty("pic", _isPageIndexChanged);
   // The pager mode, texts and classes are sent only when the grid renders on the client, because
   // then the client builds the pager itself.
   if (Grid.EnableClientRendering) {
    WriteClientOnlyProperty("pcus", PagerTemplate != null);
    WriteClientOnlyProperty("pm", PagerMode);
    WriteClientOnlyProperty("pqp", QuickPages);
    WriteClientOnlyProperty("pnxtTxt", NextPageText);
    WriteClientOnlyProperty("pprvTxt", PreviousPageText);
    WriteClientOnlyProperty("pfstTxt", FirstPageText);
    WriteClientOnlyProperty("plstTxt", LastPageText);
    if (Grid != null && Grid.RunBot != null && Grid.RunBot.StyleBot != null) {
     // The link classes are resolved with roles 1 and 2, the same roles RenderPageLink uses for
     // the current and other page links.
     WriteClientOnlyProperty("pcp", ResolveCssClass(CurrentPageLinkCssClass, 1));
     WriteClientOnlyProperty("plp", ResolveCssClass(PageLinkCssClass, 2));
    }
   }
  }

  #endregion //SaveClientProperties

  #endregion //Overrides

  #region IPaging Members

  #region PageIndexChanged

  /// <summary>
  /// Handlers are stored on the grid's own PageIndexChanged event, not on this behavior, so they
  /// are kept with the grid.
  /// </summary>
  public event PageIndexChangedHandler PageIndexChanged { add { Grid.PageIndexChanged += value; } remove { Grid.PageIndexChanged -= value; } }

  #endregion //PageIndexChanged

  #region HasPageIndexChanged

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool HasPageIndexChanged {
   // Looks for a page-changed handler on the grid, or when there is no grid, on the hierarchical
   // grid or band that owns this behavior's collection.
   get {
    if (Grid != null) {
     return Grid.GridEvents[WebDataGrid.EventPageChangedID] != null;
    }
    if (OwnerCollection != null) {
     if (typeof(WebHierarchicalDataGrid).IsAssignableFrom(OwnerCollection.Owner.GetType())) {
      return ((WebHierarchicalDataGrid)OwnerCollection.Owner).GridView.GridEvents[WebDataGrid.EventPageChangedID] != null;
     }
     if (OwnerCollection.Owner.GetType() == typeof(Band)) {
      return ((Band)OwnerCollection.Owner).BehaviorEvents[Band.EventPageChangedID] != null;
     }
    }
    return false;
   }
  }

  #endregion //HasPageIndexChanged

  #region OnPageIndexChanged

  /// <summary>
  /// Calls the handler stored on the grid with the old index, then sets the flag that tells the
  /// client the page changed during this request. In this class it is called only from OnAction.
  /// </summary>
  public void OnPageIndexChanged(int oldIndex) {
   if (HasPageIndexChanged) {
    PagingEventArgs args = new PagingEventArgs(oldIndex);
    ((PageIndexChangedHandler)Grid.GridEvents[WebDataGrid.EventPageChangedID])(Grid, args);
   }
   _isPageIndexChanged = true;
  }

  #endregion //OnPageIndexChanged

  #region OnAction

  protected override void OnAction(string actionType, object id, object value, object tag) {
   base.OnAction(actionType, id, value, tag);
   // A "PageChange" action carries the new page index in value, and a null value means page 0.
   if (actionType == "PageChange") {
    int oldIndex = PageIndex;
    int newIndex = 0;
    if (value != null) {
     newIndex = (int)value;
    }
    // The order is: store the new index, drop cached view-state data, raise PageIndexChanging,
    // bind, then raise PageIndexChanged. PageIndexChanging is raised after the index has already
    // been stored.
    if (oldIndex != newIndex) {
     PageIndex = newIndex;
     if (Grid.EnableDataViewState) {
      Grid.InvalidateDataSource();
     }
     OnPageIndexChanging(oldIndex);
     RebindGrid();
     OnPageIndexChanged(oldIndex);
    }
   }
  }

  #endregion //OnAction

  #region OnCallbackCreated

  /// <summary>
  /// For internal use only.
  /// </summary>
  protected override void OnCallbackCreated(CallbackObject callbackObject) {
   base.OnCallbackCreated(callbackObject);
   // A paging callback asks for the whole grid to be rendered again, not just part of it.
   Grid.RequestFullAsyncRender();
  }

  #endregion //OnCallbackCreated

  #region OnItemCommand

  protected override bool OnItemCommand(object source, HandleCommandEventArgs args) {
   if (args.CommandName == "Page") {
    // Handled is set for every "Page" command. A command whose argument is not a string is still
    // passed on to the base class.
    args.Handled = true;
    if (args.CommandArgument is string) {
     if (Grid.EnableDataViewState) {
      Grid.InvalidateDataSource();
     }
     string argument = (string)args.CommandArgument;
     switch (argument) {
      case "Next":
       // Next and Prev do nothing at the last or first page. No rebind happens in that case, but
       // the method still returns true.
       if (PageIndex >= PageCount - 1) {
        break;
       }
       PageIndex++;
       RebindGrid();
       break;
      case "Prev":
       if (PageIndex <= 0) {
        break;
       }
       PageIndex--;
       RebindGrid();
       break;
      case "Last":
       PageIndex = PageCount - 1;
       RebindGrid();
       break;
      case "First":
       PageIndex = 0;
       RebindGrid();
       break;
      default:
       int pageIndex;
       // Any other argument is read as a zero-based page index. Text that does not parse becomes
       // -1 and, like any index outside 0 to PageCount - 1, is ignored.
       if (!int.TryParse(argument, out pageIndex)) {
        pageIndex = -1;
       }
       if (pageIndex >= 0 && pageIndex < PageCount) {
        PageIndex = pageIndex;
        RebindGrid();
       }
       break;
     }
     return true;
    }
   }
   return base.OnItemCommand(source, args);
  }

  #endregion //OnItemCommand

  #region PagingClientEvents

  /// <devdoc>Property for getting at events associated with the behavior.</devdoc>
  [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  [PersistenceMode(PersistenceMode.InnerProperty)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [LocalizedCategory("LC_Behavior")]
  [LocalizedDescription("LD_P_ClientEvents")]
  [NotifyParentProperty(true)]
  public PagingClientEvents PagingClientEvents {
   get {
    // Returns null if the base ClientEvents is not a PagingClientEvents. CreateClientEvents below
    // makes sure it is one.
    return base.ClientEvents as PagingClientEvents;
   }
  }

  #endregion //PagingClientEvents

  #region CreateClientEvents

  protected override ClientEventsBase CreateClientEvents() {
   return new PagingClientEvents(Grid, this, IsTrackingViewState);
  }

  #endregion //CreateClientEvents

  #region PageIndexChanging

  /// <summary>
  /// Backs the explicit IPaging.PageIndexChanging event. OnPageIndexChanging raises it with the
  /// grid as sender.
  /// </summary>
  private event PageIndexChangingHandler _pageIndexChanging;
  event PageIndexChangingHandler IPaging.PageIndexChanging {
   add {
    _pageIndexChanging += value;
   }
   remove {
    _pageIndexChanging -= value;
   }
  }

  #endregion //PageIndexChanging

  #region OnPageIndexChanging

  /// <summary>
  /// Fires IPaging_PageIndexChanging event
  /// </summary>
  private void OnPageIndexChanging(int oldIndex) {
   if (_pageIndexChanging != null) {
    _pageIndexChanging(Grid, new PagingEventArgs(oldIndex));
   }
  }

  #endregion //OnPageIndexChanging

  #endregion //IPaging Members

  #region ITemplateContainer Members

  #region PagerTemplate

  [Browsable(false)]
  [PersistenceMode(PersistenceMode.InnerProperty)]
  public ITemplate PagerTemplate {
   get {
    return _pagerTemplate;
   }
   set {
    _pagerTemplate = value;
   }
  }

  #endregion //PagerTemplate

  #region PagerTemplateContainerTop

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public TemplateContainer PagerTemplateContainerTop {
   get {
    if (_pagerTemplateContainerTop == null) {
     _pagerTemplateContainerTop = new TemplateContainer(this);
    }
    return _pagerTemplateContainerTop;
   }
  }

  #endregion //PagerTemplateContainerTop

  #region PagerTemplateContainerBottom

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public TemplateContainer PagerTemplateContainerBottom {
   get {
    if (_pagerTemplateContainerBottom == null) {
     _pagerTemplateContainerBottom = new TemplateContainer(this);
    }
    return _pagerTemplateContainerBottom;
   }
  }

  #endregion //PagerTemplateContainerBottom

  #region ITemplateContainer_PagerTemplateContainer

  /// <summary>
  /// This property is obsolete. Left for backward compatibility. It simply refers to PagerTemplateContainerBottom. Please change your logic to refer to PagerTemplateContainerTop and/or PagerTemplateContainerBottom.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Obsolete("PagerTemplateContainer is obsolete. Left for backward compatibility. It simply refers to PagerTemplateContainerBottom. Please change your logic to refer to PagerTemplateContainerTop and/or PagerTemplateContainerBottom.")]
  public TemplateContainer PagerTemplateContainer {
   get {
    return PagerTemplateContainerBottom;
   }
  }

  #endregion //ITemplateContainer_PagerTemplateContainer

  #region HasPagerTemplate

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public bool HasPagerTemplate {
   get {
    // True once either container has been created, even if no template has been instantiated into
    // it. InstantiateTemplates uses this to instantiate the template only the first time.
    return _pagerTemplateContainerTop != null || _pagerTemplateContainerBottom != null;
   }
  }

  #endregion //HasPagerTemplate

  #region ITemplateContainer_GetTemplateNames

  public string[] GetTemplateNames() {
   return new string[] { "PagerTemplate", SR.GetString("PagerTemplate") };
  }

  #endregion //ITemplateContainer_GetTemplateNames

  #region InstantiateTemplates

  public void InstantiateTemplates() {
   // The first time a template is set, it is instantiated into the container for each visible
   // side. Each container is added to the grid's template host and then bound.
   if (!HasPagerTemplate && PagerTemplate != null) {
    if (PagerAppearance == PagerAppearance.Top || PagerAppearance == PagerAppearance.Both) {
     PagerTemplateContainerTop.Controls.Clear();
     PagerTemplate.InstantiateIn(PagerTemplateContainerTop);
     Grid.TemplateContainerControl.Controls.Add(PagerTemplateContainerTop);
     PagerTemplateContainerTop.DataBind();
    }
    if (PagerAppearance == PagerAppearance.Bottom || PagerAppearance == PagerAppearance.Both) {
     PagerTemplateContainerBottom.Controls.Clear();
     PagerTemplate.InstantiateIn(PagerTemplateContainerBottom);
     Grid.TemplateContainerControl.Controls.Add(PagerTemplateContainerBottom);
     PagerTemplateContainerBottom.DataBind();
    }
   } else if (HasPagerTemplate && PagerTemplate == null) {
    if (PagerAppearance == PagerAppearance.Top || PagerAppearance == PagerAppearance.Both) {
     PagerTemplateContainerTop.Controls.Clear();
    }
    if (PagerAppearance == PagerAppearance.Bottom || PagerAppearance == PagerAppearance.Both) {
     PagerTemplateContainerBottom.Controls.Clear();
    }
   }
  }

  #endregion //InstantiateTemplates

  #endregion

  #region IRecordOffsetIndex Members

  #region RecordOffsetIndex

  int IRecordOffsetIndex.RecordOffsetIndex {
   get {
    // The absolute row number of the first row on the current page, the same offset DataBinding
    // adds to StartRowIndex. For example, page 2 at size 8 gives 16.
    return PageIndex * PageSize;
   }
  }

  #endregion //RecordOffsetIndex

  #endregion //IRecordOffsetIndex Members

  #region IInheritableBehavior Members

  #region CopyTo

  /// <summary>
  /// For internal use only.
  /// </summary>
  public override void CopyTo(ObjectBase obj, bool deep) {
   base.CopyTo(obj, deep);
   Paging paging = (Paging)obj;
   // A shallow copy starts on page 0. _doNotClearRecords is set around the assignment so the
   // copy's grid is not forced to bind again.
   if (!deep) {
    paging._doNotClearRecords = true;
    paging.PageIndex = 0;
    paging._doNotClearRecords = false;
   }
   paging.PagerTemplate = PagerTemplate;
   // The copy's grid gets this grid's page-changed handler, so child grids raise the same event.
   if (paging.Grid != null && Grid != null && HasPageIndexChanged) {
    paging.Grid.GridEvents.AddHandler(WebDataGrid.EventPageChangedID, Grid.GridEvents[WebDataGrid.EventPageChangedID]);
   }
  }

  #endregion //CopyTo

  #region LoadViewState

  protected override void LoadViewState(object savedState) {
   base.LoadViewState(savedState);
   // A child container grid takes the pager template from its band's paging behavior after view
   // state loads, because the template is not restored from view state here.
   ContainerGrid containerGrid = Grid as ContainerGrid;
   if (containerGrid != null) {
    IBand band = containerGrid.Band;
    if (band != null && band.BandHasBehaviors && band.Behaviors.Paging != null) {
     PagerTemplate = containerGrid.Band.Behaviors.Paging.PagerTemplate;
    }
   }
  }

  #endregion //LoadViewState
  
  #region CopyBandEvents

  void IInheritableBehavior.CopyBandEvents(IBand band) {
   Band gridBand = band as Band;
   // A band's own page-changed handler takes priority. Only when there is none is the hierarchical
   // grid's view handler copied.
   if (Grid != null && gridBand != null && gridBand.BehaviorEvents[Band.EventPageChangedID] != null) {
    Grid.GridEvents.AddHandler(WebDataGrid.EventPageChangedID, gridBand.BehaviorEvents[Band.EventPageChangedID]);
    return;
   }
   WebHierarchicalDataGrid hierarchicalGrid = band as WebHierarchicalDataGrid;
   if (Grid != null && hierarchicalGrid != null && hierarchicalGrid.GridView.GridEvents[WebDataGrid.EventPageChangedID] != null) {
    Grid.GridEvents.AddHandler(WebDataGrid.EventPageChangedID, hierarchicalGrid.GridView.GridEvents[WebDataGrid.EventPageChangedID]);
   }
  }

  #endregion //CopyBandEvents

  #endregion

  #endregion //Methods
 }

 #endregion //Paging
}
