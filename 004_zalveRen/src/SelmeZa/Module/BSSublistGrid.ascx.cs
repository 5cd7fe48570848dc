/*
 * Builds the header row and JSON rows of a sortable HTML table of records linked to one object,
 * such as linked documents or an asset's jobs, with TabField choosing the column spec, the row
 * type and the query. Headers come from a bracketed column spec, from the row type's public
 * properties or from a grid column service, and are added as literal th cells to the
 * BSTableColumns placeholder. In spec mode LoadTableColumnData must run before LoadTableData,
 * because it sets the id, info and embedded column names that the data step reads by reflection.
 * Page_Load then copies the JSON, a table id and the empty-table text into hidden fields.
 */
using zalveRen.Business.Service.Explorer;
using zalveRen.Core.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using zalveRen.Core.Document;
using zalveRen.Core.Domain.Document;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;
using zalveRen.Business.Service.Document;
using zalveRen.Core.WebUser;
using zalveRen.Business.Service.User;
using zalveRen.Core.Common.Models;
using zalveRen.Data;
using zalveRen.Core;
using zalveRen.Core.Job;
using zalveRen.Business.Service.Job;

namespace zalveRen.SelmeZa.Module
{
    public partial class BSSublistGrid : System.Web.UI.UserControl
    {
        // Used to define how the table should be built.
        public enum TableColumnHeaderType
        {
            FromDbCall,             // Build the table from the properties of the data type.
            FromUSerColumn,         // Build the table using the columns described by TableColumnSchema.
            FromParameter,          // Build the table using a one-off parameter sent in the call.
        }

        /// <summary>
        /// Column list handed to the grid column service when headers are built neither from a spec
        /// nor from the row type.
        /// </summary>
        public List<ColumnSchema> TableColumnSchema { set; get; }
        /// <summary>
        /// Columns returned by that service; filled only in that branch of LoadTableColumnData.
        /// </summary>
        private List<ExplorerGridColumn> TableColumns { set; get; }
        public ExplorerView explorerView { set; get; }

        /// <summary>
        /// JSON text of the rows, set by LoadTableData and written to a hidden field on load.
        /// </summary>
        public string DataSource { set; get; }
        public TableColumnHeaderType tableColumnHeaderType { set; get; }
        /// <summary>
        /// Row type whose public properties give the headers in FromDbCall mode; the last part of
        /// its name also forms the table id.
        /// </summary>
        public Type DataType { set; get; }

        public string ParameterTableColumns { set; get; }
        public string DetailsPage { set; get; }
        /// <summary>
        /// Property names read from the column spec: the id goes into detail links, the info column
        /// becomes the link text, and the embedded column holds the flag that decides whether a
        /// linked document gets a link.
        /// </summary>
        public string IdColumn { set; get; }
        public string EmbeddedColumn { set; get; }
        public string InfoColumn { set; get; }
        /// <summary>
        /// Tab key that selects spec, row type and query; an unknown key gives an empty spec, a
        /// null type and empty data.
        /// </summary>
        public string TabField { set; get; }
        /// <summary>
        /// Id of the owning record, passed to the data queries.
        /// </summary>
        public string ObjectId { set; get; }
        public string NoItemsFoundMessage { set; get; }

        protected void Page_Load(object sender, EventArgs e)
        {
            TableDataHF.Value = DataSource;
            // DataType must be set by this point; for vbJob the id is "tbl_vbJob", taken from the
            // last dotted part of the full type name.
            TableId.Value = "tbl_" + DataType.ToString().Split('.').Last();
            NoResultsTextHF.Value = NoItemsFoundMessage;
        }

        public void LoadTableData()
        {
            // Both calls read TabField, and the data call also reads IdColumn, InfoColumn and
            // EmbeddedColumn, which only the spec branch of LoadTableColumnData sets.
            DataType = GetTableDataTypeByTabField();
            DataSource = GetTableJSONDataByTabField();  
        }

