/*
 * Reads one record through DetailService, loads an XML tab layout for the asset or job view, and
 * renders Bootstrap tab headers and panes whose fields become controls made by
 * CustomControlBuilder. Page_Load must run first on every request, because it fills data,
 * foreignData, NewRecordCode, layout and the three services that the build methods and
 * UpdateRecord use. On save, UpdateRecord walks the same layout again and finds each editable
 * control by the field name with FindControl. It validates each value and collects
 * column/parameter pairs into a parameterised UPDATE, or into an INSERT when ObjectId is "NEW".
 * Validation failures are gathered into one message and block the write, and an insert into Job or
 * Equipment then redirects to the new record's page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zalveRen.Core;
using System.Data.SqlClient;
using zalveRen.Data;
using zalveRen.Business.Service.Common;
using zalveRen.SelmeZa.ControlBuilder;
using zalveRen.SelmeZa.Module;
using zalveRen.Core.WebUser;
using zalveRen.Business.Service;
using zalveRen.Business.XMLService;
using zalveRen.Core.Common;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Data;
using zalveRen.Core.Domain.Job;
using zalveRen.Business.Service.Job;
using zalveRen.Business.Service.Data;
using zalveRen.Business.Service.User;
using zalveRen.Business.Service.Explorer;

namespace zalveRen.Core.Module
{
    public partial class TabbedDetailsView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Name of the primary-key column, used as the key name for GetDetailView and in the
        /// UPDATE's WHERE clause.
        /// </summary>
        public string ObjectPk { get; set; }
        /// <summary>
        /// Key value of the record shown, or "NEW" when creating one; an empty value shows the
        /// error panel and nothing is rendered. After a successful insert it is replaced by the new
        /// Guid string.
        /// </summary>
        public string ObjectId { get; set; }
        /// <summary>
        /// Key of the related record (a job in asset view, an asset in job view), read only to give
        /// a new record its defaults.
        /// </summary>
        public string ForeignId { get; set; }
        public string DataObject { get; set; }
        /// <summary>
        /// Table name written into the UPDATE and INSERT text; the values "Job" and "Equipment"
        /// also switch on the new-key and redirect handling in UpdateRecord.
        /// </summary>
        public string DataUpdateTable { get; set; }
        /// <summary>
        /// Chooses between the asset and job layouts and custom-control mappings; its name is also
        /// written into hfCurrentView.
        /// </summary>
        public ExplorerView ExplorerView { get; set; }

        /// <summary>
        /// Parsed in Page_Load and assigned only for the Asset and Job views; both the rendering
        /// methods and UpdateRecord iterate it, so fields are saved in the same order they are
        /// drawn.
        /// </summary>
        private XML.SelmeZas.DetailsLayout layout;
        /// <summary>
        /// Kept in ViewState so the code generated on the first GET of a new record survives
        /// postbacks, where it is not generated again; UpdateRecord writes its Value as JobCode or
        /// EquipmentCode.
        /// </summary>
        private DetailPageDataItem NewRecordCode
        {
            get
            {
                return (DetailPageDataItem)ViewState["NewRecordCode"];
            }
            set
            {
                ViewState["NewRecordCode"] = value;
            }
        }
        /// <summary>
        /// Rows of the current record from DetailService, passed to the builder so fields show
        /// stored values; stays empty for a new record.
        /// </summary>
        private List<DetailPageDataItem> data;
        /// <summary>
        /// Filled only on the first load of a new record that has a ForeignId; otherwise the
        /// builder receives null.
        /// </summary>
        private List<DetailPageDataItem> foreignData;
        // Whether the signed-in user's group may save this record; read once per request.
        private bool? groupMaySave;
        /// <summary>
        /// Created in Page_Load after the layout is read; BuildTabField and UpdateRecord both look
        /// up column types and custom-control mappings through these.
        /// </summary>
        TableFieldService fieldService;
        CustomControlService customControlService;
        CustomControlBuilder controlBuilder;
        /// <summary>
        /// Runs on every request, postbacks included, and rebuilds all dynamic controls before the
        /// click handlers run, which is what lets UpdateRecord find them again by ID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            data = new List<DetailPageDataItem>();
            
            // Without a key there is nothing to show: the error panel appears and no tabs are
            // built.
            if (string.IsNullOrEmpty(ObjectId))
            {
                PageDataErrorWarning();
                return;
            }

            var detailService =  new DetailService(DataObject);
            data = detailService.GetDetailView(ObjectId, ObjectPk);

            // An empty lookup is an error only for existing records; "NEW" carries on with an
            // empty list so the form renders blank.
            if (data.Count == 0 || data == null)
            {
                if(ObjectId != "NEW")
                {
                    PageDataErrorWarning();
                    return;
                }
            }

            // Stores the view name, e.g. "Asset" from the enum's ToString, in a hidden field on
            // the page.
            hfCurrentView.Value = ExplorerView.ToString();

            if(ObjectId == "NEW")
            {
                PageNewRecordWarning();
            }

            // In asset view, a new record on its first load takes defaults from the job found in
            // "vbJobWeb" by JobId, and gets a freshly generated equipment code.
            if(ExplorerView == ExplorerView.Asset)
            {
                if (ObjectId == "NEW" && !IsPostBack)
                {
                    //set up foreign key data to get defaults we need from the previous window
                    var forService = new DetailService("vbJobWeb");
                    if(ForeignId != null)
                    {
                        foreignData = forService.GetDetailView(ForeignId, "JobId");
                    }

                    // Only reached when IsPostBack is false; on a later postback the ViewState
                    // copy is reused, so the code shown and the code saved stay the same.
                    NewRecordCode = new DetailPageDataItem("EquipmentCode", NewRecordService.GetNewRecordID(IP2EntityType.Asset));
                }

                // The layout file is read again on every request, including postbacks.
                layout = DetailsLayoutService.ReadSelmeZasDetailsLayout(Server.MapPath("XML/AssetDisplayLayout.xml"));
            }
            else if (ExplorerView == ExplorerView.Job)
            {
                // Job view mirrors the asset branch: defaults come from the asset in "vbAssetWeb"
                // keyed by EquipmentId, and a new job code is generated.
                if (ObjectId == "NEW" && !IsPostBack)
                {
                    var forService = new DetailService("vbAssetWeb");
                    if (ForeignId != null)
                    {
                        foreignData = forService.GetDetailView(ForeignId, "EquipmentId");
                    }

                    NewRecordCode = new DetailPageDataItem("JobCode", NewRecordService.GetNewRecordID(IP2EntityType.Job));
                }

                layout = DetailsLayoutService.ReadSelmeZasDetailsLayout(Server.MapPath("XML/JobDisplayLayout.xml"));
            }

            // Built only after layout, NewRecordCode and foreignData are settled, since the
            // builder receives them when it is created.
            controlBuilder = new CustomControlBuilder(this.Page, ObjectId, NewRecordCode, data, foreignData);
            fieldService = new zalveRen.Business.Service.Data.TableFieldService(DataUpdateTable);
            customControlService = new CustomControlService();

            // Headers first, then panes; both loop over the same layout, so each header's
            // "#TabName" link matches a pane's id.
            BuildTabHTML();
            BuildTabDetailHTML();

        }

        protected void PageDataErrorWarning()
        {
            pnlUserFeedback.Visible = true;
            divAlert.Attributes["class"] = "alert alert-danger";
            lblFeedback.Text = "Something went wrong, we couldn't find any equipment details. Return to the 'Asset Records' page and try again.";
        }

        protected void PageNewRecordWarning()
        {
            pnlUserFeedback.Visible = true;
            divAlert.Attributes["class"] = "alert alert-info";
            lblFeedback.Text = "Creating a New Record, Remember to Save changes.";
        }

        protected void PageNewRecordCreated(string value)
        {
            pnlUserFeedback.Visible = true;
            divAlert.Attributes["class"] = "alert alert-success";
            lblFeedback.Text = "Created New Record: " + value;
        }

        /// <summary>
        /// Adds one list item per layout tab to phTab; only the first gets class "active" so it is
        /// the tab shown on load. Example: tabs "General" then "Notes" give an active link to
        /// #General and a plain link to #Notes.
        /// </summary>
        protected void BuildTabHTML()
        {

            int tabPosition = 0;
            foreach (var tab in layout.LayoutTabs)
            {

                if (tabPosition == 0)
                {
                    phTab.Controls.Add(new LiteralControl("<li class=\"active\"><a data-toggle=\"tab\" href=\"#" + tab.TabName + "\">" + tab.Label + "</a></li>"));
                    phTab.Controls.Add(new LiteralControl(Environment.NewLine));
                }
                else
                {
                    phTab.Controls.Add(new LiteralControl("<li><a data-toggle=\"tab\" href=\"#" + tab.TabName + "\">" + tab.Label + "</a></li>"));
                    phTab.Controls.Add(new LiteralControl(Environment.NewLine));
                }
                tabPosition++;
            }
        }

        /// <summary>
        /// For each tab, opens a pane with three nested divs inside it, adds that tab's fields
        /// through BuildTabField, then closes all four. Only the first pane gets "in active" so it
        /// starts visible.
        /// </summary>
        protected void BuildTabDetailHTML()
        {

            int tabPosition = 0;
            foreach (var tab in layout.LayoutTabs)
            {

                if (tabPosition == 0)
                {
                    phTabDetail.Controls.Add(new LiteralControl("<div id=\"" + tab.TabName + "\" class=\"tab-pane fade in active\"> <div class=\"row\"><div class=\"form-group\"><div class=\"col-lg-12\">"));
                    phTabDetail.Controls.Add(new LiteralControl(Environment.NewLine));

                }
                else
                {
                    phTabDetail.Controls.Add(new LiteralControl("<div id=\"" + tab.TabName + "\" class=\"tab-pane fade\"> <div class=\"row\"><div class=\"form-group\"><div class=\"col-lg-12\">"));
                    phTabDetail.Controls.Add(new LiteralControl(Environment.NewLine));
                }

                foreach (var tabField in tab.TabFields)
                {
                    BuildTabField(tabField);
                }

                //End of tab pane
                phTabDetail.Controls.Add(new LiteralControl("</div></div></div></div>"));
                tabPosition++;
            }
        }

        /// <summary>
        /// Picks one control per field: special layout types first, then a read-only text box, then
        /// a choice based on the column type, field name or custom mapping. Hidden fields are
        /// skipped here, and UpdateRecord skips them too, so they are never shown or saved.
        /// </summary>
        private void BuildTabField(XML.SelmeZas.TabField tabField)
        {
            if (!tabField.Visible)
            {
                return;
            }

            int specialMappingPosition = 0;
            // Compared against the data type in lower case, so "Summary" and "summary" both match.
            // Types in this list with no case below, such as radiobutton and contactslist, add
            // nothing and still return.
            string[] specialMappingFields = { "summary", "splitter", "finanicaltabcontrol", "lineender", "contactslist", "guide", "radiobutton", "addjobbutton" };

            //use prior knowledge to build custom controls
            if (tabField.DataType != null && specialMappingFields.Any(a => a == tabField.DataType.ToLower()) && specialMappingPosition == 0)
            {
                switch (tabField.DataType.ToLower())
                {
                    case "summary":
                        // Summary grids such as TasksGrid and JobSpareParts are saved by their own
                        // branches in UpdateRecord, not through the UPDATE text.
                        phTabDetail.Controls.Add(controlBuilder.CreateSummaryGrid(tabField, specialMappingPosition, ExplorerView));
                        break;
                    case "splitter":
                        string label = string.Empty;
                        if (!string.IsNullOrEmpty(tabField.Label))
                        {
                            label = tabField.Label;
                        }
                        phTabDetail.Controls.Add(controlBuilder.CreateWell(tabField, specialMappingPosition, label));
                        break;
                    case "guide":
                        controlBuilder.CreateGuide(tabField, specialMappingPosition, tabField.Label);
                        break;
                    case "addjobbutton":
                        break;
                    case "lineender":
                        phTabDetail.Controls.Add(controlBuilder.CreateLineEnder());
                        break;
                    case "finanicaltabcontrol":
                        phTabDetail.Controls.Add(controlBuilder.CreateFinanicalTabBar(tabField.ReadOnly));
                        break;
                };
                // Returning here keeps special layout items out of the column lookup and the
                // save-permission check below.
                return;
            }

            // use data type to generate textbox
            var tableField = fieldService.GetDataTableField(tabField.Field);
            // use data view link to find custom control
            var customControl = customControlService.GetCustomControlByMapping(tabField.Field, ExplorerView);

            // RBM and Price types ignore the ReadOnly flag at this point and fall to the branches
            // below; UpdateRecord still skips them when ReadOnly is set.
            string[] tabTypeWithNoReadOnly = { "RBM", "RBMBar", "Price", "PriceBar" };
            //generate readonly textbox if the field should be readonly
            if (tabField.ReadOnly && !tabTypeWithNoReadOnly.Contains(tabField.DataType))
            {
                phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
            }
            else
            {
                var session = SelmeZaSessionService.GetCurrentSession();
                bool forceReadOnly = false;

                // With no session, both save buttons are hidden, which makes every editable field
                // below read-only as well.
                if (session == null)
                {
                    btnSave.Visible = btnSaveBottom.Visible = false;
                }
                else
                {
                    // A signed-in user may save when the user's group may edit this kind of record,
                    // or add it when the record is new.
                    if (groupMaySave == null)
                    {
                        var group = UserGroupService.GetUserGroupByUserId(session.UserId);
                        bool isNew = ObjectId == "NEW";
                        // A missing group gives null through ?., and null == true is false, so
                        // saving is denied. Example: editing an existing job with
                        // BRINERIACanEditJob true gives true; creating an asset with
                        // BRINERIACanAddAsset false or null gives false.
                        groupMaySave = ExplorerView == ExplorerView.Job
                            ? (isNew ? group?.BRINERIACanAddJob : group?.BRINERIACanEditJob) == true
                            : (isNew ? group?.BRINERIACanAddAsset : group?.BRINERIACanEditAsset) == true;
                    }
                    // The cached answer is reused for each later field in the same request.
                    btnSave.Visible = btnSaveBottom.Visible = groupMaySave.Value;
                }

                // Ties the editors to the same permission rule that shows or hides Save.
                forceReadOnly = !btnSave.Visible;

                if (tableField != null)
                {
                    // Date columns get a picker only when editable; otherwise a read-only text box
                    // shows the value.
                    if (tableField.DataType == "datetime" || tableField.DataType == "smalldatetime")
                    {
                        if (forceReadOnly)
                        {
                            phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                        }
                        else
                        {
                            phTabDetail.Controls.Add(controlBuilder.CreateWebDatePicker(tabField, tableField, false));
                        }
                    }
                    else if (tableField.DataType == "bitfield" || tableField.DataType == "bit")
                    {
                        if (forceReadOnly)
                        {
                            phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                        }
                        else
                        {
                            phTabDetail.Controls.Add(controlBuilder.CreateBitField(tabField, tableField, forceReadOnly));
                        }
                    }
                    else if (tabField.DataType == "Price" || tabField.DataType == "PriceBar")
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreatePriceBar(tabField));
                    }
                    else
                    {
                        // Any other column type becomes a text box, read-only when saving is not
                        // allowed.
                        phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, forceReadOnly, ObjectId));
                    }
                }

                //site, location, service providor and service modal dialouge
                else if (tabField.Field == "SiteShortName" || tabField.Field == "LocationShortName" || tabField.Field == "OrganisationShortName" || tabField.Field == "BranchShortName")
                {
                    // In job view these fields are always shown read-only; the selector dialog is
                    // offered only in asset view. tableField is null in this branch.
                    if (forceReadOnly || ExplorerView == ExplorerView.Job)
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                    }
                    else
                    {
                        // UpdateRecord later reads the chosen ids from the ModalSelect...Value
                        // hidden fields declared on this control.
                        phTabDetail.Controls.Add(controlBuilder.CreateSiteLoctionProviderServiceSelector(layout, ExplorerView, tabField.Field));
                    }
                }

                //Brand, Category and Model modal dialouge
                else if (tabField.Field == "ModelShortName" || tabField.Field == "BrandShortName" || tabField.Field == "CategoryShortName")
                {
                    if (forceReadOnly || ExplorerView == ExplorerView.Job)
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                    }
                    else
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateModelBrandCategorySelector(layout, ExplorerView, tabField.Field));
                    }
                }

                else if (tabField.DataType == "Contact" || tabField.DataType == "contactcontrol")
                {
                    if (forceReadOnly)
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                    }
                    else
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateContactsControl(tabField));
                    }
                }
                else if (tabField.DataType == "RBM" || tabField.DataType == "RBMBar")
                {
                    phTabDetail.Controls.Add(controlBuilder.CreateRBMDisplay(tabField));
                }
                else if (customControl != null)
                {
                    if (forceReadOnly)
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                    }
                    else
                    {
                        phTabDetail.Controls.Add(controlBuilder.CreateCustomDropDown(tabField, tableField, true, customControl));
                    }
                }
                else
                {
                    // Anything unmatched is shown as read-only text.
                    phTabDetail.Controls.Add(controlBuilder.CreateTextBoxControl(tabField, tableField, true, ObjectId));
                }
            }

        }

        /// <summary>
        /// Page_Load has already rebuilt the controls by the time this runs, so UpdateRecord can
        /// read the posted values from them.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (ObjectId == "")
            {
                pnlUserFeedback.Visible = true;
                divAlert.Attributes["class"] = "alert alert-warning";
                lblFeedback.Text = "No Data Found";
            }
            else {
                UpdateRecord();
            }

        }

        /// <summary>
        /// Opens the job page for a new job linked to the current asset; with no ID in the query
        /// string nothing happens.
        /// </summary>
        protected void btnAddJob_Click(object sender, EventArgs e)
        {
            string id;
            if (CommonHelper.TryQueryString("ID", out id))
            {
                Response.Redirect("~/JobDetail.aspx?ID=NEW&EquipmentId=" + id);
            }
        }


        /// <summary>
        /// Builds UPDATE and INSERT text side by side while walking the layout, then runs only one
        /// of them depending on whether ObjectId is "NEW". Each parameter name without its '@'
        /// equals its column name, which the INSERT branch relies on to build its column list.
        /// </summary>
        private void UpdateRecord()
        {
            List<SqlParameter> parameters = new List<SqlParameter>();

            string updateQuery = " UPDATE " + DataUpdateTable + " SET ";
            string insertQuery = " INSERT INTO " + DataUpdateTable;

            // Becomes the new row's key and the target of the redirect; unused when an existing
            // record is updated.
            var guid = Guid.NewGuid();

            // A new job gets its key, the EquipmentId from the query string when present, and the
            // generated code. These are added only as parameters, which only the INSERT uses.
            if (DataUpdateTable == "Job" && ObjectId == "NEW")
            {
                parameters.Add(new SqlParameter("@JobId", guid));

                string equipmentId;
                if (CommonHelper.TryQueryString("EquipmentId", out equipmentId))
                {
                    parameters.Add(new SqlParameter("@EquipmentId", equipmentId));
                }
                parameters.Add(new SqlParameter("@JobCode", NewRecordCode.Value));
            }

            if (DataUpdateTable == "Equipment" && ObjectId == "NEW")
            {
                parameters.Add(new SqlParameter("@EquipmentId", guid));

                string jobId;
                if (CommonHelper.TryQueryString("JobId", out jobId))
                {
                    parameters.Add(new SqlParameter("@JobId", jobId));
                }
                parameters.Add(new SqlParameter("@EquipmentCode", NewRecordCode.Value));
            }

            //Flags for special controls && general save errors
            bool insertRecord = true;
            // The site/location/provider/service and model/brand/category groups are written
            // together when their first member is met; these flags stop later members adding the
            // same columns twice.
            bool siteLocationStarted = false;
            bool modelBrandCategoryStarted = false;
            // Gathers one HTML line per failed field for the warning panel.
            string saveResult = "Failed to save: <br />";

            //for each tab
            foreach (var tab in layout.LayoutTabs)
            {
                //for each control/item on each tab
                foreach (var tabField in tab.TabFields)
                {
                    // Only editable, visible fields are written; read-only and hidden fields keep
                    // their stored values on update and are left out of an insert.
                    if (!tabField.ReadOnly && tabField.Visible)
                    {

                        // use data type to generate textbox
                        var tableField = fieldService.GetDataTableField(tabField.Field);
                        // use data view link to find custom control
                        var customControl = customControlService.GetCustomControlByMapping(tabField.Field, ExplorerView);

                        if (tableField != null)
                        {
                            // The control ID is the field name without "Likelihood", e.g.
                            // "RBMLikelihood" finds the control "RBM". The columns written are
                            // always RBMLikelihood and RBMConsequence.
                            if (tabField.DataType == "RBM")
                            {
                                var control = this.FindControl(tabField.Field.Replace("Likelihood", ""));
                                if (control is RBMBarControl)
                                {
                                    RBMBarControl item = (RBMBarControl)control;

                                    string label = item.Label;
                                    ValidationHelper validator = new ValidationHelper();
                                    // Each value must pass the column's type and length check and
                                    // be between 1 and 5. Example: 3 and 4 add both parameters; 3
                                    // and 6 add the "Both values must range between 1-5" message.
                                    if (validator.ValidateSQLData(tableField.DataType, HttpUtility.HtmlEncode(item.likelihoodValue.Text), tableField.MaxLength) && Convert.ToInt32(HttpUtility.HtmlEncode(item.likelihoodValue.Text)) <= 5 && Convert.ToInt32(HttpUtility.HtmlEncode(item.likelihoodValue.Text)) >= 1)
                                    {
                                        if (validator.ValidateSQLData(tableField.DataType, HttpUtility.HtmlEncode(item.consequenceValue.Text), tableField.MaxLength) && Convert.ToInt32(HttpUtility.HtmlEncode(item.consequenceValue.Text)) <= 5 && Convert.ToInt32(HttpUtility.HtmlEncode(item.consequenceValue.Text)) >= 1)
                                        {
                                            string param1 = "@RBMLikelihood";
                                            updateQuery += "RBMLikelihood" + " = " + param1 + ", ";
                                            parameters.Add(new SqlParameter(param1, HttpUtility.HtmlEncode(item.likelihoodValue.Text)));
                                            string param2 = "@RBMConsequence";
                                            updateQuery += "RBMConsequence" + " = " + param2 + ", ";
                                            parameters.Add(new SqlParameter(param2, HttpUtility.HtmlEncode(item.consequenceValue.Text)));
                                        }
                                        else
                                        {
                                            saveResult += "<strong>" + label + " </strong>Both values must range between 1-5 <br/>";
                                            insertRecord = false;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(item.likelihoodValue.Text) || string.IsNullOrEmpty(item.consequenceValue.Text))
                                    {
                                        string param1 = "@RBMLikelihood";
                                        updateQuery += "RBMLikelihood" + " = " + param1 + ", ";
                                        parameters.Add(new SqlParameter(param1, DBNull.Value));
                                        string param2 = "@RBMConsequence";
                                        updateQuery += "RBMConsequence" + " = " + param2 + ", ";
                                        parameters.Add(new SqlParameter(param2, DBNull.Value));
                                    }
                                    else
                                    {
                                        saveResult += "<strong>" + label + " </strong>Both values must range between 1-5 <br/>";
                                        insertRecord = false;
                                    }
                                }
                            }
                            else if (tabField.DataType == "Price" || tabField.DataType == "Pricebar" || tabField.DataType == "PriceBar")
                            {
                                var control = this.FindControl(tabField.Field);
                                if (control is PriceBarControl)
                                {
                                    PriceBarControl item = (PriceBarControl)control;
                                    string label = item.Label;
                                    ValidationHelper validator = new ValidationHelper();
                                    if (validator.ValidateSQLData(tableField.DataType, HttpUtility.HtmlEncode(item.priceValue.Text), tableField.MaxLength))
                                    {
                                        if (validator.ValidateSQLData(tableField.DataType, HttpUtility.HtmlEncode(item.vatValue.Text), tableField.MaxLength))
                                        {
                                            string param1 = "@" + tabField.Field;
                                            updateQuery += tabField.Field + " = " + param1 + ", ";
                                            parameters.Add(new SqlParameter(param1, HttpUtility.HtmlEncode(item.priceValue.Text)));
                                            string param2 = "@" + tabField.Field + "VAT";
                                            updateQuery += tabField.Field + "VAT" + " = " + param2 + ", ";
                                            parameters.Add(new SqlParameter(param2, HttpUtility.HtmlEncode(item.vatValue.Text)));
                                        }
                                        else
                                        {
                                            saveResult += "<strong>" + label + " VAT </strong>" + validator.output + " <br/>";
                                            insertRecord = false;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the price fails its check. Example: price
                                        // "" and VAT "20" set both columns to NULL; a non-empty
                                        // invalid price adds the validator's message.
                                        if (string.IsNullOrEmpty(item.priceValue.Text) || string.IsNullOrEmpty(item.vatValue.Text))
                                        {
                                            string param1 = "@" + tabField.Field;
                                            updateQuery += tabField.Field + " = " + param1 + ", ";
                                            parameters.Add(new SqlParameter(param1, DBNull.Value));
                                            string param2 = "@" + tabField.Field + "VAT";
                                            updateQuery += tabField.Field + "VAT" + " = " + param2 + ", ";
                                            parameters.Add(new SqlParameter(param2, DBNull.Value));
                                        }
                                        else
                                        {
                                            saveResult += "<strong>" + label + " </strong>" + validator.output + " <br/>";
                                            insertRecord = false;
                                        }
                                    }
                                }
                            }
                            else if (tableField.DataType == "datetime" || tableField.DataType == "smalldatetime")
                            {
                                var control = this.FindControl(tabField.Field);
                                if (control is DateTimeControl)
                                {
                                    DateTimeControl item = (DateTimeControl)control;

                                    // On a new record, CreationDate and CallDate are stamped with
                                    // the current time whatever was entered, and the box text is
                                    // updated to match.
                                    if (ObjectId == "NEW")
                                    {
                                        if (tabField.Field == "CreationDate" || tabField.Field == "CallDate")
                                        {
                                            item.date = DateTime.Now;
                                            item.Text = item.date.ToString("dd/MM/yyyy hh:mm tt");
                                        }                                        
                                    }

                                    string param = "@" + tabField.Field;
                                    updateQuery += tabField.Field + " = " + param + ", ";

                                    // An unset picker holds DateTime.MinValue, which is stored as
                                    // NULL.
                                    if(item.date == DateTime.MinValue)
                                    {
                                        parameters.Add(new SqlParameter(param, DBNull.Value));
                                    }
                                    else
                                    {
                                        parameters.Add(new SqlParameter(param, item.date));
                                    }
                                }
                            }
                            else if (tableField.DataType == "bitfield" || tableField.DataType == "bit")
                            {
                                // Only a CheckBox is saved; when the field was rendered as a
                                // read-only text box the cast check fails and the column is left
                                // out.
                                var control = this.FindControl(tabField.Field);
                                var labelControl = this.FindControl("lbl" + tabField.Field);
                                if (control is CheckBox)
                                {
                                    string param = "@" + tabField.Field;
                                    updateQuery += tabField.Field + " = " + param + ", ";
                                    CheckBox item = (CheckBox)control;
                                    parameters.Add(new SqlParameter(param, item.Checked));
                                }
                            }
                            else
                            {
                                var control = this.FindControl(tabField.Field);
                                var labelControl = this.FindControl("lbl" + tabField.Field);
                                if (control is TextBox)
                                {
                                    TextBox item = (TextBox)control;
                                    Label label = (Label)labelControl;
                                    ValidationHelper validator = new ValidationHelper();
                                    // The HTML-encoded text is both validated and stored, so a
                                    // value is saved in its encoded form.
                                    if (validator.ValidateSQLData(tableField.DataType, HttpUtility.HtmlEncode(item.Text), tableField.MaxLength))
                                    {
                                        string param = "@" + tabField.Field;
                                        updateQuery += tabField.Field + " = " + param + ", ";
                                        parameters.Add(new SqlParameter(param, HttpUtility.HtmlEncode(item.Text)));
                                    }
                                    else
                                    {
                                        // An empty box that fails validation is stored as NULL; a
                                        // non-empty invalid value adds the field's label and the
                                        // validator's message.
                                        if (string.IsNullOrEmpty(item.Text))
                                        {
                                            string param = "@" + tabField.Field;
                                            updateQuery += tabField.Field + " = " + param + ", ";
                                            parameters.Add(new SqlParameter(param, DBNull.Value));
                                        }
                                        else
                                        {
                                            saveResult += "<strong>" + label.Text + " </strong>" + validator.output + " <br/>";
                                            insertRecord = false;
                                        }
                                    }

                                }
                            }
                        } //complete textbox updates

                        //update for site location and provider
                        else if (tabField.Field == "SiteShortName" || tabField.Field == "LocationShortName" || tabField.Field == "OrganisationShortName" || tabField.Field == "BranchShortName")
                        {
                            // The first member met reads all four hidden fields. Each column comes
                            // from the field name with "ShortName" replaced by "Id", e.g.
                            // SiteShortName becomes SiteId with parameter @SiteId; an empty value
                            // is stored as NULL.
                            if (!siteLocationStarted)
                            {
                                ValidationHelper validator = new ValidationHelper();
                                string[] fieldNames = { "SiteShortName", "LocationShortName", "OrganisationShortName", "BranchShortName" };
                                foreach (var name in fieldNames)
                                {
                                    Control item = null;
                                    switch (name)
                                    {
                                        case "SiteShortName":
                                            item = this.FindControl("ModalSelectSiteValue");
                                            break;
                                        case "LocationShortName":
                                            item = this.FindControl("ModalSelectLocationValue");
                                            break;
                                        case "OrganisationShortName":
                                            item = this.FindControl("ModalSelectProviderValue");
                                            break;
                                        case "BranchShortName":
                                            item = this.FindControl("ModalSelectServiceValue");
                                            break;
                                    }

                                    // Casting a null control gives null, so a missing hidden field
                                    // is simply left out.
                                    HiddenField hiddenField = (HiddenField)item;
                                    if (hiddenField != null)
                                    {
                                        if (string.IsNullOrEmpty(hiddenField.Value))
                                        {
                                            string param = "@" + name.Replace("ShortName", "Id");
                                            updateQuery += name.Replace("ShortName", "Id") + " = " + param + ", ";
                                            parameters.Add(new SqlParameter(param, DBNull.Value));
                                        }
                                        else
                                        {
                                            string param = "@" + name.Replace("ShortName", "Id");
                                            updateQuery += name.Replace("ShortName", "Id") + " = " + param + ", ";
                                            parameters.Add(new SqlParameter(param, HttpUtility.HtmlEncode(hiddenField.Value)));
                                        }
                                    }
                                }
                                // Without this flag, each of the four fields would add the same
                                // SET clauses and parameter names again.
                                siteLocationStarted = true;
                            }
                        }
                        //update for model brand Category
                        else if (tabField.Field == "ModelShortName" || tabField.Field == "BrandShortName" || tabField.Field == "CategoryShortName")
                        {
                            // Same pattern for the model group: ModelShortName becomes ModelId,
                            // BrandShortName becomes BrandId, CategoryShortName becomes
                            // CategoryId.
                            if (!modelBrandCategoryStarted)
                            {
                                ValidationHelper validator = new ValidationHelper();
                                string[] fieldNames = { "ModelShortName", "BrandShortName", "CategoryShortName" };
                                foreach (var name in fieldNames)
                                {
                                    Control item = null;
                                    switch (name)
                                    {
                                        case "ModelShortName":
                                            item = this.FindControl("ModalSelectModelValue");
                                            break;
                                        case "BrandShortName":
                                            item = this.FindControl("ModalSelectBrandValue");
                                            break;
                                        case "CategoryShortName":
                                            item = this.FindControl("ModalSelectCategoryValue");
                                            break;
                                    }

                                    HiddenField hiddenField = (HiddenField)item;
                                    if (hiddenField != null)
                                    {
                                        if (string.IsNullOrEmpty(hiddenField.Value))
                                        {
                                            string param = "@" + name.Replace("ShortName", "Id");
                                            updateQuery += name.Replace("ShortName", "Id") + " = " + param + ", ";
                                            parameters.Add(new SqlParameter(param, DBNull.Value));
                                        }
                                        else
                                        {
                                            string param = "@" + name.Replace("ShortName", "Id");
                                            updateQuery += name.Replace("ShortName", "Id") + " = " + param + ", ";
                                            parameters.Add(new SqlParameter(param, HttpUtility.HtmlEncode(hiddenField.Value)));
                                        }
                                    }
                                }
                                modelBrandCategoryStarted = true;
                            }
                        }
                        else if (tabField.DataType == "Summary" && tabField.Field == "TasksGrid")
                        {
                                var control = this.FindControl(tabField.Field);
                                if (control is TasksSublistGrid)
                                {
                                    TasksSublistGrid grid = (TasksSublistGrid)control;
                                    // The grid saves itself at once, before insertRecord is
                                    // checked, so its changes are kept even if other fields then
                                    // fail validation.
                                    grid.Save();
                                }
                               
                        }
                        else if (tabField.DataType == "Summary" && tabField.Field == "JobSpareParts")
                        {
                            // Without a parts list in the session (never loaded, or the session expired)
                            // the stored parts are kept as they are.
                            if (SparePartJobService.GetSpareParts() != null)
                            {
                                // Replaces every stored part for this job with the session's parts
                                // whose JobId matches ObjectId after trimming; like the grid, this
                                // happens whatever the validation outcome.
                                JobService.DeleteAllJobSpareParts(ObjectId);
                                var spareParts = SparePartJobService.GetSpareParts().FindAll((sparePartJob) => sparePartJob.JobId.Trim() == ObjectId.Trim());
                                foreach (SparePartJobView sparePart in spareParts)
                                {
                                    // Each part is added under the id of the current session user.
                                    JobService.AddJobSparePart(sparePart, SelmeZaSessionService.GetCurrentSession().UserId);
                                }
                            }
                        }
                        else if (customControl != null)
                        {
                            var control = this.FindControl(tabField.Field);
                            var labelControl = this.FindControl("lbl" + tabField.Field);
                            if (control is HtmlSelect)
                            {
                                // The column is taken from the mapping's UpdateForeignKey, not the
                                // field name; a blank or whitespace choice is stored as NULL.
                                string param = "@" + customControl.UpdateForeignKey;
                                updateQuery += customControl.UpdateForeignKey + " = " + param + ", ";
                                HtmlSelect item = (HtmlSelect)control;
                                Label label = (Label)labelControl;
                                if(string.IsNullOrWhiteSpace(item.Value))
                                {
                                    parameters.Add(new SqlParameter(param, DBNull.Value));
                                }
                                else
                                {
                                    parameters.Add(new SqlParameter(param, item.Value));
                                }
                            }

                            // A contacts control saves the value of its inner drop-down to the
                            // mapped foreign key in the same way.
                            if(control is ContactsControl)
                            {
                                string param = "@" + customControl.UpdateForeignKey;
                                updateQuery += customControl.UpdateForeignKey + " = " + param + ", ";
                                HtmlSelect item = ((ContactsControl)control).ContactDropDown;

                                if (string.IsNullOrWhiteSpace(item.Value))
                                {
                                    parameters.Add(new SqlParameter(param, DBNull.Value));
                                }
                                else
                                {
                                    parameters.Add(new SqlParameter(param, item.Value));
                                }
                            }

                        }    
                    }
                } //complete custom control updates
            } //complete all updates

            // Nothing is written to the table unless every field passed its checks.
            if (insertRecord)
            {
                //insert or update record based job id
                if (parameters.Count == 0)
                {
                    // With no columns to write, returns without any feedback; grid and spare-part
                    // saves above have already run.
                    return;
                }

                if (ObjectId == "NEW")
                {
                    // Builds the column list from parameter names with '@' turned into a space.
                    // Example: @JobId, @EquipmentId, @JobCode give "( JobId ,  EquipmentId ,
                    // JobCode)" and " VALUES (@JobId , @EquipmentId , @JobCode)".
                    string fields = "(";
                    string values = " VALUES (";
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        fields += parameters[i].ParameterName.Replace('@', ' ');

                        if (i != parameters.Count - 1)
                        {
                            fields += " , ";
                        }
                        else
                        {
                            fields += ")";
                        }

                        values += parameters[i].ParameterName;

                        if (i != parameters.Count - 1)
                        {
                            values += " , ";
                        }
                        else
                        {
                            values += ")";
                        }
                    }

                    insertQuery += " " + fields + " " + values;

                    DataHelper.UpdateTable(insertQuery, parameters);
                }
                else
                {
                    // Removes the trailing ", " (and leading space), e.g. " UPDATE Job SET Notes =
                    // @Notes, " becomes "UPDATE Job SET Notes = @Notes", before the key condition
                    // is appended.
                    updateQuery = updateQuery.Trim(new Char[]{' ', ','});
                    // The key parameter is added only here, after the column parameters, so it
                    // never enters the INSERT's column list.
                    parameters.Add(new SqlParameter("@pk", ObjectId));
                    updateQuery += " WHERE " + ObjectPk + " = @pk ";
                    DataHelper.UpdateTable(updateQuery, parameters);
                }


                lblFeedback.Text = "Record Save Successful";
                pnlUserFeedback.Visible = true;
                divAlert.Attributes["class"] = "alert alert-success";

                if(ObjectId == "NEW")
                {
                    // From here on the control refers to the new row's key.
                    ObjectId = guid.ToString();

                    if (DataUpdateTable == "Job")
                    {
                        // Reads the code shown in the "JobCode" text box;
                        // Response.Redirect(string) then ends the response, so the page reloads on
                        // the new job by its Guid.
                        TextBox jobCode = (TextBox)this.FindControl("JobCode");
                        PageNewRecordCreated(jobCode.Text);
                        Response.Redirect("~/JobDetail.aspx?ID=" + guid.ToString());
                    }

                    if (DataUpdateTable == "Equipment")
                    {
                        // Same for assets, using the "EquipmentCode" text box and the asset page.
                        TextBox assetCode = (TextBox)this.FindControl("EquipmentCode");
                        PageNewRecordCreated(assetCode.Text);
                        Response.Redirect("~/AssetDetail.aspx?ID=" + guid.ToString());
                    }
                }
            }
            else
            {
                // Shows every collected validation message; the table itself is left unchanged.
                lblFeedback.Text = saveResult;
                pnlUserFeedback.Visible = true;
                divAlert.Attributes["class"] = "alert alert-warning";

            }
        }
    }
}
