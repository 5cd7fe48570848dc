/*
 * Reads the column names, type names and maximum lengths of one SQL Server table from the
 * sys.columns and sys.types catalog views, once, in the constructor, and keeps them in a list.
 * Both lookup methods search only that cached list, so schema changes made after construction are
 * not seen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using zalveRen.Core.Data;
using zalveRen.Data;

namespace zalveRen.Business.Service.Data
{
    public class TableFieldService
    {
        #region Member Variables
        List<zalveRen.Core.Data.DataTableField> dataTableFields;
        #endregion

        #region Constructors
        public TableFieldService(string tableName)
        {
            EquipContext db = new EquipContext();
            #region SQL COMMAND
            string SQL = " SELECT c.name 'FieldName', t.Name 'DataType', c.max_length 'MaxLength' ";
            SQL += " FROM sys.columns c ";
             SQL += " INNER JOIN sys.types t ON c.user_type_id = t.user_type_id ";
            // OBJECT_ID returns NULL for an unknown table name, so no columns match, the cached
            // list is empty and every later lookup misses.
            SQL += " WHERE c.object_id = OBJECT_ID(@tableName) ";
            #endregion
            #region SQL PARAMETERS
            SqlParameter tableNameParam = new SqlParameter("@tableName", tableName);
            
            #endregion
            dataTableFields = db.Database.SqlQuery<zalveRen.Core.Data.DataTableField>(SQL, tableNameParam).ToList<zalveRen.Core.Data.DataTableField>();
        }
        #endregion

        #region Methods

        public bool IsFieldInDataList(string fieldName)
        {
            var result = from d in dataTableFields
                         where d.FieldName == fieldName
                         select d;
            // Matching uses C# string equality, which is exact and case-sensitive; the result is
            // false when no cached field has this name.
            return result.ToList().Count > 0;
        }

        public DataTableField GetDataTableField(string fieldName)
        {
            var result = from d in dataTableFields
                         where d.FieldName == fieldName
                         select d;

            // Returns null when no field has this name; if a name appears twice, the first one in
            // query order is returned.
            return result.FirstOrDefault();
        }

        #endregion
    }
}
