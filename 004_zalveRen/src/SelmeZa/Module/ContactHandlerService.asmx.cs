/*
 * Script-callable web method that looks up the first Tel1 value for one contact in the table
 * matching a lookup kind, returning it as text or null when no row is found.
 */
using zalveRen.Core.Common;
using zalveRen.Core.Ixveren;
using zalveRen.Data;
using zalveRen.Data.SQLProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace zalveRen.SelmeZa.Module
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class ContactHandlerService : System.Web.Services.WebService
    {
        [WebMethod]
        public string UpdateContactTelephone(string contact, string LookupId)
        {
            ExplorerLookup lookupId = (ExplorerLookup)Convert.ToInt32(LookupId);
            // The lookup's enum name is both the table and the key prefix, so kind X reads table X
            // by column XId; Engineer instead reads vbEngineer by PersonnelId.
            var table = lookupId != ExplorerLookup.Engineer ? lookupId.ToString() : "vbEngineer";
            var tableid = lookupId != ExplorerLookup.Engineer ? lookupId.ToString() + "Id" : "PersonnelId";


            var sql = "SELECT TOP 1 Tel1 FROM " + table + " WHERE ";

            List<SqlParameter> prmList = new List<SqlParameter>();
            // The id goes in as a parameter named after the key column, with a null contact sent
            // as DBNull.
            var idPrm = new SqlParameter("@" + tableid, contact);
            if (contact == null)
            {
                idPrm.Value = DBNull.Value;
            }
            prmList.Add(idPrm);
            
            var dt = DataHelper.GetDataTable(sql + tableid + " = @" + tableid, prmList);

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt.Rows[0]["Tel1"].ToString();         
        }
    }
}
