/*
 * Describes one grid column: its field name or expression, header, data type, width, display-order
 * index and, for calculated columns, the name to bind to. ExplorerGrid creates and reorders these
 * columns, and GridHelper turns them into WebDataGrid columns. The setters are internal, so code
 * outside the assembly can read a column but not change it.
 */
using System;

namespace zalveRen.Core.Grid
{
    public class GridColumn
    {
        public string FieldName { get; internal set; }
        public string HeaderText { get; internal set; }
        public ColumnDataType ColumnDataType { get; internal set; }
        public int ColumnWidth { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public string CalculatedFieldName { get; internal set; }

        /// <summary>
        /// Leaves strings null, width and index at 0 and the data type at the enum's default, for
        /// callers to fill in.
        /// </summary>
        public GridColumn()
        {

        }

        /// <summary>
        /// Sets every property in one call. ExplorerGrid uses it for inserted key and primary-field
        /// columns, passing an empty calculated name.
        /// </summary>
        public GridColumn(string fieldName, string headerText, ColumnDataType columnDataType, int columnWidth, int columnIndex, string calculatedFieldName)
        {
            this.FieldName = fieldName;
            this.HeaderText = headerText;
            this.ColumnDataType = columnDataType;
            this.ColumnWidth = columnWidth;
            this.ColumnIndex = columnIndex;
            this.CalculatedFieldName = calculatedFieldName;
        }

        /// <summary>
        /// Maps a type name to ColumnDataType case-insensitively through ToLower. Known SQL names
        /// are checked first: "money" or "REAL" give number, "smalldatetime" gives datetime, "bit"
        /// gives boolean and "ntext" gives text. Failing those, a ColumnDataType member name such
        /// as "hidden" is accepted, and anything else yields string. A null name throws on ToLower.
        /// </summary>
        public static ColumnDataType ParseColumnDataType(string item)
        {
            switch (item.ToLower())
            {
                case ("bigint"):
                    return Grid.ColumnDataType.number;
                case ("decimal"):
                    return Grid.ColumnDataType.number;
                case ("int"):
                    return Grid.ColumnDataType.number;
                case ("money"):
                    return Grid.ColumnDataType.number;
                case ("numeric"):
                    return Grid.ColumnDataType.number;
                case ("smallint"):
                    return Grid.ColumnDataType.number;
                case ("smallmoney"):
                    return Grid.ColumnDataType.number;
                case ("tinyint"):
                    return Grid.ColumnDataType.number;
                case ("float"):
                    return Grid.ColumnDataType.number;
                case ("real"):
                    return Grid.ColumnDataType.number;
                case ("date"):
                    return Grid.ColumnDataType.datetime;
                case ("datetime2"):
                    return Grid.ColumnDataType.datetime;
                case ("datetimeoffset"):
                    return Grid.ColumnDataType.datetime;
                case ("smalldatetime"):
                    return Grid.ColumnDataType.datetime;
                case ("bit"):
                    return Grid.ColumnDataType.boolean;
                case ("ntext"):
                    return Grid.ColumnDataType.text;
                case ("text"):
                    return Grid.ColumnDataType.text;
                default:
                    if (Enum.IsDefined(typeof(ColumnDataType), item.ToLower()))
                    {
                        return (ColumnDataType)Enum.Parse(typeof(ColumnDataType), item.ToLower());
                    }
                    else return Grid.ColumnDataType.@string;
            }
        }
    }
}
