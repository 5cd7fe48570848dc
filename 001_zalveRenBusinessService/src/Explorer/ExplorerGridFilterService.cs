/*
 * Static helpers that read saved explorer grid filters, each opening its own EquipContext per
 * call. One runs the qGetFilterListForView procedure for a view, user and sharing type. Another
 * selects a view's filters whose owner is a fixed user id or whose first linked group is a fixed
 * group id. The last fetches a single filter by id.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using zalveRen.Core.Data;
using zalveRen.Core.Domain.Userlk;
using zalveRen.Core.Filter;
using zalveRen.Core.Ixveren;
using zalveRen.Data;
using zalveRen.Business.Service.User;

namespace zalveRen.Business.Service.Explorer
{
    public static class ExplorerGridFilterService
    {
        public static List<qGetFilterListForViewItem> GetShareFiltersForUserById(ExplorerView ViewId, string UserId, FilterShareType Sharing)
        {
            #region SQL Commands
            // The values are bound to the @ names in this exec text, and the procedure receives
            // them in the order written here.
            string strSQL = "exec qGetFilterListForView @ViewId, @UserId, @Sharing";
            #endregion

            #region Parameters
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ViewId", ViewId));
            parameters.Add(new SqlParameter("@UserId", UserId));
            parameters.Add(new SqlParameter("@Sharing", Sharing));
            #endregion

            EquipContext db = new EquipContext();
            
            // ToArray turns the list into the params object array that SqlQuery takes.
            return db.Database.SqlQuery<qGetFilterListForViewItem>(strSQL, parameters.ToArray()).ToList(); 
        }

        public static List<ExplorerFilter> GetAllSharedFilters(ExplorerView view)
        {
            var db = new EquipContext();
            var userService = new UserService();
            // The group test reads only the first UserGroupLink row returned for the filter's
            // owner, so a user in several groups matches only when that row carries the listed
            // group id.
            return db.ExplorerFilter.Where(f => f.ViewId == (int)view &&
                    (
                      db.UserGroupLink.Where(u => u.UserId == f.UserId).FirstOrDefault().GroupId == "WWWGRP00002453000000" || 
                      f.UserId == "WWWUSR00002442000001"
                    )
                 ).ToList();
        }

        public static ExplorerFilter GetFilterById(string ExplorerFilterId)
        {
            var db = new EquipContext();
            // Returns null when no filter has this id.
            return db.ExplorerFilter.Where(f => f.ExplorerFilterId == ExplorerFilterId).FirstOrDefault();
        }
    }
}
