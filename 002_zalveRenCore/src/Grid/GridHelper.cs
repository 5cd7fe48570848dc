/*
 * Builds WebDataGrid columns from an ExplorerGrid and switches off filtering and sorting for
 * calculated columns. AddColumns and AddColumnsForExport both clear the grid's columns and walk
 * ExplorerGrid.GridColumns, so the grid's column order follows ColumnIndex. Calculated columns
 * bind to their public name, id columns are hidden and keyed "id", and widths of zero or less fall
 * back to 150. The display version also splits info columns into a hidden data column plus an
 * unbound HTML column and formats dates, which the export version does not.
 */
using System;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using System.Web.UI;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.LayoutControls;

namespace zalveRen.Core.Grid
{
    public class GridHelper
    {
        public static void AddColumnsForExport(WebDataGrid grid, ExplorerGrid explorerGrid)
        {
            grid.Columns.Clear();
            foreach (GridColumn gridCol in explorerGrid.GridColumns)
            {
                if (gridCol.ColumnDataType == ColumnDataType.calculated)
                {
                    BoundDataField boundField = new BoundDataField();
                    boundField.Key = gridCol.CalculatedFieldName;
                    boundField.DataFieldName = gridCol.CalculatedFieldName;
                    boundField.Header.Text = gridCol.HeaderText;
                    boundField.Width = 150;
                    if (gridCol.ColumnWidth > 0)
                    {
                        boundField.Width = gridCol.ColumnWidth;
                    }
                    grid.Columns.Add(boundField);
                    // These calls may add Filtering and Sorting behaviours to a grid that had
                    // none, then exclude this column from both.
                    DisableColumnFiltering(grid, gridCol.CalculatedFieldName);
                    DisableColumnSorting(grid, gridCol.CalculatedFieldName);
                }
                else
                {
                    BoundDataField boundField = new BoundDataField();
                    boundField.Key = gridCol.FieldName;
                    boundField.DataFieldName = gridCol.FieldName;
                    boundField.Header.Text = gridCol.HeaderText;
                    boundField.Width = 150;
                    if (gridCol.ColumnWidth > 0)
                    {
                        boundField.Width = gridCol.ColumnWidth;
                    }

                    // Id columns are hidden along with hidden-typed ones.
                    if (gridCol.ColumnDataType == ColumnDataType.hidden || gridCol.ColumnDataType == ColumnDataType.id)
                    {
                        boundField.Hidden = true;
                    }
                    if (gridCol.ColumnDataType == ColumnDataType.id)
                    {
                        // The key column is always keyed "id" whatever its field name, while
                        // DataFieldName still binds the real field.
                        boundField.Key = "id";
                    }

                    grid.Columns.Add(boundField);
                }
            }
        }

