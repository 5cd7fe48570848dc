/*
 * Reads and writes per-microsite settings: the read methods share one context held for the
 * instance's lifetime, while the static update runs a stored procedure on a context of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Entity;

using zalveRen.Data;
using zalveRen.Core.Domain.Setting;

namespace zalveRen.Business.Service.Setting
{
    public class MicrositeSettingsService
    {
        private EquipContext equipContext;

        /// <summary>
        /// Member values are the MicrositeId numbers stored with each setting; GetSettingByName
        /// casts them to int to filter rows.
        /// </summary>
        public enum Microsite
        {
            SelmeZas = 0,
            JobLogging = 1,
            Training = 2
        }

        public MicrositeSettingsService()
        {
            equipContext = new EquipContext();
        }

        public IEnumerable<MicrositeSetting> GetAllSettings()
        {
            return equipContext.MicroSiteSettings.AsNoTracking().ToList();
        }

        /// <summary>
        /// id is compared with MicrositeId, so this returns the first setting of that microsite;
        /// unlike the other reads, the entity stays tracked.
        /// </summary>
        public MicrositeSetting GetSettingById(int id)
        {
            return equipContext.MicroSiteSettings.FirstOrDefault(s => s.MicrositeId == id);
        }

        public MicrositeSetting GetSettingByName(string name, Microsite microsite)
        {
            return equipContext.MicroSiteSettings.AsNoTracking().FirstOrDefault(t => t.SettingName == name && t.MicrositeId == (int)microsite);
        }

        /// <summary>
        /// Parameters are passed positionally, so their order must match the procedure's signature;
        /// a null name or value is sent as DBNull.
        /// </summary>
        public static void UpdateSetting(Microsite microsite, string settingName, string settingValue)
        {
            var parameters = new List<SqlParameter>();
            string sql = "dbo.qBRINERIAUpdateMicrositeSetting ";

            parameters.Add(new SqlParameter("@MicrositeId", microsite));
            sql += "@MicrositeId, ";

            parameters.Add(new SqlParameter("@SettingName", (object)settingName ?? DBNull.Value));
            sql += "@SettingName, ";

            parameters.Add(new SqlParameter("@SettingValue", (object)settingValue ?? DBNull.Value));
            sql += "@SettingValue ";

            Database db = new EquipContext().Database;
            db.ExecuteSqlCommand(sql, parameters.ToArray());
        }
    }
}
