/*
 * Builds each control of a record's detail page from one layout field. Each Create method either
 * loads a user control from its .ascx path or wraps a WebCustom helper, then gives it an ID taken
 * from the field and the data item for that field. GetDataItem finds that item by checking the
 * new-record code first, then data, then foreignData. Two flags carry state between calls, so the
 * first site selector and the first model selector build their shared dialogue and every later one
 * reuses it; the order of creation therefore decides which control owns each dialogue.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using zalveRen.Business.Service;
using zalveRen.Business.Service.Explorer;
using zalveRen.Business.Service.User;
using zalveRen.Core.Common;
using zalveRen.Core.Data;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Module;
using zalveRen.Core.WebControls;
using zalveRen.Core.WebUser;
using zalveRen.Core.XML.SelmeZas;
using zalveRen.Data;
using zalveRen.SelmeZa.Module;

namespace zalveRen.SelmeZa.ControlBuilder
{
    /// <summary>
    /// Builds the controls of one detail page from its layout fields. Every control gets the ID
    /// that TabbedDetailsView.UpdateRecord looks for (the field name, "lbl" + field for labels).
    /// </summary>
    public class CustomControlBuilder
    {
        #region Fields
        private Page page;
        private string objectId;
        /// <summary>
        /// Set only while a record is being created; it answers lookups for its own field ahead of
        /// both lists.
        /// </summary>
        private DetailPageDataItem newRecordCode;
        /// <summary>
        /// The record's own values, searched before foreignData.
        /// </summary>
        private List<DetailPageDataItem> data;
        /// <summary>
        /// Fallback values, used for a field only when data has no item for it, and used as a whole
        /// by GetDataList when data is empty.
        /// </summary>
        private List<DetailPageDataItem> foreignData;
        /// <summary>
        /// Both flags start false and only turn true, so each dialogue is built at most once per
        /// builder.
        /// </summary>
        private bool isSiteModalBuilt;
        private bool isModelModalBuilt;
        #endregion Fields

        public CustomControlBuilder(Page page, string objectId, DetailPageDataItem newRecordCode, List<DetailPageDataItem> data, List<DetailPageDataItem> foreignData)
        {
            this.page = page;
            this.objectId = objectId;
            this.newRecordCode = newRecordCode;
            // Null lists become empty ones, so GetDataItem and GetDataList can search without null
            // checks.
            this.data = data ?? new List<DetailPageDataItem>();
            this.foreignData = foreignData ?? new List<DetailPageDataItem>();
        }

        #region Public Methods
        /// <summary>
        /// Wraps a sub-list in a full-width column with an optional heading; tabField.Field selects
        /// the control, and every unnamed field falls to the generic sub-list.
        /// </summary>
        public Control CreateSummaryGrid(TabField tabField, int position, ExplorerView explorerView)
        {
            PlaceHolder placeHolder = new PlaceHolder();
            placeHolder.Controls.Add(new LiteralControl("<div class=\"col-sm-12 voffset2\">"));
            if (!string.IsNullOrEmpty(tabField.Label))
            {
                placeHolder.Controls.Add(new LiteralControl("<h4>" + tabField.Label + "</h4>"));
            }

            switch (tabField.Field)
            {
                case "TasksGrid":
                    TasksSublistGrid tasksGrid = (TasksSublistGrid)page.LoadControl("~/Core/Module/TasksSublistGrid.ascx");
                    tasksGrid.ID = tabField.Field;
                    // The task sub-list is filtered by this record's id; its columns come from
                    // tabField.Options.
                    tasksGrid.FKValue = objectId;
                    tasksGrid.ExplorerGrid = new ExplorerGrid(tabField.Options, ExplorerView.None);
                    placeHolder.Controls.Add(tasksGrid);
                    break;
                case "JobSpareParts":
                    SparePartSelector sparePartSelector = (SparePartSelector)page.LoadControl("~/Module/SparePartSelector.ascx");
                    sparePartSelector.ID = tabField.Field;
                    sparePartSelector.JobId = objectId;
                    placeHolder.Controls.Add(sparePartSelector);
                    break;
                case "LinkedDocuments":
                case "AssetServiceHistory":
                    BSSublistGrid bsGrid = (BSSublistGrid)page.LoadControl("~/Module/BSSublistGrid.ascx");
                    bsGrid.ID = tabField.Field;
                    bsGrid.TabField = tabField.Field;
                    bsGrid.ObjectId = objectId;
                    bsGrid.explorerView = explorerView;
                    bsGrid.tableColumnHeaderType = BSSublistGrid.TableColumnHeaderType.FromParameter;
                    // Rows of linked documents open Document.aspx; rows of asset service history
                    // open JobDetail.aspx.
                    bsGrid.DetailsPage = tabField.Field == "LinkedDocuments" ? "Document.aspx" : "JobDetail.aspx";
                    bsGrid.NoItemsFoundMessage = "No records found";
                    // Columns first: they name the id, info and embedded columns that the data load uses.
                    bsGrid.LoadTableColumnData();
                    bsGrid.LoadTableData();
                    placeHolder.Controls.Add(bsGrid);
                    break;
                default:
                    // Any other sub-list shows the rows of the table or view named by Field whose
                    // column named by Format holds this record's id; Options lists the columns.
                    SublistGrid sublistGrid = (SublistGrid)page.LoadControl("~/Core/Module/SublistGrid.ascx");
                    sublistGrid.ID = tabField.Field;
                    sublistGrid.ExplorerGrid = new ExplorerGrid(tabField.Options, ExplorerView.None);
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    parameters.Add(new SqlParameter("@FK", objectId));
                    // With Field "Notes" and Format "JobId", the statement ends FROM [Notes] WHERE
                    // [JobId] = @FK, and @FK carries objectId.
                    sublistGrid.LocalData = DataHelper.GetDataTable("SELECT " + sublistGrid.ExplorerGrid.FieldNameList + " FROM [" + tabField.Field + "] WHERE [" + tabField.Format + "] = @FK", parameters);
                    // The table is only assigned as the data source; this method makes no DataBind
                    // call.
                    sublistGrid.SublistDataGrid.DataSource = sublistGrid.LocalData;
                    placeHolder.Controls.Add(sublistGrid);
                    break;
            }

            // Closes the div opened at the top, so every branch returns a balanced wrapper.
            placeHolder.Controls.Add(new LiteralControl("</div>"));
            return placeHolder;
        }

        public Control CreateWell(TabField tabField, int position, string label)
        {
            return new LiteralControl("<div class=\"col-sm-12 voffset2\"><div class=\"well well-sm\"><strong>" + label + "</strong></div></div>");
        }

        public Control CreateGuide(TabField tabField, int position, string label)
        {
            return new LiteralControl("<div class=\"col-sm-12\"><p class=\"help-block\">" + label + "</p></div>");
        }

        /// <summary>
        /// Bootstrap's clearfix ends a row of floated columns, so the next field starts on a new
        /// line.
        /// </summary>
        public Control CreateLineEnder()
        {
            return new LiteralControl("<div class=\"clearfix\"></div>");
        }

        public Control CreateFinanicalTabBar(bool readOnly)
        {
            FinancialControl financialControl = (FinancialControl)page.LoadControl("~/Module/FinancialControl.ascx");
            financialControl.ID = "FinancialTabControl";
            // The financial control gets a whole list: the record's data when it has any,
            // otherwise foreignData, never a merge of the two.
            financialControl.data = GetDataList();
            financialControl.ReadOnly = readOnly;
            return financialControl;
        }

        public Control CreateTextBoxControl(TabField tabField, DataTableField tableField, bool readOnly, string objectId)
        {
            WebCustomControl textBoxControl = new WebCustomControl(tabField, tableField, readOnly);
            // The item is null when neither list nor the new-record code holds the field.
            textBoxControl.data = GetDataItem(tabField.Field);
            return textBoxControl.CreateControl();
        }

        public Control CreateWebDatePicker(TabField tabField, DataTableField tableField, bool readOnly)
        {
            DateTimeControl dateTimeControl = (DateTimeControl)page.LoadControl("~/Module/DateTimeControl.ascx");
            dateTimeControl.ID = tabField.Field;
            dateTimeControl.field = tabField.Field;
            dateTimeControl.Label = tabField.Label;
            dateTimeControl.data = GetDataItem(tabField.Field);
            dateTimeControl.ReadOnly = readOnly;
            // Only smalldatetime columns get a date-only picker; any other data type gets date and
            // time.
            dateTimeControl.dateTimeType = tableField.DataType == "smalldatetime" ? DateTimeControl.DateTimeType.DateOnly : DateTimeControl.DateTimeType.DateTime;
            return dateTimeControl;
        }

        public Control CreateBitField(TabField tabField, DataTableField tableField, bool readOnly)
        {
            WebCustomBitField bitField = new WebCustomBitField(tabField, tableField, readOnly);
            bitField.data = GetDataItem(tabField.Field);
            return bitField.CreateControl();
        }

        public Control CreatePriceBar(TabField tabField)
        {
            PriceBarControl priceBarControl = (PriceBarControl)page.LoadControl("~/Module/PriceBarControl.ascx");
            priceBarControl.ID = tabField.Field;
            priceBarControl.Label = tabField.Label;
            // The price falls back to an empty item, so the bar always has price data. VAT is
            // looked up as the field plus "VAT" (Price gives PriceVAT) and may be null.
            priceBarControl.priceData = GetDataItem(tabField.Field) ?? new DetailPageDataItem(tabField.Field, "");
            priceBarControl.vatData = GetDataItem(tabField.Field + "VAT");
            priceBarControl.ReadOnly = tabField.ReadOnly;
            return priceBarControl;
        }

        /// <summary>
        /// Each of the four tab fields is searched across the whole layout and is null when the
        /// layout lacks it; the ID is "SLPS" plus the field that triggered the call.
        /// </summary>
        public Control CreateSiteLoctionProviderServiceSelector(DetailsLayout layout, ExplorerView explorerView, string field)
        {
            SLPSSelector selector = (SLPSSelector)page.LoadControl("~/Module/SLPSSelector.ascx");
            selector.ID = "SLPS" + field;
            selector.explorerView = explorerView;
            selector.SiteTab = FindTabField(layout, "SiteShortName");
            selector.LocationTab = FindTabField(layout, "LocationShortName");
            selector.ProviderTab = FindTabField(layout, "OrganisationShortName");
            selector.ServiceTab = FindTabField(layout, "BranchShortName");
            selector.SiteDataItem = GetDataItem("SiteShortName");
            selector.LocationDataItem = GetDataItem("LocationShortName");
            selector.ProviderDataItem = GetDataItem("OrganisationShortName");
            selector.ServiceDataItem = GetDataItem("BranchShortName");
            // The four fields share one dialogue: only the first field builds it.
            selector.IsModalBuilt = isSiteModalBuilt;
            selector.SetupSelector();
            // Set only after SetupSelector, so the first call sees false and builds the dialogue,
            // and every later call sees true.
            isSiteModalBuilt = true;
            return selector;
        }

        public Control CreateModelBrandCategorySelector(DetailsLayout layout, ExplorerView explorerView, string field)
        {
            MBCSelector selector = (MBCSelector)page.LoadControl("~/Module/MBCSelector.ascx");
            selector.ID = "MBC" + field;
            selector.explorerView = explorerView;
            selector.ModelTab = FindTabField(layout, "ModelShortName");
            selector.BrandTab = FindTabField(layout, "BrandShortName");
            selector.CategoryTab = FindTabField(layout, "CategoryShortName");
            selector.ModelDataItem = GetDataItem("ModelShortName");
            selector.BrandDataItem = GetDataItem("BrandShortName");
            selector.CategoryDataItem = GetDataItem("CategoryShortName");
            // Uses the same sharing as the site selector but with its own flag, so the two
            // dialogues are tracked separately.
            selector.IsModalBuilt = isModelModalBuilt;
            selector.SetupSelector();
            isModelModalBuilt = true;
            return selector;
        }

        public Control CreateContactsControl(TabField tabField)
        {
            ContactsControl contactsControl = (ContactsControl)page.LoadControl("~/Module/ContactsControl.ascx");
            SelmeZaSession session = SelmeZaSessionService.GetCurrentSession();
            contactsControl.ID = tabField.Field;
            contactsControl.Label = tabField.Label;
            // Without a current session the user id is "".
            contactsControl.userId = session?.UserId ?? "";
            contactsControl.Contact = GetDataItem(tabField.Field);
            // Every "Name" is removed from the field before "Tel" is appended, so "CallerName"
            // gives "CallerTel".
            contactsControl.ContactTel = GetDataItem(tabField.Field.Replace("Name", "") + "Tel");
            // The lookup id is resolved by field name through the service on each call.
            contactsControl.LookupId = new CustomControlService().GetCustomControlLookupID(tabField.Field);
            return contactsControl;
        }

        public Control CreateRBMDisplay(TabField tabField)
        {
            RBMBarControl rbmBarControl = (RBMBarControl)page.LoadControl("~/Module/RBMBarControl.ascx");
            // The ID drops "Likelihood", so "RBMLikelihood" gives "RBM". The data items are always
            // RBMLikelihood and RBMConsequence, whatever the field.
            rbmBarControl.ID = tabField.Field.Replace("Likelihood", "");
            rbmBarControl.Label = tabField.Label;
            rbmBarControl.RBMLikelihoodData = GetDataItem("RBMLikelihood");
            rbmBarControl.RBMConsequenceData = GetDataItem("RBMConsequence");
            rbmBarControl.ReadOnly = tabField.ReadOnly;
            return rbmBarControl;
        }

        public Control CreateCustomDropDown(TabField tabField, DataTableField tableField, bool readOnly, CustomControl customControl)
        {
            SelmeZaSession session = SelmeZaSessionService.GetCurrentSession();
            List<DropDownDataList> lookupItems = new List<DropDownDataList>();
            // Without a lookup id the drop-down gets an empty list; otherwise the lookup's items
            // are sorted by DisplayName.
            if (customControl.ExplorerLookupId != null)
            {
                lookupItems = DropDownDataListService.GetLookupDataList(session?.UserId ?? "", (ExplorerLookup)customControl.ExplorerLookupId, "").OrderBy(l => l.DisplayName).ToList();
            }

            WebCustomDropDown dropDown = new WebCustomDropDown(tabField, tableField, readOnly, lookupItems);
            dropDown.data = GetDataItem(tabField.Field);
            return dropDown.CreateControl();
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// A new record shows its new code and the defaults of the record it was opened from.
        /// </summary>
        private DetailPageDataItem GetDataItem(string field)
        {
            // The new-record code wins only for its own field; every other field goes on to the
            // lists.
            if (newRecordCode != null && newRecordCode.Field == field)
            {
                return newRecordCode;
            }

            // For duplicates, the first match in list order wins; data is searched before
            // foreignData, and null is returned when neither list holds the field.
            return data.FirstOrDefault(d => d.Field == field) ?? foreignData.FirstOrDefault(d => d.Field == field);
        }

        private List<DetailPageDataItem> GetDataList()
        {
            return data.Count > 0 ? data : foreignData;
        }

        private TabField FindTabField(DetailsLayout layout, string field)
        {
            // Searches tabs in layout order and fields in tab order, returning the first field
            // with that name, or null.
            return layout.LayoutTabs.SelectMany(t => t.TabFields).FirstOrDefault(f => f.Field == field);
        }
        #endregion Private Methods
    }
}
