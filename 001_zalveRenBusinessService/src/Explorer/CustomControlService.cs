using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using zalveRen.Core.Data;
using zalveRen.Core.Common;
using zalveRen.Core.Ixveren;
using zalveRen.Data;

namespace zalveRen.Business.Service.Explorer
{

    public class CustomControlService : EquipService
    {
        public List<CustomControl> GetCustomControls()
        {
            return db.CustomControl.Select(c => c).ToList();
        }

        public CustomControl GetCustomControlByMapping(string mappingName, ExplorerView explorerView)
        {
            return db.CustomControl.Where(c => c.MappingName == mappingName && c.ExplorerViewId == (int)explorerView).FirstOrDefault();
        }

        /// <summary>
        /// Returns the lookup id of the first custom control with this mapping name, null when
        /// that row has no lookup id, or -1 when none is found. A null name is sent as DBNull, and
        /// "= NULL" matches no row in that case.
        /// </summary>
        public int? GetCustomControlLookupID(string mappingName)
        {
            #region SQL Commands
            string sql = "SELECT TOP 1 ExplorerLookupId FROM BRINERIA_CUSTOMCONTROL WHERE ";
            #endregion

            #region Parameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            SqlParameter mappingNameParam = new SqlParameter("@mappingName", mappingName == null ? (object)DBNull.Value : mappingName);
            parameters.Add(mappingNameParam);
            #endregion

            #region SQL String Condition Addition
            DataTable lookupTable = DataHelper.GetDataTable(sql + "MappingName = @mappingName", parameters);
            #endregion

            return lookupTable != null && lookupTable.Rows.Count > 0 ? (lookupTable.Rows[0].IsNull(0) ? (int?)null : Convert.ToInt32(lookupTable.Rows[0].ItemArray[0])) : -1;
        }
    }
}
