/*
 * Checks the figures TrainingTNAReportService produces for one person, one group, a manager's
 * groups and the whole system, using the same fixture data. Some methods return typed objects
 * whose figures are strings (Report1 to Report5) or numbers. Others return DataTables, which the
 * tests read by column name.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Training;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class TnaReportTests
    {
        [Fact]
        public void GetStaffTNAStats_CountsItemsOfPerson()
        {
            var stats = new TrainingTNAReportService().GetStaffTNAStats("TRNPER000002");
            Assert.Equal("Tom Trainee", stats.StaffName);
            // The five figures are compared together as one string array, so any change in order
            // or formatting shows up as a single failure.
            Assert.Equal(new[] { "2", "1", "0", "1", "50" }, new[] { stats.Report1, stats.Report2, stats.Report3, stats.Report4, stats.Report5 });
        }

        [Fact]
        public void GetStaffTNAStatsForGroup_CountsItemsOfGroup()
        {
            // Limiting the stats to group TRNCGR000002 gives a Report1 of "0" for this person,
            // compared with "2" over all of the person's items.
            var stats = new TrainingTNAReportService().GetStaffTNAStatsForGroup("TRNPER000002", "TRNCGR000002");
            Assert.Equal("Theatre Devices", stats.CompetenceGroupShortName);
            Assert.Equal("0", stats.Report1);
        }

        [Fact]
        public void GetAllTNAStats_GivesEveryGroup()
        {
            var groups = new TrainingTNAReportService().GetAllTNAStats().Rows.Cast<DataRow>().Select(r => (string)r["CompetenceGroupId"]);
            Assert.Contains("TRNCGR000001", groups);
            Assert.Contains("TRNCGR000002", groups);
        }

        [Fact]
        public void GetAllTNAStatsForManager_GivesManagedGroupsOnly()
        {
            // Single fails unless there is exactly one row, so a second managed group such as
            // TRNCGR000002 would break this test.
            DataRow row = new TrainingTNAReportService().GetAllTNAStatsForManager("TRNPER000001").Rows.Cast<DataRow>().Single();
            Assert.Equal("TRNCGR000001", row["CompetenceGroupId"]);
        }

        [Fact]
        public void GetAllTNAStaffStats_KeepsEachGroupOfAPerson()
        {
            // The person is in both groups, and the list keeps one entry for each person and group
            // pair instead of merging them.
            var tom = new TrainingTNAReportService().GetAllTNAStaffStats().Where(s => s.PersonnelId == "TRNPER000002");
            Assert.Equal(new[] { "TRNCGR000001", "TRNCGR000002" }, tom.Select(s => s.CompetenceGroupId).OrderBy(g => g));
        }

        [Fact]
        public void GetAllTNAStaffStatsById_GivesPeopleOfGroup()
        {
            DataRow tom = new TrainingTNAReportService().GetAllTNAStaffStatsById("TRNCGR000001").Rows.Cast<DataRow>()
                .Single(r => (string)r["PersonnelId"] == "TRNPER000002");
            Assert.Equal(2, Convert.ToInt32(tom["TrainingItems"]));
        }

        [Fact]
        public void GetTNAStaffStatsById_GivesOnePersonInOneGroup()
        {
            var stats = new TrainingTNAReportService().GetTNAStaffStatsById("TRNPER000002", "TRNCGR000001");
            Assert.Equal(2, stats.TrainingItems);
            Assert.Equal(1, stats.Competent);
            // One competent item out of two training items gives 1 / 2 × 100 = 50, returned as a
            // decimal.
            Assert.Equal(50m, stats.CompetentPercent);
        }
    }
}
