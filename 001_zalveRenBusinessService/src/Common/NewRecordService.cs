/*
 * Asks the stored procedure qNextCode for the next code of the given entity type and returns it as
 * a string.
 */
using zalveRen.Core.Ixveren;
using zalveRen.Data;
using System.Data;
using System.Data.SqlClient;

namespace zalveRen.Business.Service.Common
{
    public class NewRecordService
    {
        public static string GetNewRecordID(IP2EntityType entityType)
        {
            string sql = "exec qNextCode @EntityType, @Code output";
            SqlParameter p1 = new SqlParameter("@EntityType", (int)entityType);
            SqlParameter p2 = new SqlParameter("@Code", SqlDbType.VarChar, 50);
            // As an output parameter, p2 receives the procedure's code, so its Value is read only
            // after ExecuteSqlCommand has run.
            p2.Direction = ParameterDirection.Output;

            var dbContext = new EquipContext();
            dbContext.Database.ExecuteSqlCommand(sql,p1, p2);

            return p2.Value.ToString();
        }
    }
}