        public void LoadTableColumnData()
        {
            if (tableColumnHeaderType == TableColumnHeaderType.FromParameter)
            {
                ParameterTableColumns = GetParameterisedTableColumnByTabField(TabField);
                // Splitting on both brackets with empty entries dropped turns "[A, B, id, 100][C,
                // D, info, 120]" into one item per column, each read as field, heading, kind and a
                // number; an empty spec adds no headers.
                foreach (string item in ParameterTableColumns.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var itemValues = item.Split(',');
                    // Kind "Date" in any letter case adds the client date formatter, while kinds
                    // "id" and "hidden" are matched case-sensitively and hide the column.
                    var dataType = String.Equals(itemValues[2].Trim(), "Date", StringComparison.OrdinalIgnoreCase) ? "data-formatter=\"dateFormat\"" : "";
                    var hidden = (itemValues[2].Trim() == "id" || itemValues[2].Trim() == "hidden") ? "data-visible=\"false\"" : "";

                    // Only one of the three names is taken per item, id first, and if the spec
                    // repeats a kind the last item wins. The embedded test looks at the heading,
                    // so "[EmbeddedDocument, EmbeddedDocument, hidden, 100]" sets EmbeddedColumn
                    // and is also hidden.
                    if (String.Equals(itemValues[2].Trim(), "id", StringComparison.OrdinalIgnoreCase))
                    {
                        IdColumn = itemValues[0].Trim();
                    }
                    else if(String.Equals(itemValues[1].Trim(), "embeddeddocument", StringComparison.OrdinalIgnoreCase))
                    {
                        EmbeddedColumn = itemValues[0].Trim();
                    }
                    else if(String.Equals(itemValues[2].Trim(), "info", StringComparison.OrdinalIgnoreCase))
                    {
                        InfoColumn = itemValues[0].Trim();
                    }

                    // For "[WorkStartDate, Start Date, Date, 90]" this adds a sortable th on field
                    // WorkStartDate with the date formatter and the heading Start Date.
                    BSTableColumns.Controls.Add(new LiteralControl(
                        "<th data-field=\"" + itemValues[0] + "\" data-sortable=\"true\" " + dataType + hidden + ">" + itemValues[1] + "</th>"
                        ));
                }
            }
            else if (tableColumnHeaderType == TableColumnHeaderType.FromDbCall && DataType != null)
            {
                var properties = DataType.GetProperties();

                foreach (var prop in properties)
                {
                    // Skips any property with "id" after its first letter, such as DocumentId or a
                    // name like Provider, while a property named Id keeps its match at index 0 and
                    // stays; NonStockPart is skipped by name.
                    if (prop.Name.IndexOf("id", StringComparison.OrdinalIgnoreCase) > 0 || string.Equals(prop.Name, "NonStockPart", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Spaces out the name for the heading, e.g. DocumentIssueDate becomes
                    // "Document Issue Date".
                    var propName = AddSpacesToSentence(prop.Name, true);
                    // Plain and nullable DateTime properties both get the date formatter.
                    var dataType = prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?) ? "data-formatter=\"dateFormat\"" : "";

                    BSTableColumns.Controls.Add(new LiteralControl(
                        "<th data-field=\"" + prop.Name + "\" data-sortable=\"true\" " + dataType + ">" + propName + "</th>"
                    ));
                }
            }
            else
            {
                // Reached for FromUSerColumn and also for FromDbCall when DataType is null, as
                // with an unknown tab.
                GridColumnService componentDataService = new GridColumnService();
                TableColumns = componentDataService.GetColumnItemById(TableColumnSchema);

                foreach (var column in TableColumns)
                {
                    // Only columns whose numeric data type equals DBXDataType.DateTime get the
                    // date formatter.
                    var dateType = column.DataType == (int)zalveRen.Core.Grid.DBXDataType.DateTime ? "data-formatter=\"dateFormat\"" : "";

                    BSTableColumns.Controls.Add(new LiteralControl(
                        "<th data-field=\"" + column.RawName + "\" data-sortable=\"true\" " + dateType + ">" + column.ColumnHeading + "</th>"
                    ));
                }
            }
        }

        /// <summary>
        /// Inserts a space before an uppercase letter that follows any character that is neither a
        /// space nor uppercase, or, with preserveAcronyms, before the last capital of a run when a
        /// non-capital follows it. Traced: "VATRate" gives "VAT Rate", since at R the previous T is
        /// uppercase and the next a is not; "ABC" stays whole, as its final letter has no next
        /// letter. Null or blank text gives an empty string.
        /// </summary>
        private string AddSpacesToSentence(string text, bool preserveAcronyms)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }
            StringBuilder newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (int i = 1; i < text.Length; i++)
            {
                if (char.IsUpper(text[i]))
                {
                    if ((text[i - 1] != ' ' && !char.IsUpper(text[i - 1])) || preserveAcronyms && char.IsUpper(text[i - 1]) && i < text.Length - 1 && !char.IsUpper(text[i + 1]))
                    {
                        newText.Append(' ');
                    }
                }
                newText.Append(text[i]);
            }
            return newText.ToString();
        }

