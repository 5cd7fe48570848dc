/*
 * Script-callable method that returns every column of the rows in an allowed table or view whose
 * given column equals a key, as a list of name-to-value maps.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using zalveRen.Data;
using zalveRen.Core.Document;
using zalveRen.Core.Domain.Document;
using zalveRen.Core.Ixveren;
using zalveRen.Core;

namespace zalveRen.SelmeZa.Web_Methods
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class SelmeZasBSTableWebService : System.Web.Services.WebService
    {
        [WebMethod]
        public object GetRawTableData(string DBOject, string ForeignColumn, string FK)
        {
            // Only the tables and views named in the RawTableDataObjects setting may be read.
            if (!CommonHelper.GetConfigSetting("RawTableDataObjects", "").Split(new char[] { ',', ';' }).Select(o => o.Trim()).Contains(DBOject, StringComparer.OrdinalIgnoreCase))
            {
                // Names are matched trimmed and case-insensitively against the comma- or
                // semicolon-separated setting, and a miss ends in HTTP 403.
                throw new HttpException(403, "The table " + DBOject + " cannot be read here.");
            }

            using (EquipContext dc = new EquipContext())
            {
                string sql = "SELECT * FROM " + QuoteIdentifier(DBOject) + " WHERE " + QuoteIdentifier(ForeignColumn) + " = @FK";

                // A null key is sent as DBNull, and null cells come back as null in each row's
                // map.
                return DataHelper.GetDataTable(sql, new List<SqlParameter> { new SqlParameter("@FK", (object)FK ?? DBNull.Value) }).Rows.Cast<System.Data.DataRow>().Select(r => r.Table.Columns.Cast<System.Data.DataColumn>().ToDictionary(c => c.ColumnName, c => r.IsNull(c) ? null : r[c])).ToList();
            }
        }

        /// <summary>
        /// Brackets each dotted part after trimming its outer brackets and doubling any inner ],
        /// e.g. dbo.vbJob becomes [dbo].[vbJob].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.Join(".", (name ?? "").Split('.').Select(p => "[" + p.Trim().Trim('[', ']').Replace("]", "]]") + "]"));
        }
    }
}
