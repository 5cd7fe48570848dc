/*
 * Builds the grid's columns from the ExplorerGrid definition on every load, then rewrites cells as
 * each row initializes. For every column of data type info, the cell shows the HTML-encoded text
 * of a companion column named after the field plus "hidden". That text is wrapped in a link that
 * opens NavigateDetailsPage with the row's id as the ID query value. When the row has an
 * EmbeddedDocument item, only rows where it is true get the link and the rest get plain encoded
 * text. Rows are left untouched when there is no details page, no grid definition or an empty id.
 */
using zalveRen.Core.Grid;
using Infragistics.Web.UI.GridControls;
using System;
using zalveRen.Core.Module.Request;
using System.Data;
using zalveRen.Core.Data;
using zalveRen.Business.Service.Module;
using zalveRen.Business.Service.User;
using zalveRen.Core.WebUser;
using zalveRen.Core.Common;

namespace zalveRen.Core.Module
{
    public partial class SublistGrid : System.Web.UI.UserControl
    {
        #region Properties
        public ExplorerGrid ExplorerGrid { get; set; }
        public string NavigateDetailsPage { get; set; }
        public DataTable LocalData { get; set; }
        #endregion
        #region Properties
        public WebDataGrid SublistDataGrid
        {
            get { return grdSummary; }
        }
        #endregion
        #region protected
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too; the "id", "hidden" and "EmbeddedDocument" lookups in
            // grdSummary_InitializeRow depend on the columns added here.
            GridHelper.AddColumns(grdSummary,ExplorerGrid);
        }


        protected void grdSummary_InitializeRow(object sender, RowEventArgs e)
        {
            if (string.IsNullOrEmpty(NavigateDetailsPage))
            {
                return;
            }

            if (ExplorerGrid == null)
            {
                return;
            }

            string id = ((ControlDataItem)(e.Row.Items[grdSummary.Columns["id"].Index])).Value.ToString();
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            foreach (GridColumn gridColumn in ExplorerGrid.GridColumns)
            {
                if (gridColumn.ColumnDataType == ColumnDataType.info)
                {
                    // For a field "Name" the text is read from column "Namehidden", and the result
                    // is written into the visible "Name" cell.
                    string val = ((ControlDataItem)(e.Row.Items[grdSummary.Columns[gridColumn.FieldName + "hidden"].Index])).Value.ToString();
                    if (string.IsNullOrEmpty(val))
                    {
                        continue;
                    }

                    // The EmbeddedDocument value is only read when the row has that item, and it
                    // is cast straight to bool.
                    if (e.Row.Items.FindItemByKey("EmbeddedDocument") != null)
                    {
                        if (((bool)((ControlDataItem)(e.Row.Items[grdSummary.Columns["EmbeddedDocument"].Index])).Value))
                            ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = "<a href=\"" + NavigateDetailsPage + "?ID=" + id + "\" target=\"_blank\">" + Server.HtmlEncode(val) + "</a>";
                        else
                            ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = Server.HtmlEncode(val);

                    }
                    else
                    {
                        ((ControlDataItem)(e.Row.Items.FindItemByKey(gridColumn.FieldName))).Value = "<a href=\"" + NavigateDetailsPage + "?ID=" + id + "\" target=\"_blank\">" + Server.HtmlEncode(val) + "</a>";
                    }

                }
            }
        }
        #endregion
    }
}