        /// <summary>
        /// Does the same as the export version and also handles info and datetime columns.
        /// </summary>
        public static void AddColumns(WebDataGrid grid, ExplorerGrid explorerGrid)
        {
            grid.Columns.Clear();
            foreach (GridColumn gridCol in explorerGrid.GridColumns)
            {
                // An info column becomes two columns. A hidden bound field keyed FieldName +
                // "hidden" carries the value, and an unbound field keyed FieldName with HtmlEncode
                // off binds no data field.
                if (gridCol.ColumnDataType == ColumnDataType.info)
                {
                    BoundDataField boundField = new BoundDataField();
                    boundField.Key = gridCol.FieldName + "hidden";
                    boundField.DataFieldName = gridCol.FieldName;
                    boundField.Hidden = true;
                    grid.Columns.Add(boundField);

                    UnboundField ubField = new UnboundField();
                    ubField.Key = gridCol.FieldName;
                    ubField.Header.Text = gridCol.HeaderText;
                    ubField.HtmlEncode = false;
                    ubField.Width = 150;
                    if (gridCol.ColumnWidth > 0)
                    {
                        ubField.Width = gridCol.ColumnWidth;
                    }
                    grid.Columns.Add(ubField);

                }
                else if (gridCol.ColumnDataType == ColumnDataType.calculated)
                {
                    BoundDataField boundField = new BoundDataField();
                    boundField.Key = gridCol.CalculatedFieldName;
                    boundField.DataFieldName = gridCol.CalculatedFieldName;
                    boundField.Header.Text = gridCol.HeaderText;
                    boundField.Width = 150;
                    if (gridCol.ColumnWidth > 0)
                    {
                        boundField.Width = gridCol.ColumnWidth;
                    }
                    grid.Columns.Add(boundField);
                    DisableColumnFiltering(grid, gridCol.CalculatedFieldName);
                    DisableColumnSorting(grid, gridCol.CalculatedFieldName);
                }
                else
                {
                    BoundDataField boundField = new BoundDataField();
                    boundField.Key = gridCol.FieldName;
                    boundField.DataFieldName = gridCol.FieldName;
                    boundField.Header.Text = gridCol.HeaderText;

                    // Dates are typed DateTime and shown as a two-digit day, a two-digit month and
                    // a four-digit year, separated by slashes.
                    if (gridCol.ColumnDataType == ColumnDataType.datetime)
                    {
                        boundField.DataType = "DateTime";
                        boundField.DataFormatString = "{0:dd/MM/yyyy}";
                    }

                    boundField.Width = 150;
                    if (gridCol.ColumnWidth > 0)
                    {
                        boundField.Width = gridCol.ColumnWidth;
                    }

                    if (gridCol.ColumnDataType == ColumnDataType.hidden || gridCol.ColumnDataType == ColumnDataType.id)
                    {
                        boundField.Hidden = true;
                    }
                    if (gridCol.ColumnDataType == ColumnDataType.id)
                    {
                        boundField.Key = "id";
                    }

                    grid.Columns.Add(boundField);
                }
            }
        }

        /// <summary>
        /// If the grid has no Filtering behaviour, one is created enabled, at the top and without
        /// animation, and added. The column is then excluded by a disabled setting. Each call adds
        /// a new setting, so repeated calls for one key add duplicates.
        /// </summary>
        private static void DisableColumnFiltering(WebDataGrid grid, string columnKey)
        {
            var filtering = grid.Behaviors.Filtering;

            if (filtering == null)
            {
                filtering = new Filtering();
                filtering.Enabled = true;
                filtering.Alignment = FilteringAlignment.Top;
                filtering.AnimationEnabled = false;
                grid.Behaviors.Add(filtering);
            }

            var columnSetting = new ColumnFilteringSetting();
            columnSetting.ColumnKey = columnKey;
            columnSetting.Enabled = false;
            filtering.ColumnSettings.Add(columnSetting);

        }

        /// <summary>
        /// Follows the same pattern for sorting. A missing Sorting behaviour is added as enabled
        /// single-column sorting, then the column is marked not sortable.
        /// </summary>
        private static void DisableColumnSorting(WebDataGrid grid, string columnKey)
        {
            var sorting = grid.Behaviors.Sorting;

            if (sorting == null)
            {
                sorting = new Sorting();
                sorting.SortingMode = SortingMode.Single;
                sorting.Enabled = true;
                grid.Behaviors.Add(sorting);
            }

            var columnSetting = new SortingColumnSetting();
            columnSetting.ColumnKey = columnKey;
            columnSetting.Sortable = false;
            grid.Behaviors.Sorting.ColumnSettings.Add(columnSetting);
        }
    }

    /// <summary>
    /// An item template that adds one HyperLink to each container, with ID "lnk" plus the column's
    /// field name. It sets no URL or text.
    /// </summary>
    public class HyperlinkItemTemplate : ITemplate
    {
        private GridColumn column;
        public HyperlinkItemTemplate(GridColumn column)
        {
            this.column = column;
        }
        public void InstantiateIn(System.Web.UI.Control container)
        {
            HyperLink link = new HyperLink();
            link.ID = "lnk" + column.FieldName;
            container.Controls.Add(link);
        }
    }
}