        /// <summary>
        /// The parameter hides the TabField property. Each bracketed item lists property name,
        /// heading, kind (id, hidden, info, Date or String) and a number; LinkedDocuments and
        /// AssetServiceHistory are the only keys, and any other gives an empty spec.
        /// </summary>
        public string GetParameterisedTableColumnByTabField(string TabField)
        {
            switch (TabField)
            {
                case "LinkedDocuments":
                    return "[DocumentId, DocumentId, id, 100][EmbeddedDocument, EmbeddedDocument, hidden, 100][DocumentCode, Document Code, info, 120][DocumentShortName, Document Name, String, 200][DocumentTypeShortName, Type, String, 100][DocumentFullName, Full Name, String, 250][DocumentDescription, Description, String, 250][DocumentIssueDate, Issue Date, Date, 80][DocumentVersion, Version, String, 80][CreationDate, Creation Date, Date, 80][ModificationDate, Modification Date, Date, 80][Author, Author, String, 100][DocumentLocation, Location, String, 100][DocumentClassShortName, Class, String, 100]";
                case "AssetServiceHistory":
                    return "[JobId, JobId, id, 100][JobCode, Job No, info, 100][JobTypeShortName, Job Type, String, 150][JobStatusShortName, Job Status, String, 150][WorkStartDate, Start Date, Date, 90][WorkEndDate, End Date, Date, 90][PlannedDate, Planned Date, Date, 150][ReportedFault, Fault, String, 350][WorkDone, Work Done, String, 350]";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Loads the rows for the tab, rewrites the info value into a link to DetailsPage by id,
        /// and serializes the list with Json.NET. For DetailsPage "Job.aspx", id 7 and info
        /// "J-100", the value becomes &lt;a href="Job.aspx?Id=7"&gt;J-100&lt;/a&gt;. The three
        /// column names must already be set, since Type.GetProperty throws on a null name.
        /// </summary>
        public string GetTableJSONDataByTabField()
        {
            switch (TabField)
            {
                case "LinkedDocuments":
                    var documentData = new DocumentService().GetDocumentLinks(IxverenView.GetSqlView(explorerView), ObjectId, IxverenEntity.GetIP2EntityType(explorerView));
                    foreach (var item in documentData)
                    {
                        var infoField = item.GetType().GetProperty(InfoColumn);
                        var idField = item.GetType().GetProperty(IdColumn);

                        // A document gets a link only when its embedded flag converts to true;
                        // others keep their plain info text.
                        var embedded = Convert.ToBoolean(item.GetType().GetProperty(EmbeddedColumn).GetValue(item, null));

                        if(embedded)
                        {
                            infoField.SetValue(item, String.Format("<a href=\"{0}?Id={1}\">{2}</a>", DetailsPage, idField.GetValue(item, null), infoField.GetValue(item, null)), null);
                        }
                        
                    }
                    return JsonConvert.SerializeObject(documentData);
                case "AssetServiceHistory":
                    // Every job row gets a link, with no embedded check.
                    var jobData = new JobService().GetAllJobsByAssetId(ObjectId);
                    foreach (var item in jobData)
                    {
                        var infoField = item.GetType().GetProperty(InfoColumn);
                        var idField = item.GetType().GetProperty(IdColumn);

                        infoField.SetValue(item, String.Format("<a href=\"{0}?Id={1}\">{2}</a>", DetailsPage, idField.GetValue(item, null), infoField.GetValue(item, null)), null);

                    }
                    return JsonConvert.SerializeObject(jobData);
                default: return "";
            }
        }

        /// <summary>
        /// A null result sends FromDbCall header building to the column service branch, and
        /// Page_Load needs a non-null type.
        /// </summary>
        public Type GetTableDataTypeByTabField()
        {
            switch (TabField)
            {
                case "LinkedDocuments":
                    return typeof(ExplorerDocumentList);
                case "AssetServiceHistory":
                    return typeof(vbJob);
                default: return null;
            }
        }
    }
}
