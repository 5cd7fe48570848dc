/*
 * Runs the SQL behind the dsEquip tables: each adapter builds its command with TableAdapterBase's
 * Procedure, Query or RowCommand and hands it to Fill or Get to load a typed table, to Scalar or
 * Execute for one value or a row count, or to Update to write a table's changes back. All commands
 * of an adapter share its one connection; Fill, Get and Update let SqlDataAdapter open and close
 * it, while Scalar and Execute open it themselves and close it in a finally block. The SQL texts
 * are built only from constant fragments, and every caller value goes in as a SqlParameter.
 */
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace zalveRen.Core.Data.dsEquipTableAdapters
{
    /// <summary>
    /// Shared part of the dsEquip table adapters. Each adapter holds its own connection on
    /// "EquipConnectionString" (callers may set another string) and opens it only while a command
    /// runs. Database objects used: procedures qBRINERIA_GetViewFieldExplorerMapping,
    /// qBRINERIA_GetDefaultUserColumnsByView, BRINERIA_GetBaseFiltersByUserId,
    /// BRINERIA_GetUserRestrictions, qBRINERIA_GetSysFieldsByDBXEntityTypeId, pBRINERIA_UserLayouts,
    /// pBRINERIA_UserAccess; tables or views [User], BRINERIA_User, BRINERIA_WebLayout,
    /// BRINERIA_WebLayoutDetails, WebLayoutUser.
    /// </summary>
    public abstract class TableAdapterBase : Component
    {
        protected TableAdapterBase()
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["EquipConnectionString"];
            // A missing setting leaves the connection string empty; nothing fails until a command
            // first opens the connection, which then throws InvalidOperationException.
            Connection = new SqlConnection(setting == null ? null : setting.ConnectionString);
            // On by default, so each fill replaces the table's rows instead of adding to them.
            ClearBeforeFill = true;
        }

        /// <summary>
        /// Only the ConnectionString of this connection can be changed, not the object; change it
        /// while the connection is closed, since every command this adapter builds is bound to it.
        /// </summary>
        public SqlConnection Connection { get; private set; }

        /// <summary>
        /// Whether a Fill empties the table before loading it.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        protected SqlCommand Procedure(string name, params SqlParameter[] parameters)
        {
            SqlCommand command = Query(name, parameters);
            // A stored procedure call binds parameters by name, so the order they are passed in
            // does not matter.
            command.CommandType = CommandType.StoredProcedure;
            return command;
        }

        protected SqlCommand Query(string sql, params SqlParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(sql, Connection);
            // A SqlParameter can belong to one command only; AddRange throws if one is reused from
            // another command, so each call site creates fresh ones.
            command.Parameters.AddRange(parameters);
            return command;
        }

        /// <summary>
        /// Loads the command's rows into the table and returns how many were loaded.
        /// </summary>
        protected int Fill(DataTable table, SqlCommand command)
        {
            // With it off, rows accumulate: a keyed table merges rows with the same key, an
            // unkeyed one keeps both.
            if (ClearBeforeFill)
                table.Clear();
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                // SqlDataAdapter opens the closed connection for the fill and closes it again; the
                // count is the rows added or refreshed.
                return adapter.Fill(table);
            }
        }

        protected T Get<T>(SqlCommand command) where T : DataTable, new()
        {
            // A new table each call, not part of any dsEquip, so the layout relation does not
            // reach it.
            T table = new T();
            Fill(table, command);
            return table;
        }

        protected object Scalar(SqlCommand command)
        {
            try
            {
                // Open throws if the connection is already open, so these methods can't run while
                // a caller holds it open.
                Connection.Open();
                // ExecuteScalar gives the first column of the first row, null when there is no row
                // and DBNull when the value is NULL.
                return command.ExecuteScalar();
            }
            finally
            {
                // Closing in finally frees the connection even when the command throws.
                Connection.Close();
            }
        }

        protected int Execute(SqlCommand command)
        {
            try
            {
                Connection.Open();
                // The rows affected, or -1 when the statement reports no count, as with SET
                // NOCOUNT ON in a procedure.
                return command.ExecuteNonQuery();
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// A command whose parameters "@Column" take each row's value of the named columns.
        /// </summary>
        protected SqlCommand RowCommand(string sql, params string[] columns)
        {
            SqlCommand command = Query(sql);
            foreach (string column in columns)
                command.Parameters.Add(new SqlParameter { ParameterName = "@" + column, SourceColumn = column });
            return command;
        }

        /// <summary>
        /// Writes the table's added, changed and deleted rows. An insert reads back the new key,
        /// which the row takes (and dsEquip passes on to child rows).
        /// </summary>
        protected int Update(DataTable table, SqlCommand insert, SqlCommand update, SqlCommand delete)
        {
            // The insert ends with SELECT SCOPE_IDENTITY() under the key column's name, and this
            // setting copies that returned row onto the data row by column name, so a new layout
            // at -1 takes the database's value. Update and delete return no row, so nothing is
            // read back from them.
            insert.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            using (SqlDataAdapter adapter = new SqlDataAdapter { InsertCommand = insert, UpdateCommand = update, DeleteCommand = delete })
            {
                // Rows go in table order with the command matching each row's state, and each
                // saved row has its changes accepted; a changed or deleted row whose command
                // affects no rows throws DBConcurrencyException. The result is how many rows were
                // saved.
                return adapter.Update(table);
            }
        }
    }

    public class qBRINERIA_GetViewFieldExplorerMappingTableAdapter : TableAdapterBase
    {
        public dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable Get(int viewId, string viewName)
        {
            return Get<dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable>(Procedure("qBRINERIA_GetViewFieldExplorerMapping",
                new SqlParameter("@ViewId", viewId), new SqlParameter("@ViewName", viewName)));
        }
    }

    public class ExplorerGridColumnTableAdapter : TableAdapterBase
    {
        public dsEquip.ExplorerGridColumnDataTable GetDefaultUserColumnsByView(string userId, int viewId)
        {
            return Get<dsEquip.ExplorerGridColumnDataTable>(Procedure("qBRINERIA_GetDefaultUserColumnsByView",
                new SqlParameter("@UserId", userId), new SqlParameter("@ViewId", viewId)));
        }
    }

    public class BRINERIA_GetBaseFiltersByUserIdTableAdapter : TableAdapterBase
    {
        public dsEquip.BRINERIA_GetBaseFiltersByUserIdDataTable Get(string userId, int viewId)
        {
            return Get<dsEquip.BRINERIA_GetBaseFiltersByUserIdDataTable>(Procedure("BRINERIA_GetBaseFiltersByUserId",
                new SqlParameter("@UserId", userId), new SqlParameter("@ViewId", viewId)));
        }
    }

    public class BRINERIA_GetUserRestrictionsTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Runs the procedure and puts its output into restrictions ("" when it gives NULL).
        /// </summary>
        public int Get(string userId, int sqlViewId, ref string restrictions)
        {
            // InputOutput: the caller's value goes in and the procedure's output comes back in the
            // same parameter; Size 4000 caps the text read back.
            SqlParameter output = new SqlParameter("@Restrictions", SqlDbType.NVarChar, 4000) { Direction = ParameterDirection.InputOutput, Value = restrictions };
            int result = Execute(Procedure("BRINERIA_GetUserRestrictions",
                new SqlParameter("@UserId", userId), new SqlParameter("@SqlViewId", sqlViewId), output));
            restrictions = output.Value as string ?? "";
            // The returned count comes from Execute, not from the restrictions.
            return result;
        }
    }

    public class SysFieldsTableAdapter : TableAdapterBase
    {
        public int FillByDBXEntityTypeId(dsEquip.SysFieldsDataTable table, int dbxEntityTypeId)
        {
            return Fill(table, Procedure("qBRINERIA_GetSysFieldsByDBXEntityTypeId", new SqlParameter("@DBXEntityTypeId", dbxEntityTypeId)));
        }
    }

    public class UserTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// These five columns are the ones UserDataTable gets on fill, since that table declares
        /// none.
        /// </summary>
        private const string SELECT = "SELECT UserId, UserCode, UserShortName, LoginName, PersonnelId FROM [User]";

        public dsEquip.UserDataTable Get()
        {
            return Get<dsEquip.UserDataTable>(Query(SELECT));
        }

        public int Fill(dsEquip.UserDataTable table)
        {
            return Fill(table, Query(SELECT));
        }

        public string GetPersonnelId(string loginName)
        {
            // Example: no user with the login gives null from ExecuteScalar, a NULL PersonnelId
            // gives DBNull, and as string turns both into null; if several users share the login,
            // the first row returned wins.
            return Scalar(Query("SELECT PersonnelId FROM [User] WHERE LoginName = @LoginName",
                new SqlParameter("@LoginName", loginName))) as string;
        }
    }

    public class BRINERIA_UserTableAdapter : TableAdapterBase
    {
        public int FillByUserId(dsEquip.BRINERIA_UserDataTable table, string userId)
        {
            return Fill(table, Query("SELECT UserId, ShowAssets, ShowJobs, ShowServiceHistory, AssetDetailsLayoutId, JobDetailsLayoutId FROM BRINERIA_User WHERE UserId = @UserId",
                new SqlParameter("@UserId", userId)));
        }

        /// <summary>
        /// How many users have the layout as their asset or job details layout.
        /// </summary>
        public int DisplayLayoutInUse(int webLayoutId)
        {
            // COUNT(*) returns int, so the cast holds; a user with the layout as both asset and
            // job layout counts once. Example: layout 5 used by user A for assets and user B for
            // jobs gives 2.
            return (int)Scalar(Query("SELECT COUNT(*) FROM BRINERIA_User WHERE AssetDetailsLayoutId = @WebLayoutId OR JobDetailsLayoutId = @WebLayoutId",
                new SqlParameter("@WebLayoutId", webLayoutId)));
        }
    }

    /// <summary>
    /// Layouts flagged IsDeleted are left out of the lists, but can still be read by id.
    /// </summary>
    public class BRINERIA_WebLayoutTableAdapter : TableAdapterBase
    {
        private const string SELECT = "SELECT WebLayoutId, WebLayoutName, ExplorerViewId, IsDeleted FROM BRINERIA_WebLayout";
        /// <summary>
        /// ISNULL makes a NULL flag count as live; any other nonzero value hides the layout.
        /// </summary>
        private const string LIVE = " WHERE ISNULL(IsDeleted, 0) = 0";

        public dsEquip.BRINERIA_WebLayoutDataTable Get()
        {
            return Get<dsEquip.BRINERIA_WebLayoutDataTable>(Query(SELECT + LIVE));
        }

        public int FillByWebLayoutId(dsEquip.BRINERIA_WebLayoutDataTable table, int webLayoutId)
        {
            // No live filter: a deleted layout still loads by its id.
            return Fill(table, Query(SELECT + " WHERE WebLayoutId = @WebLayoutId", new SqlParameter("@WebLayoutId", webLayoutId)));
        }

        public dsEquip.BRINERIA_WebLayoutDataTable GetByExplorerViewId(int explorerViewId)
        {
            return Get<dsEquip.BRINERIA_WebLayoutDataTable>(Query(SELECT + LIVE + " AND ExplorerViewId = @ExplorerViewId",
                new SqlParameter("@ExplorerViewId", explorerViewId)));
        }

        /// <summary>
        /// Declared as DataTable but holds a BRINERIA_WebLayoutDataTable, so a cast back succeeds;
        /// a deleted layout's name is not matched.
        /// </summary>
        public DataTable GetByWebLayoutName(string webLayoutName)
        {
            return Get<dsEquip.BRINERIA_WebLayoutDataTable>(Query(SELECT + LIVE + " AND WebLayoutName = @WebLayoutName",
                new SqlParameter("@WebLayoutName", webLayoutName)));
        }

        public int Update(dsEquip.BRINERIA_WebLayoutDataTable table)
        {
            // Save layouts before their details: the key read back here cascades to detail rows in
            // the same dsEquip, and details saved first would be inserted with the negative key. A
            // deleted row is removed with DELETE, not flagged through IsDeleted.
            return Update(table,
                RowCommand("INSERT INTO BRINERIA_WebLayout (WebLayoutName, ExplorerViewId, IsDeleted) VALUES (@WebLayoutName, @ExplorerViewId, @IsDeleted); " +
                    "SELECT CAST(SCOPE_IDENTITY() AS int) AS WebLayoutId", "WebLayoutName", "ExplorerViewId", "IsDeleted"),
                RowCommand("UPDATE BRINERIA_WebLayout SET WebLayoutName = @WebLayoutName, ExplorerViewId = @ExplorerViewId, IsDeleted = @IsDeleted WHERE WebLayoutId = @WebLayoutId",
                    "WebLayoutName", "ExplorerViewId", "IsDeleted", "WebLayoutId"),
                RowCommand("DELETE FROM BRINERIA_WebLayout WHERE WebLayoutId = @WebLayoutId", "WebLayoutId"));
        }
    }

    public class BRINERIA_WebLayoutDetailsTableAdapter : TableAdapterBase
    {
        private const string SELECT = "SELECT WebLayoutDetailsId, ExplorerGridColumnId, WebLayoutId, FieldName, ColumnHeading, Ordinal FROM BRINERIA_WebLayoutDetails WHERE WebLayoutId = @WebLayoutId";

        /// <summary>
        /// Filling dsEquip's own details table keeps the rows under the layout relation;
        /// GetByWebLayoutId returns a separate table without it.
        /// </summary>
        public int FillByWebLayoutId(dsEquip.BRINERIA_WebLayoutDetailsDataTable table, int webLayoutId)
        {
            return Fill(table, Query(SELECT, new SqlParameter("@WebLayoutId", webLayoutId)));
        }

        public dsEquip.BRINERIA_WebLayoutDetailsDataTable GetByWebLayoutId(int webLayoutId)
        {
            return Get<dsEquip.BRINERIA_WebLayoutDetailsDataTable>(Query(SELECT, new SqlParameter("@WebLayoutId", webLayoutId)));
        }

        public int Update(dsEquip.BRINERIA_WebLayoutDetailsDataTable table)
        {
            // Run after the layout update so new rows carry real layout keys; the update rewrites
            // every column, keyed by WebLayoutDetailsId.
            return Update(table,
                RowCommand("INSERT INTO BRINERIA_WebLayoutDetails (ExplorerGridColumnId, WebLayoutId, FieldName, ColumnHeading, Ordinal) VALUES (@ExplorerGridColumnId, @WebLayoutId, @FieldName, @ColumnHeading, @Ordinal); " +
                    "SELECT CAST(SCOPE_IDENTITY() AS int) AS WebLayoutDetailsId", "ExplorerGridColumnId", "WebLayoutId", "FieldName", "ColumnHeading", "Ordinal"),
                RowCommand("UPDATE BRINERIA_WebLayoutDetails SET ExplorerGridColumnId = @ExplorerGridColumnId, WebLayoutId = @WebLayoutId, FieldName = @FieldName, ColumnHeading = @ColumnHeading, Ordinal = @Ordinal WHERE WebLayoutDetailsId = @WebLayoutDetailsId",
                    "ExplorerGridColumnId", "WebLayoutId", "FieldName", "ColumnHeading", "Ordinal", "WebLayoutDetailsId"),
                RowCommand("DELETE FROM BRINERIA_WebLayoutDetails WHERE WebLayoutDetailsId = @WebLayoutDetailsId", "WebLayoutDetailsId"));
        }
    }

    public class WebLayoutUserTableAdapter : TableAdapterBase
    {
        public dsEquip.WebLayoutUserDataTable Get()
        {
            // SELECT * makes the table's columns follow the database.
            return Get<dsEquip.WebLayoutUserDataTable>(Query("SELECT * FROM WebLayoutUser"));
        }
    }

    public class pBRINERIA_UserLayoutsTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Stores the user's asset and job details layouts.
        /// </summary>
        public int Get(string userId, int assetDetailsLayoutId, int jobDetailsLayoutId)
        {
            // Returns Execute's affected-row count.
            return Execute(Procedure("pBRINERIA_UserLayouts", new SqlParameter("@UserId", userId),
                new SqlParameter("@AssetDetailsLayoutId", assetDetailsLayoutId), new SqlParameter("@JobDetailsLayoutId", jobDetailsLayoutId)));
        }
    }

    public class pBRINERIA_UserAccessTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Stores which pages the user may see.
        /// </summary>
        public int Get(string userId, bool showAssets, bool showServiceHistory, bool showJobs)
        {
            // Named parameters: passing ShowServiceHistory before ShowJobs here need not follow
            // the procedure's own order.
            return Execute(Procedure("pBRINERIA_UserAccess", new SqlParameter("@UserId", userId), new SqlParameter("@ShowAssets", showAssets),
                new SqlParameter("@ShowServiceHistory", showServiceHistory), new SqlParameter("@ShowJobs", showJobs)));
        }
    }
}
