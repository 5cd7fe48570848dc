/*
 * Builds and orders the column list for an explorer grid. Columns come either from a bracketed
 * text list or from a grid-column table matched against a view-field mapping table. Both
 * SetGridColumns overloads rebuild the private list, put the key column first and the view's
 * primary field second, and insert either one when it is absent. GridColumns, DateColumns,
 * IdColumn and FieldNameList all sort by ColumnIndex, so that number sets display order and list
 * position only breaks ties. GridHelper turns the result into grid columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zalveRen.Core.Data.dsEquipTableAdapters;
using zalveRen.Core.Ixveren;
using zalveRen.Core.Data;

namespace zalveRen.Core.Grid
{
    public class ExplorerGrid
    {
        /// <summary>
        /// Kept in insertion order. ColumnIndex values can repeat, so the order here only decides
        /// ties when sorting.
        /// </summary>
        private List<GridColumn> gridColumns;

        /// <summary>
        /// Returns a new sorted list on each call, but it holds the same GridColumn objects, so
        /// changing an item through it changes the stored column. OrderBy is stable, so columns
        /// that share a ColumnIndex keep their list order.
        /// </summary>
        public List<GridColumn> GridColumns { get { return (from o in gridColumns orderby o.ColumnIndex select o).ToList(); } }

        /// <summary>
        /// Returns only the datetime columns, in the same display order.
        /// </summary>
        public List<GridColumn> DateColumns { get { return (from o in gridColumns where o.ColumnDataType == ColumnDataType.datetime orderby o.ColumnIndex select o).ToList(); } }



        /// <summary>
        /// Joins field names with commas in display order: Id and Name give "Id,Name", and an empty
        /// grid gives an empty string. A calculated column contributes its whole "definition AS
        /// name" text.
        /// </summary>
        public string FieldNameList { 
            get 
            {
                string s = "";
                foreach (GridColumn gc in GridColumns)
                {
                    s += gc.FieldName;
                    s += ",";
                }

                // Removes the trailing comma. It would also strip commas at the very start of the
                // first field name or the end of the last.
                return s.Trim(new char[]{','});
            }
        }

        /// <summary>
        /// Returns the first id-typed column in display order, or null when there is none.
        /// </summary>
        public GridColumn IdColumn { get { return (from g in GridColumns where g.ColumnDataType == ColumnDataType.id select g).FirstOrDefault(); } }

        /// <summary>
        /// Starts with an empty list so the Add methods can append. The other constructors get
        /// their list from SetGridColumns.
        /// </summary>
        public ExplorerGrid()
        {
            this.gridColumns = new List<GridColumn>();
        }

        public ExplorerGrid(string columnList, ExplorerView explorerView)
        {
            SetGridColumns(columnList, explorerView);
        }

        public ExplorerGrid(dsEquip.ExplorerGridColumnDataTable explorerGridTable, dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable explorerGridMapping, ExplorerView view)
        {
            SetGridColumns(explorerGridTable, explorerGridMapping, view);
        }

        public void SetGridColumns(string columnList, ExplorerView explorerView)
        {
            // Each call discards any earlier columns.
            this.gridColumns = new List<GridColumn>();
            bool containsPk;
            AddGridColumns(columnList, out containsPk);
            // Competence matrix views keep the parsed columns exactly as given, and no key or
            // primary field is added or moved.
            if (explorerView == ExplorerView.CompetenceMatrixItem)
            {
                return;
            }
            if (!containsPk)
            {
                string primaryKeyColumnName = IxverenView.GetPrimaryKeyColumnName(explorerView);

                // When the view has no known key name, the grid is left without an id column.
                if (primaryKeyColumnName != null)
                {
                    // Inserted at list position 0 with ColumnIndex 0, the same index as the first
                    // parsed column, so the stable sort keeps the key ahead of it. Its width is
                    // 100.
                    gridColumns.Insert(0, new GridColumn(primaryKeyColumnName, primaryKeyColumnName, ColumnDataType.id, 100, 0, ""));
                }
            }
            else
            {
                // containsPk means an id column exists, so the index is never -1. GridColumns
                // holds the same objects, so IndexOf finds the column in the stored list. Display
                // follows ColumnIndex, so the key also takes index 0, ahead of the first parsed
                // column by its list position.
                int columnPosition = gridColumns.IndexOf((from p in this.GridColumns where p.ColumnDataType == ColumnDataType.id select p).FirstOrDefault());
                gridColumns.MoveItemAtIndexToFront(columnPosition);
                gridColumns[0].ColumnIndex = 0;
            }
            // Places the view's primary field second, after the key.
            if (IxverenView.GetPrimaryFieldColumnName(explorerView) != null)
            {
                GridColumn gridColumn = (from p in this.gridColumns where p.FieldName == IxverenView.GetPrimaryFieldColumnName(explorerView) select p).FirstOrDefault();

                if (gridColumn == null)
                {
                    // A missing primary field is added as an info column with width 250 and a
                    // header made from the field name with spaces added. It has ColumnIndex 0 at
                    // list position 1, so it sorts right after the index-0 column at position 0
                    // and before any later index-0 columns.
                    gridColumns.Insert(1, new GridColumn(IxverenView.GetPrimaryFieldColumnName(explorerView), IxverenView.GetPrimaryFieldColumnName(explorerView).AddSpacesToSentence(true), ColumnDataType.info, 250, 0, ""));
                }
                else
                {
                    // An existing primary field gets ColumnIndex 1, so in display order it follows
                    // every column that still has index 0.
                    gridColumn.ColumnIndex = 1;
                    int columnPosition = gridColumns.IndexOf(gridColumn);
                    gridColumns.MoveItemAtIndexToIndex(columnPosition, 1);
                }
            }
        }

        /// <summary>
        /// Works from tables instead of text. A key column is added first when the mapping marks a
        /// key field that the grid table lacks. Grid-table columns are then appended with
        /// ColumnIndex Ordinal + 10, which leaves indexes 0 and 1 for the key and the primary
        /// field.
        /// </summary>
        public void SetGridColumns(dsEquip.ExplorerGridColumnDataTable explorerGridTable, dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable explorerGridMapping, ExplorerView explorerView)
        {
            this.gridColumns = new List<GridColumn>();
            if (!(ContainsPk(explorerGridTable, explorerGridMapping)))
            {
                dsEquip.qBRINERIA_GetViewFieldExplorerMappingRow pkRow = GetPKRow(explorerGridMapping);
                // The key column gets width 100 and ColumnIndex 0.
                if (pkRow != null)
                    gridColumns.Add(new GridColumn(pkRow.FieldName, pkRow.ColumnHeading, ColumnDataType.id, 100, 0, ""));
            }
            AddGridColumns(explorerGridTable, explorerGridMapping);

            if (IxverenView.GetPrimaryFieldColumnName(explorerView) != null)
            {
                GridColumn gridColumn = (from p in this.gridColumns where p.FieldName == IxverenView.GetPrimaryFieldColumnName(explorerView) select p).FirstOrDefault();

                if (gridColumn == null)
                {
                    // Unlike the string overload, a missing primary field is added here as a text
                    // column rather than info. It has width 250 and ColumnIndex 0 at list position
                    // 1.
                    gridColumns.Insert(1, new GridColumn(IxverenView.GetPrimaryFieldColumnName(explorerView), IxverenView.GetPrimaryFieldColumnName(explorerView).AddSpacesToSentence(true), ColumnDataType.text, 250, 0, ""));
                }
                else
                {
                    // Grid-table columns sit at Ordinal + 10, so for ordinals of zero or more,
                    // index 1 puts this column right after the key.
                    gridColumn.ColumnIndex = 1;
                    int columnPosition = gridColumns.IndexOf(gridColumn);
                    gridColumns.MoveItemAtIndexToIndex(columnPosition, 1);
                }
            }
        }



        /// <summary>
        /// Parses a list shaped like "[Id,Ref,id,80],[Name,Name,string]". Splitting on ']' gives
        /// "[Id,Ref,id,80", ",[Name,Name,string" and "", and commas at the ends and '[' are then
        /// removed. The first piece gives field Id, header Ref, type id (which sets containsPk) and
        /// width 80. The second gets type string and the default width 150. ColumnIndex counts 0,
        /// 1, … in list order.
        /// </summary>
        private void AddGridColumns(string columnList, out bool containsPk)
        {
            containsPk = false;
            int c = 0;

            foreach (string rawGridColumnStr in columnList.Trim().Split(new char[]{']'}))
            {
                string gridColumnStr = rawGridColumnStr.Trim(new char[]{','});
                gridColumnStr = gridColumnStr.Replace("[", "");
                gridColumnStr = gridColumnStr.Trim();
                // An empty piece ends parsing entirely, so anything after an empty group is
                // ignored. The empty piece after the last ']' stops the loop in this way.
                if (gridColumnStr == "") break;

                GridColumn gridColumn = new GridColumn();
                gridColumn.ColumnWidth = 150;
                gridColumn.ColumnIndex = c;
                c++;
                int p = 0;
                // Parts are split on commas, so field names and headers cannot contain a comma.
                // Parts after the fourth are ignored, and a missing type leaves the enum's default
                // value.
                foreach (string gridColumnStrItem in gridColumnStr.Split(new char[] { ',' }))
                {

                    switch (p)
                    {
                        case 0:
                            gridColumn.FieldName = gridColumnStrItem.Trim();
                            break;
                        case 1:
                            gridColumn.HeaderText = gridColumnStrItem.Trim();
                            break;
                        case 2:
                            gridColumn.ColumnDataType = ParseColumnDataType(gridColumnStrItem.Trim());
                            if (gridColumn.ColumnDataType == ColumnDataType.id)
                            {
                                containsPk = true;
                            }
                            break;
                        case 3:
                            gridColumn.ColumnWidth = 150;
                            int columnWidth;
                            // A width that is not a whole number keeps 150.
                            if (Int32.TryParse(gridColumnStrItem.Trim(), out columnWidth))
                            {
                                gridColumn.ColumnWidth = columnWidth;
                            }
                            break;
                    }

                    p++;
                }

                gridColumns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Appends one column per grid-table row. The row's ColumnId is looked up in the mapping
        /// when it parses as an integer, and a row with no match is treated as a calculated field.
        /// </summary>
        public void AddGridColumns(dsEquip.ExplorerGridColumnDataTable explorerGridTable, dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable explorerGridMapping)
        {

            string viewName = "";
            if (explorerGridMapping.Rows.Count > 0)
            {
                // The view name comes from the first mapping row and is used only to rewrite
                // calculated-field definitions.
                viewName = explorerGridMapping[0].ViewName;
            }

            foreach (dsEquip.ExplorerGridColumnRow explorerGridColumn in explorerGridTable.Rows)
            {

                int columnId;
                dsEquip.qBRINERIA_GetViewFieldExplorerMappingRow row = null;
                if (Int32.TryParse(explorerGridColumn.ColumnId, out columnId))
                {
                    row = explorerGridMapping.FindByColumnId(columnId);

                }

                GridColumn gridColumn = new GridColumn();
                if (row == null)//calculated field
                {
                    // Line breaks become spaces and the result is "definition AS public name",
                    // e.g. "Cost * 2 AS DoubleCost". Every occurrence of the view name, when the
                    // mapping gives one, is then replaced with "List".
                    gridColumn.FieldName = explorerGridColumn.CalculatedFieldDefinition.Replace("\r\n", " ");
                    gridColumn.FieldName += " AS " + explorerGridColumn.CalculatedFieldPublicName;
                    if (!string.IsNullOrEmpty(viewName))
                        gridColumn.FieldName = gridColumn.FieldName.Replace(viewName, "List");

                    // A calculated column is keyed by its public name, because FieldName holds the
                    // whole expression.
                    gridColumn.CalculatedFieldName = explorerGridColumn.CalculatedFieldPublicName;
                    gridColumn.HeaderText = explorerGridColumn.CalculatedFieldColumnHeading;
                    gridColumn.ColumnDataType = ColumnDataType.calculated;
                }
                else
                {
                    gridColumn.FieldName = row.FieldName;
                    // A mapped column takes its type from the mapping's data type name and its
                    // header from the grid row.
                    gridColumn.ColumnDataType = ParseColumnDataType(row.DataType);

                    gridColumn.HeaderText = explorerGridColumn.ColumnHeading;
                }

                gridColumn.ColumnWidth = 150;

                // A display width of zero or less keeps the default 150.
                if (explorerGridColumn.DisplayWidth > 0)
                {
                    gridColumn.ColumnWidth = explorerGridColumn.DisplayWidth;
                }

                // The offset of 10 makes these columns sort after the key and primary field at
                // ColumnIndex 0 and 1, so Ordinal 0 becomes 10.
                gridColumn.ColumnIndex = explorerGridColumn.Ordinal + 10;


                gridColumns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Appends layout rows without resetting the list. ColumnIndex is the row's Ordinal
        /// unchanged, while width and type stay at their defaults (width 0, which GridHelper
        /// renders as 150). A null table adds nothing.
        /// </summary>
        public void AddGridColumns(dsEquip.BRINERIA_WebLayoutDetailsDataTable table)
        {
            if (table == null) return;

            foreach (dsEquip.BRINERIA_WebLayoutDetailsRow layoutRow in table.Rows)
            {
                GridColumn gridColumn = new GridColumn();

                gridColumn.ColumnIndex = layoutRow.Ordinal;
                gridColumn.FieldName = layoutRow.FieldName;
                gridColumn.HeaderText = layoutRow.ColumnHeading;
                this.gridColumns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Appends the column unchanged, and its own ColumnIndex decides where it shows.
        /// </summary>
        public void AddGridColumn(GridColumn gridColumn)
        {
            this.gridColumns.Add(gridColumn);
        }

        /// <summary>
        /// Walks columns in display order, skipping id and hidden columns, and makes the first
        /// other column an info column, unless an info column is reached first. The change sticks
        /// because GridColumns returns the stored objects. GridHelper.AddColumns renders info
        /// columns as unbound HTML fields.
        /// </summary>
        public void SetFirstVisibleToHyperLink()
        {
            foreach (GridColumn gridColumn in GridColumns)
            {
                if (gridColumn.ColumnDataType == ColumnDataType.info)
                {
                    break;
                }
                if (gridColumn.ColumnDataType != ColumnDataType.id && gridColumn.ColumnDataType != ColumnDataType.hidden)
                {
                    gridColumn.ColumnDataType = ColumnDataType.info;
                    break;
                }
            }
        }

        /// <summary>
        /// Lower-cases the name, then accepts a matching ColumnDataType member name directly, so
        /// "DateTime" becomes datetime. Otherwise SQL type names map to number, datetime, boolean
        /// or text, and anything else becomes string. Here an enum name is tried before the SQL
        /// list, the reverse of GridColumn.ParseColumnDataType. A null name throws on ToLower.
        /// </summary>
        private ColumnDataType ParseColumnDataType(string item)
        {
            if (Enum.IsDefined(typeof(ColumnDataType), item.ToLower()))
            {
                return (ColumnDataType)Enum.Parse(typeof(ColumnDataType), item.ToLower());
            }

            switch (item.ToLower())
            {
                case "bigint":
                    return ColumnDataType.number;
                case "decimal":
                    return ColumnDataType.number;
                case "int":
                    return ColumnDataType.number;
                case "money":
                    return ColumnDataType.number;
                case "numeric":
                    return ColumnDataType.number;
                case "smallint":
                    return ColumnDataType.number;
                case "smallmoney":
                    return ColumnDataType.number;
                case "tinyint":
                    return ColumnDataType.number;
                case "float":
                    return ColumnDataType.number;
                case "real":
                    return ColumnDataType.number;
                case "date":
                    return ColumnDataType.datetime;
                case "datetime2":
                    return ColumnDataType.datetime;
                case "datetimeoffset":
                    return ColumnDataType.datetime;
                case "smalldatetime":
                    return ColumnDataType.datetime;
                case "bit":
                    return ColumnDataType.boolean;
                case "ntext":
                    return ColumnDataType.text;
                case "text":
                    return ColumnDataType.text;
                default:
                    return ColumnDataType.@string;
            }
        }

        /// <summary>
        /// Returns true when the mapping marks no key field, so the caller adds nothing. Otherwise
        /// it is true only when the grid table has a row with the key field's ColumnId, compared as
        /// text.
        /// </summary>
        private bool ContainsPk(dsEquip.ExplorerGridColumnDataTable explorerGridTable, dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable explorerGridMapping)
        {
            dsEquip.qBRINERIA_GetViewFieldExplorerMappingRow row = GetPKRow(explorerGridMapping);

            if (row == null)
                return true;

            return explorerGridTable.FindByColumnId(row.ColumnId.ToString()) != null;
        }

        /// <summary>
        /// Returns the first mapping row with IsPK set, or null; any later key rows are ignored.
        /// </summary>
        private dsEquip.qBRINERIA_GetViewFieldExplorerMappingRow GetPKRow(dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable explorerGridMapping)
        {
            foreach (dsEquip.qBRINERIA_GetViewFieldExplorerMappingRow row in explorerGridMapping.Rows)
            {
                if (row.IsPK == true)
                {
                    return row;
                }
            }
            return null;
        }

    }
}
