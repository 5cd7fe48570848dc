/*
 * Holds in-memory tables shaped like the Equip database's tables, views and procedure results,
 * each a TypedTable subclass whose row class reads its columns through casting properties. Only
 * the web layout, layout details and user tables are registered in the DataSet and linked; the
 * other table classes stand alone, created by the table adapters or by callers. Each table with
 * its own row class overrides DataTable's row factory, so rows made by NewRow, by Rows.Add with
 * values or by a data adapter's fill are that class, which the casts in indexers, enumerators and
 * Find methods rely on. The two tables typed as plain DataRow take their columns from whatever the
 * query returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace zalveRen.Core.Data
{
    /// <summary>
    /// Typed DataSet over the Equip database, written by hand with only the tables, columns and
    /// row members the code uses. Its adapters are in dsEquipTableAdapters. A text column read as
    /// NULL gives ""; other typed members throw on NULL unless an Is...Null method guards them.
    /// </summary>
    public class dsEquip : DataSet
    {
        public dsEquip()
        {
            DataSetName = "dsEquip";
            BRINERIA_WebLayout = new BRINERIA_WebLayoutDataTable();
            BRINERIA_WebLayoutDetails = new BRINERIA_WebLayoutDetailsDataTable();
            BRINERIA_User = new BRINERIA_UserDataTable();
            // The tables have to be in Tables before the relation below is built, because a
            // DataSet relation can only join columns of tables it holds. The relation also adds a
            // unique constraint on the layout key and a foreign key on the details, so with
            // constraints enforced a detail row added here must name a layout row already in
            // BRINERIA_WebLayout.
            Tables.Add(BRINERIA_WebLayout);
            Tables.Add(BRINERIA_WebLayoutDetails);
            Tables.Add(BRINERIA_User);
            // A new layout's key, given by the database on insert, cascades to its detail rows.
            Relations.Add(new DataRelation("FK_BRINERIA_WebLayout_BRINERIA_WebLayoutDetails",
                BRINERIA_WebLayout.Columns["WebLayoutId"], BRINERIA_WebLayoutDetails.Columns["WebLayoutId"]));
        }

        /// <summary>
        /// Assigned once by the constructor and the same objects as in Tables, so an adapter
        /// filling these properties fills the DataSet itself and its relation applies; a table
        /// returned by an adapter's Get is a separate object outside any dsEquip.
        /// </summary>
        public BRINERIA_WebLayoutDataTable BRINERIA_WebLayout { get; private set; }

        public BRINERIA_WebLayoutDetailsDataTable BRINERIA_WebLayoutDetails { get; private set; }

        public BRINERIA_UserDataTable BRINERIA_User { get; private set; }

        /// <summary>
        /// Base of the typed tables: enumerable and indexable as their row type.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            protected TypedTable(string tableName)
            {
                TableName = tableName;
            }

            /// <summary>
            /// Casts the row at that position; an index outside 0..Count-1 throws as Rows does, and
            /// the cast holds because the subclass's NewRowFromBuilder makes every row a TRow.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            protected DataColumn AddColumn(string name, Type type)
            {
                // Returns the new column so a constructor can make it the primary key in the same
                // expression.
                return Columns.Add(name, type);
            }

            /// <summary>
            /// A key the database assigns: new rows count down from -1 until the insert returns
            /// the real value.
            /// </summary>
            protected void SetIdentityKey(string name)
            {
                // Example: three rows added before a save get -1, -2 and -3 in turn; the column is
                // also the primary key, so it is unique, not null and what Rows.Find searches.
                DataColumn key = AddColumn(name, typeof(int));
                key.AutoIncrement = true;
                key.AutoIncrementSeed = -1;
                key.AutoIncrementStep = -1;
                PrimaryKey = new[] { key };
            }

            protected override Type GetRowType()
            {
                // Tells DataTable which class its rows are; it goes with each subclass's
                // NewRowFromBuilder, and the two plain tables give DataRow here.
                return typeof(TRow);
            }

            public IEnumerator<TRow> GetEnumerator()
            {
                // Walks Rows as it stands, including rows marked deleted and not yet saved;
                // reading a column of such a row throws, so callers enumerating after a Delete
                // must check RowState.
                foreach (DataRow row in Rows)
                    yield return (TRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                // Lets non-generic code, such as data binding, enumerate the same typed rows.
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Base of the typed rows.
        /// </summary>
        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb)
            {
            }

            protected string Text(string column)
            {
                // IsNull tests for DBNull; a missing column name throws, and the string cast fails
                // on a column of another type, so only string columns are read through here.
                return IsNull(column) ? "" : (string)this[column];
            }
        }

        public class DetailViewDataTable : TypedTable<DetailViewRow>
        {
            public DetailViewDataTable() : base("DetailView")
            {
                AddColumn("Header", typeof(string));
                AddColumn("Cell", typeof(string));
            }

            public DetailViewRow AddDetailViewRow(string header, string cell)
            {
                // Rows.Add with values builds the row through NewRow, so it is a DetailViewRow,
                // fills Header then Cell in column order and adds it.
                return (DetailViewRow)Rows.Add(header, cell);
            }

            /// <summary>
            /// DataTable calls this for every row it creates; without the override rows would be
            /// plain DataRow and the casts in the row accessors, indexer and Find methods would
            /// throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DetailViewRow(builder); }
        }

        public class DetailViewRow : TypedRow
        {
            internal DetailViewRow(DataRowBuilder rb) : base(rb) { }

            public string Header { get { return Text("Header"); } }

            public string Cell { get { return Text("Cell"); } }
        }

        /// <summary>
        /// A user's stored grid columns for a view. ColumnId is text: a mapped field's number, or
        /// anything else for a calculated field.
        /// </summary>
        public class ExplorerGridColumnDataTable : TypedTable<ExplorerGridColumnRow>
        {
            public ExplorerGridColumnDataTable() : base("ExplorerGridColumn")
            {
                // The text key lets FindByColumnId work and makes a data adapter fill merge rows
                // with the same ColumnId: if the query returns ColumnId 12 twice, the table ends
                // with one row holding the later values.
                PrimaryKey = new[] { AddColumn("ColumnId", typeof(string)) };
                AddColumn("ColumnHeading", typeof(string));
                AddColumn("DisplayWidth", typeof(int));
                AddColumn("Ordinal", typeof(int));
                AddColumn("CalculatedFieldDefinition", typeof(string));
                AddColumn("CalculatedFieldPublicName", typeof(string));
                AddColumn("CalculatedFieldColumnHeading", typeof(string));
            }

            public ExplorerGridColumnRow FindByColumnId(string columnId)
            {
                // Find needs the primary key set in the constructor; when no row has the id the
                // cast of null gives null rather than throwing.
                return (ExplorerGridColumnRow)Rows.Find(columnId);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExplorerGridColumnRow(builder); }
        }

        public class ExplorerGridColumnRow : TypedRow
        {
            internal ExplorerGridColumnRow(DataRowBuilder rb) : base(rb) { }

            public string ColumnId { get { return Text("ColumnId"); } }

            public string ColumnHeading { get { return Text("ColumnHeading"); } }

            public int DisplayWidth { get { return (int)this["DisplayWidth"]; } }

            public int Ordinal { get { return (int)this["Ordinal"]; } }

            /// <summary>
            /// The only setter in this row; ExplorerGridColumnTableAdapter has no update, so a new
            /// definition changes the loaded row only.
            /// </summary>
            public string CalculatedFieldDefinition { get { return Text("CalculatedFieldDefinition"); } set { this["CalculatedFieldDefinition"] = value; } }

            public string CalculatedFieldPublicName { get { return Text("CalculatedFieldPublicName"); } }

            public string CalculatedFieldColumnHeading { get { return Text("CalculatedFieldColumnHeading"); } }
        }

        /// <summary>
        /// The fields of a view that a grid can show, one row per field.
        /// </summary>
        public class qBRINERIA_GetViewFieldExplorerMappingDataTable : TypedTable<qBRINERIA_GetViewFieldExplorerMappingRow>
        {
            public qBRINERIA_GetViewFieldExplorerMappingDataTable() : base("qBRINERIA_GetViewFieldExplorerMapping")
            {
                // An int key, so an ExplorerGridColumnRow's text ColumnId must be parsed before
                // FindByColumnId; a calculated field's id does not parse and cannot be looked up
                // this way.
                PrimaryKey = new[] { AddColumn("ColumnId", typeof(int)) };
                AddColumn("ViewName", typeof(string));
                AddColumn("FieldName", typeof(string));
                AddColumn("ColumnHeading", typeof(string));
                AddColumn("DataType", typeof(string));
                AddColumn("IsPK", typeof(bool));
            }

            public qBRINERIA_GetViewFieldExplorerMappingRow FindByColumnId(int columnId)
            {
                return (qBRINERIA_GetViewFieldExplorerMappingRow)Rows.Find(columnId);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new qBRINERIA_GetViewFieldExplorerMappingRow(builder); }
        }

        public class qBRINERIA_GetViewFieldExplorerMappingRow : TypedRow
        {
            internal qBRINERIA_GetViewFieldExplorerMappingRow(DataRowBuilder rb) : base(rb) { }

            public int ColumnId { get { return (int)this["ColumnId"]; } }

            public string ViewName { get { return Text("ViewName"); } }

            public string FieldName { get { return Text("FieldName"); } }

            public string ColumnHeading { get { return Text("ColumnHeading"); } }

            public string DataType { get { return Text("DataType"); } }

            /// <summary>
            /// Unlike the other non-text members, a NULL flag gives null here instead of throwing.
            /// </summary>
            public bool? IsPK { get { return IsNull("IsPK") ? (bool?)null : (bool)this["IsPK"]; } }
        }

        public class BRINERIA_WebLayoutDataTable : TypedTable<BRINERIA_WebLayoutRow>
        {
            public BRINERIA_WebLayoutDataTable() : base("BRINERIA_WebLayout")
            {
                // Key first, so WebLayoutId is column 0 and the primary key that the relation and
                // the adapter's update use.
                SetIdentityKey("WebLayoutId");
                AddColumn("WebLayoutName", typeof(string));
                AddColumn("ExplorerViewId", typeof(int));
                // An int flag rather than bool: the layout adapter's lists hide rows whose value
                // is neither NULL nor 0.
                AddColumn("IsDeleted", typeof(int));
            }

            public BRINERIA_WebLayoutRow NewBRINERIA_WebLayoutRow()
            {
                // The row already has its negative key from NewRow but is detached; set its fields
                // and then add it. Columns left unset stay DBNull, which the int getters below
                // fail on and the insert sends as NULL.
                return (BRINERIA_WebLayoutRow)NewRow();
            }

            public void AddBRINERIA_WebLayoutRow(BRINERIA_WebLayoutRow row)
            {
                // Throws if the row belongs to another table or is already added; adding puts it
                // in Added state so the next adapter update inserts it.
                Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BRINERIA_WebLayoutRow(builder); }
        }

        public class BRINERIA_WebLayoutRow : TypedRow
        {
            internal BRINERIA_WebLayoutRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Negative until the row is saved, then the value the database assigned.
            /// </summary>
            public int WebLayoutId { get { return (int)this["WebLayoutId"]; } }

            public string WebLayoutName { get { return Text("WebLayoutName"); } set { this["WebLayoutName"] = value; } }

            public int ExplorerViewId { get { return (int)this["ExplorerViewId"]; } set { this["ExplorerViewId"] = value; } }

            public int IsDeleted { get { return (int)this["IsDeleted"]; } set { this["IsDeleted"] = value; } }
        }

        public class BRINERIA_WebLayoutDetailsDataTable : TypedTable<BRINERIA_WebLayoutDetailsRow>
        {
            public BRINERIA_WebLayoutDetailsDataTable() : base("BRINERIA_WebLayoutDetails")
            {
                // WebLayoutId below is a plain int; inside dsEquip the relation links it to the
                // layout key and its foreign key enforces it.
                SetIdentityKey("WebLayoutDetailsId");
                AddColumn("ExplorerGridColumnId", typeof(int));
                AddColumn("WebLayoutId", typeof(int));
                AddColumn("FieldName", typeof(string));
                AddColumn("ColumnHeading", typeof(string));
                AddColumn("Ordinal", typeof(int));
            }

            public BRINERIA_WebLayoutDetailsRow AddBRINERIA_WebLayoutDetailsRow(int explorerGridColumnId,
                BRINERIA_WebLayoutRow parentBRINERIA_WebLayoutRow, string fieldName, string columnHeading, int ordinal)
            {
                BRINERIA_WebLayoutDetailsRow row = (BRINERIA_WebLayoutDetailsRow)NewRow();
                row["ExplorerGridColumnId"] = explorerGridColumnId;
                // Copies the parent's current key, which for an unsaved layout is negative.
                // Example: a new layout at -1 gets a detail with -1; saving the layout first turns
                // both into, say, 57 through the relation's cascade, but only when both rows are
                // in the same dsEquip. A detail saved while still holding -1 is inserted with -1.
                row["WebLayoutId"] = parentBRINERIA_WebLayoutRow.WebLayoutId;
                row["FieldName"] = fieldName;
                row["ColumnHeading"] = columnHeading;
                row["Ordinal"] = ordinal;
                // Inside dsEquip this add checks the foreign key, so the parent row must already
                // be in BRINERIA_WebLayout.
                Rows.Add(row);
                return row;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BRINERIA_WebLayoutDetailsRow(builder); }
        }

        public class BRINERIA_WebLayoutDetailsRow : TypedRow
        {
            internal BRINERIA_WebLayoutDetailsRow(DataRowBuilder rb) : base(rb) { }

            public int ExplorerGridColumnId { get { return (int)this["ExplorerGridColumnId"]; } }

            public string FieldName { get { return Text("FieldName"); } }

            public string ColumnHeading { get { return Text("ColumnHeading"); } }

            public int Ordinal { get { return (int)this["Ordinal"]; } }
        }

        /// <summary>
        /// A web user's page rights and chosen detail layouts.
        /// </summary>
        public class BRINERIA_UserDataTable : TypedTable<BRINERIA_UserRow>
        {
            public BRINERIA_UserDataTable() : base("BRINERIA_User")
            {
                // Keyed by UserId so FindByUserId works; a fill gives at most one row per id.
                PrimaryKey = new[] { AddColumn("UserId", typeof(string)) };
                AddColumn("ShowAssets", typeof(bool));
                AddColumn("ShowJobs", typeof(bool));
                AddColumn("ShowServiceHistory", typeof(bool));
                AddColumn("AssetDetailsLayoutId", typeof(int));
                AddColumn("JobDetailsLayoutId", typeof(int));
            }

            public BRINERIA_UserRow FindByUserId(string userId)
            {
                // Null when the user has no BRINERIA_User row, as after FillByUserId with an id
                // that matches nothing.
                return (BRINERIA_UserRow)Rows.Find(userId);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BRINERIA_UserRow(builder); }
        }

        public class BRINERIA_UserRow : TypedRow
        {
            internal BRINERIA_UserRow(DataRowBuilder rb) : base(rb) { }

            public bool ShowAssets { get { return (bool)this["ShowAssets"]; } }

            public bool ShowJobs { get { return (bool)this["ShowJobs"]; } }

            public bool ShowServiceHistory { get { return (bool)this["ShowServiceHistory"]; } }

            public int AssetDetailsLayoutId { get { return (int)this["AssetDetailsLayoutId"]; } }

            public int JobDetailsLayoutId { get { return (int)this["JobDetailsLayoutId"]; } }

            public bool IsShowAssetsNull() { return IsNull("ShowAssets"); }

            public bool IsShowJobsNull() { return IsNull("ShowJobs"); }

            public bool IsShowServiceHistoryNull() { return IsNull("ShowServiceHistory"); }

            public bool IsAssetDetailsLayoutIdNull() { return IsNull("AssetDetailsLayoutId"); }

            public bool IsJobDetailsLayoutIdNull() { return IsNull("JobDetailsLayoutId"); }
        }

        /// <summary>
        /// Rows of the User table; its columns are those the query returns.
        /// </summary>
        public class UserDataTable : TypedTable<DataRow>
        {
            /// <summary>
            /// No columns are declared and rows are plain DataRow; a data adapter fill adds columns
            /// from the result set, so after UserTableAdapter fills it the table holds UserId,
            /// UserCode, UserShortName, LoginName and PersonnelId, read by name.
            /// </summary>
            public UserDataTable() : base("User") { }
        }

        /// <summary>
        /// Rows of WebLayoutUser; its columns are those the query returns.
        /// </summary>
        public class WebLayoutUserDataTable : TypedTable<DataRow>
        {
            /// <summary>
            /// Its columns come from SELECT * in WebLayoutUserTableAdapter, so they follow the
            /// database's columns and are read by name.
            /// </summary>
            public WebLayoutUserDataTable() : base("WebLayoutUser") { }
        }

        /// <summary>
        /// Public and private (column) names of the fields of each DBX entity.
        /// </summary>
        public class SysFieldsDataTable : TypedTable<SysFieldsRow>
        {
            public SysFieldsDataTable() : base("SysFields")
            {
                // No primary key: a fill appends every row, so with ClearBeforeFill off a second
                // fill for the same entity type doubles the rows.
                AddColumn("EntityId", typeof(int));
                AddColumn("PublicName_2", typeof(string));
                AddColumn("PrivateName_2", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SysFieldsRow(builder); }
        }

        public class SysFieldsRow : TypedRow
        {
            internal SysFieldsRow(DataRowBuilder rb) : base(rb) { }

            public int EntityId { get { return (int)this["EntityId"]; } }

            public string PublicName_2 { get { return Text("PublicName_2"); } }

            public string PrivateName_2 { get { return Text("PrivateName_2"); } }
        }

        public class BRINERIA_GetBaseFiltersByUserIdDataTable : TypedTable<BRINERIA_GetBaseFiltersByUserIdRow>
        {
            public BRINERIA_GetBaseFiltersByUserIdDataTable() : base("BRINERIA_GetBaseFiltersByUserId")
            {
                // Also unkeyed, so every filter row the procedure returns is kept, duplicates
                // included.
                AddColumn("Filter", typeof(string));
                AddColumn("FilterType", typeof(int));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BRINERIA_GetBaseFiltersByUserIdRow(builder); }
        }

        public class BRINERIA_GetBaseFiltersByUserIdRow : TypedRow
        {
            internal BRINERIA_GetBaseFiltersByUserIdRow(DataRowBuilder rb) : base(rb) { }

            public string Filter { get { return Text("Filter"); } }

            public int FilterType { get { return (int)this["FilterType"]; } }
        }
    }
}
