using zalveRen.Core.Domain.Filtering;
using zalveRen.Core.Domain.Job;
using zalveRen.Core.Domain.Models;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Core.Domain.Setting;
using zalveRen.Core.Domain.User;
using zalveRen.Core.Domain.Tasks;
using System;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using zalveRen.Core.Domain.Document;
using zalveRen.Core.Domain.Userlk;
using zalveRen.Core.Training;
using zalveRen.Core.Domain.Training;
using zalveRen.Core.Filter;
using zalveRen.Core.Grid;
using zalveRen.Core.Job;
using zalveRen.Core.Common;

namespace zalveRen.Data {
    /// <summary>
    /// Extension that repoints a DbContext at another catalog or server.
    /// </summary>
    public static class DbConnection {
        public static void SetDatabase(this DbContext source, string initialCatalog, string dataSource, string userId = "", string password = "", bool integratedSecurity = true) {
            try {
                // The builder starts from the context's current connection, so any setting not
                // supplied here keeps its current value.
                var sqlConnectionStrBuilder = new SqlConnectionStringBuilder(source.Database.Connection.ConnectionString);
                // Empty or null arguments leave the corresponding setting untouched.
                if(!string.IsNullOrEmpty(initialCatalog))
                    sqlConnectionStrBuilder.InitialCatalog = initialCatalog;

                if(!string.IsNullOrEmpty(dataSource))
                    sqlConnectionStrBuilder.DataSource = dataSource;

                if(!string.IsNullOrEmpty(userId))
                    sqlConnectionStrBuilder.UserID = userId;

                if(!string.IsNullOrEmpty(password))
                    sqlConnectionStrBuilder.Password = password;

                // Always applied, and true by default, so passing a user and password also needs
                // integratedSecurity set to false for them to be used.
                sqlConnectionStrBuilder.IntegratedSecurity = integratedSecurity;

                // Any exception while building or assigning the string is passed on; the previous
                // connection string then stays in place.
                source.Database.Connection.ConnectionString = sqlConnectionStrBuilder.ConnectionString;
            } catch(Exception) {
                throw;
            }
        }
    }
}
