/*
 * Builds training-needs summary data for reports, either through SummaryService or directly
 * through EquipContext entity sets and stored procedures. The SummaryService methods construct it
 * with a source name, optionally set BaseFilter plus parameters whose names appear in that filter,
 * and then fetch the data. The EquipContext methods create a fresh context per call, so no state
 * is shared between calls. The manager variant first reads the competence groups the person
 * manages and turns them into an IN list of numbered parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using zalveRen.Core.Data;
using zalveRen.Core.Domain;
using zalveRen.Core.Training;
using zalveRen.Data;
using System.Data.SqlClient;
using zalveRen.Core;

namespace zalveRen.Business.Service.Training
{
    public class TrainingTNAReportService
    {


        public System.Data.DataTable GetAllTNAStats()
        {
            // Unlike the methods below, no filter or parameters are set and GetAllSummaryData is
            // called rather than the Explicit variant.
            SummaryService summaryService = new SummaryService("BRINERIA_CompGroupSummaryForSimple");            
            return summaryService.GetAllSummaryData();
        }

        public System.Data.DataTable GetAllTNAStatsForManager(string personnelId)
        {
            EquipContext _context = new EquipContext();

            // Each row links this person to one competence group they manage, and those group IDs
            // become the filter values below.
            List<BRINERIACompetenceGroupManagers> CGList = _context.BRINERIACompetenceGroupManagers.Where(m => m.PersonnelId == personnelId).ToList();


            List<Parameter> parameters = new List<Parameter>();

            SummaryService summaryService = new SummaryService("BRINERIA_CompGroupSummaryForSimple");
            // cnt gives every group a distinct parameter name: for two groups the filter grows to
            // "  @CompetenceGroupId0,  @CompetenceGroupId1,".
            int cnt = 0;
            summaryService.BaseFilter = "";
            foreach (BRINERIACompetenceGroupManagers cg in CGList)
            {            
                summaryService.BaseFilter += "  "+ "@CompetenceGroupId" + cnt.ToString() +",";
                // Values travel as VarChar parameters whose names match the placeholders, not as
                // text inside the filter.
                parameters.Add(new Parameter("@CompetenceGroupId" + cnt.ToString(), cg.CompetenceGroupId + "  ", SqlDbType.VarChar));
                cnt++;
            }
            // With no managed groups BaseFilter stays empty, so no IN clause is added and the
            // parameter list passed on is empty.
            if (!string.IsNullOrEmpty(summaryService.BaseFilter))
            {
                // Trimming the last comma and wrapping gives, for two groups, " CompetenceGroupId
                // IN (  @CompetenceGroupId0,  @CompetenceGroupId1) ".
                summaryService.BaseFilter = summaryService.BaseFilter.TrimEnd(',');
                summaryService.BaseFilter = " CompetenceGroupId IN ("+summaryService.BaseFilter+") ";
            }
            summaryService.SetParameters(parameters);
            return summaryService.GetAllSummaryDataExplicit();
        }



        public List<BRINERIA_UserSummaryForSimple> GetAllTNAStaffStats()
        {
            EquipContext _context = new EquipContext();
            // AsNoTracking loads the rows without change tracking, since they are only read here.
            return _context.BRINERIA_UserSummaryForSimple.AsNoTracking().ToList();

        }

        public System.Data.DataTable GetAllTNAStaffStatsById(string CompetenceGroupId)
        {
            SummaryService summaryService = new SummaryService("BRINERIA_UserSummaryForSimple");
            // The group ID is bound to the @CompetenceGroupId placeholder as an NVarChar parameter
            // rather than placed in the SQL text.
            summaryService.BaseFilter = " CompetenceGroupId = @CompetenceGroupId";
            summaryService.AddParameter("@CompetenceGroupId", CompetenceGroupId, SqlDbType.NVarChar);
            return summaryService.GetAllSummaryDataExplicit();
            

        }

        public BRINERIA_UserSummaryForSimple GetTNAStaffStatsById(string PersonnelId, string CompetenceGroupId)
        {
            EquipContext _context = new EquipContext();
            // Returns null when no row matches both the person and the group.
            return _context.BRINERIA_UserSummaryForSimple.Where(g => g.CompetenceGroupId == CompetenceGroupId && g.PersonnelId == PersonnelId).FirstOrDefault();

        }

        public BRINERIA_GetStaffTNAStatsForGroup GetStaffTNAStatsForGroup(string personnelId, string competenceGroupId)
        {
            EquipContext _context = new EquipContext();

            List<object> param = new List<object>();            
            // Null arguments are turned into DBNull.Value because ADO.NET does not send a null
            // parameter Value as SQL NULL.
            param.Add(new SqlParameter("@PersonnelId", personnelId == null ? (object)DBNull.Value : personnelId));
            param.Add(new SqlParameter("@CompetenceGroupId", competenceGroupId == null ? (object)DBNull.Value : competenceGroupId));
            
        
            // The stored procedure receives the two parameters in order; only the first result row
            // is returned, or null if there are none.
            return _context.Database.SqlQuery<BRINERIA_GetStaffTNAStatsForGroup>("BRINERIA_GetStaffTNAStatsForGroup @PersonnelId, @CompetenceGroupId", param.ToArray()).FirstOrDefault();
        }

        public BRINERIA_GetStaffTNAStats GetStaffTNAStats(string personnelId)
        {
            EquipContext _context = new EquipContext();


            List<object> param = new List<object>();
            param.Add(new SqlParameter("@PersonnelId", personnelId == null ? (object)DBNull.Value : personnelId));
            

            // Same pattern with the person only; FirstOrDefault returns null when the procedure
            // yields no rows.
            return _context.Database.SqlQuery<BRINERIA_GetStaffTNAStats>("BRINERIA_GetStaffTNAStats @PersonnelId", param.ToArray()).FirstOrDefault();
        }    
        
    }


}
