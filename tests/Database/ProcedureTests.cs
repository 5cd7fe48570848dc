/*
 * Checks the stored procedures and schema objects behind the business services by calling the
 * services on the sample database and reading the rows back with plain SQL. Column is the shared
 * reader: it runs any statement and returns the first column of each row as a string, so it also
 * serves for setup and cleanup statements. Tests that write rows clean up in finally blocks and
 * then check that rows of other jobs survived. The session tests first set up a request for a
 * login through TestRequest.Begin.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using zalveRen.Business.Service;
using zalveRen.Business.Service.Common;
using zalveRen.Business.Service.Data;
using zalveRen.Business.Service.Document;
using zalveRen.Business.Service.Explorer;
using zalveRen.Business.Service.Filter;
using zalveRen.Business.Service.Job;
using zalveRen.Business.Service.User;
using zalveRen.Core.Domain.Job;
using zalveRen.Core.Domain.Tasks;
using zalveRen.Core.Ixveren;
using zalveRen.Tests.Support;

namespace zalveRen.Tests.Database
{
    /// <summary>
    /// The stored procedures and schema objects of Database/ through the first commit's callers, on the sample data.
    /// </summary>
    [Collection("Database")]
    public class ProcedureTests
    {
        /// <summary>
        /// Returns the first column of every row, with null for SQL NULL; a statement with no
        /// result set gives an empty list. A SqlParameter can belong to only one parameter
        /// collection, so callers pass fresh ones on every call.
        /// </summary>
        private static List<string> Column(string sql, params SqlParameter[] parameters)
        {
            var values = new List<string>();
            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        values.Add(reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0)));
            }
            return values;
        }

        [Fact]
        public void GetNewRecordID_GivesConsecutiveCodesWithThePrefix()
        {
            // Each call takes the next code, so the second code's number is the first one's plus
            // one.
            string first = NewRecordService.GetNewRecordID(IP2EntityType.Personnel);
            string second = NewRecordService.GetNewRecordID(IP2EntityType.Personnel);

            Assert.StartsWith("P", first);
            Assert.True(int.Parse(first.Substring(1)) > 1006);
            Assert.Equal("P" + (int.Parse(first.Substring(1)) + 1), second);
        }

        [Fact]
        public void GetLookupDataList_ListsALookupsRowsAndHonoursARestriction()
        {
            var all = DropDownDataListService.GetLookupDataList(null, ExplorerLookup.Location, "");
            // The extra pair names a restricting column and its value; under the site restriction
            // only one location is left.
            var north = DropDownDataListService.GetLookupDataList(null, ExplorerLookup.Location, "", "Site", "SIT002");

            Assert.Contains(all, i => i.Id == "LOC001" && i.DisplayName == "Ward 1");
            Assert.Contains(all, i => i.Id == "LOC005");
            var only = Assert.Single(north);
            Assert.Equal("LOC005", only.Id);
            Assert.Equal("Outpatients", only.DisplayName);
        }

        [Fact]
        public void GetGridColumnsByUserId_ModeOneGivesTheUsersOwnColumnsElseTheDefaults()
        {
            var service = new GridColumnService();
            // For the Job view in mode 1, USR001 gets its own column list, while USR005 gets the
            // view's defaults; both lists come back in the order asserted.
            var own = service.GetGridColumnsByUserId((int)ExplorerView.Job, 1, "USR001").Select(c => c.Id).ToList();
            var defaults = service.GetGridColumnsByUserId((int)ExplorerView.Job, 1, "USR005").Select(c => c.Id).ToList();

            Assert.Equal(new[] { "14", "15", "17", "18", "19", "20", "21", "22" }, own);
            Assert.Equal(new[] { "14", "15", "16", "17", "19", "22", "24" }, defaults);
        }

        [Fact]
        public void GetDocumentLinks_ListsAnAssetsOwnAndItsModelsDocuments()
        {
            // A single list holds the documents linked to the asset and those linked to its model,
            // in the order asserted.
            var docs = new DocumentService().GetDocumentLinks(SQLView.Asset, "EQP001", IP2EntityType.Asset);

            Assert.Equal(new[] { "DOC001", "DOC004" }, docs.Select(d => d.DocumentId));
            Assert.Equal("Manual", docs[0].DocumentTypeShortName);
            Assert.Equal("DLK004", docs[1].DocumentLinkId);
        }

        [Fact]
        public void AddJobTask_ThenDeleteAllJobTasks()
        {
            var job = new SqlParameter("@JobId", "JOB010");
            // JOB010 must start with no tasks, or the task numbering checked below would not begin
            // at 1.
            Assert.Empty(Column("SELECT JobTaskId FROM JobTask WHERE JobId = @JobId", job));
            try
            {
                // The second task leaves DoneById unset, and the ISNULL in the check below reads
                // that as an empty string.
                JobService.AddJobTask(new JobTask { JobId = "JOB010", JobTaskStatusId = "KST001", JobTaskTypeId = "KTY002", DoneById = "PER002", Hours = 1.5, JobTaskDescription = "Test task one" }, "USR001");
                JobService.AddJobTask(new JobTask { JobId = "JOB010", JobTaskDescription = "Test task two" }, "USR001");

                // Tasks are numbered 1 and 2 in the order they were added, and each records the
                // user passed to AddJobTask as its creator.
                Assert.Equal(new[] { "1|PER002|Test task one|USR001", "2||Test task two|USR001" },
                    Column("SELECT CAST(CAST(JobTaskNo AS int) AS nvarchar(10)) + '|' + ISNULL(DoneById, '') + '|' + JobTaskDescription + '|' + CreatedById FROM JobTask WHERE JobId = @JobId ORDER BY JobTaskNo",
                        new SqlParameter("@JobId", "JOB010")));
                Assert.Equal(2, new zalveRen.Data.EquipContext().JobTask.Count(t => t.JobId == "JOB010"));
            }
            finally
            {
                // This runs in finally, so the test's tasks are removed even when an assertion
                // fails.
                JobService.DeleteAllJobTasks("JOB010");
            }
            Assert.Empty(Column("SELECT JobTaskId FROM JobTask WHERE JobId = @JobId", new SqlParameter("@JobId", "JOB010")));
            // JOB004 keeps its two tasks, so the delete is limited to the job it is given.
            Assert.Equal(2, Column("SELECT JobTaskId FROM JobTask WHERE JobId = @JobId", new SqlParameter("@JobId", "JOB004")).Count);
        }

        [Fact]
        public void SessionJobTaskKeepsFractionalHoursAndRates()
        {
            // Starts a request for the demo login. The task is held in that request's session, and
            // GetJobTasks reads it back from there, which is why it is the only one.
            TestRequest.Begin("demo");
            new JobTasksService().AddJobTask(null, "JOB010", 1, "Half-hour check", "Eric Engineer", 0.5, null, null, null, null, 0.5M, 17.5, 0.25, 0, true, "PER002", "KST001", "KTY002");

            JobTask task = JobTasksService.GetJobTasks().Single();
            // Fractions must survive the round trip: hours, VAT rate and travel hours as double?,
            // mileage left empty, and the hourly rate as decimal.
            Assert.Equal(new double?[] { 0.5, 17.5, 0.25, null }, new[] { task.Hours, task.HourlyRateVAT, task.TravelHours, task.Mileage });
            Assert.Equal(0.5M, task.HourlyRate);
        }

        [Fact]
        public void AddJobSparePart_ThenDeleteAllJobSpareParts()
        {
            // ISNULL on both part columns turns each stored row, whether a stock part or a
            // non-stock part, into one comparable string; rows sort by quantity.
            const string rows = "SELECT ISNULL(SparePartId, '') + '|' + ISNULL(NonStockPart, '') + '|' + CAST(Quantity AS nvarchar(10)) FROM SparePartJob WHERE JobId = @JobId ORDER BY Quantity";
            Assert.Empty(Column(rows, new SqlParameter("@JobId", "JOB010")));
            try
            {
                // A stock part goes in by its SparePartId. The second part gives only a name and
                // is stored in NonStockPart instead.
                JobService.AddJobSparePart(new SparePartJobView { JobId = "JOB010", SparePartId = "SPA003", SparePartShortName = "Pump door latch", SparePartLocationId = "SPL003", Quantity = 1 }, "USR001");
                JobService.AddJobSparePart(new SparePartJobView { JobId = "JOB010", SparePartShortName = "Fuse 2A", Quantity = 2 }, "USR001");

                Assert.Equal(new[] { "SPA003||1", "|Fuse 2A|2" }, Column(rows, new SqlParameter("@JobId", "JOB010")));
            }
            finally
            {
                JobService.DeleteAllJobSpareParts("JOB010");
            }
            Assert.Empty(Column(rows, new SqlParameter("@JobId", "JOB010")));
            Assert.Equal(2, Column(rows, new SqlParameter("@JobId", "JOB002")).Count);
        }

        [Fact]
        public void GetDataTableField_DescribesAColumnOfTheTable()
        {
            // The service is bound to one table. An unknown column, or an unknown table, gives
            // null rather than an exception.
            var fields = new TableFieldService("Equipment");

            var serial = fields.GetDataTableField("SerialNo");
            Assert.NotNull(serial);
            Assert.Equal("nvarchar", serial.DataType);
            Assert.Equal(100, serial.MaxLength);
            Assert.Null(fields.GetDataTableField("NoSuchColumn"));
            Assert.Null(new TableFieldService("NoSuchTable").GetDataTableField("SerialNo"));
        }

        [Fact]
        public void GetAnnonymousLoginSql_SelectsTheAssetsAndJobsOfTheMarkedPlaces()
        {
            // Each call returns a bare condition, which the checks below append after WHERE.
            string assetSql = UserFilterService.GetAnnonymousLoginSql(ExplorerView.Asset);
            string jobSql = UserFilterService.GetAnnonymousLoginSql(ExplorerView.Job);

            // Ward 2 and Workshop, North Clinic, Radiology: every asset but those of Ward 1 and Intensive Care.
            Assert.Equal(new[] { "EQP002", "EQP004", "EQP005", "EQP006", "EQP008", "EQP010", "EQP011", "EQP012", "EQP014", "EQP016", "EQP017", "EQP018", "EQP020" },
                Column("SELECT EquipmentId FROM vbAsset WHERE " + assetSql + " ORDER BY EquipmentId"));
            var jobs = Column("SELECT JobId FROM vbJob WHERE " + jobSql + " ORDER BY JobId");
            Assert.NotEmpty(jobs);
            // The job condition must select exactly the jobs whose equipment passes the asset
            // condition.
            Assert.Equal(Column("SELECT JobId FROM vbJob WHERE EquipmentId IN (SELECT EquipmentId FROM vbAsset WHERE " + assetSql + ") ORDER BY JobId"), jobs);
        }

        [Fact]
        public void SessionOfAUser_TakesItsBaseFiltersFromTheGroupAndItsOwnColumns()
        {
            // The demo login maps to USR001, which has a base filter that hides inactive assets
            // and an empty job base filter.
            TestRequest.Begin("demo");
            var session = SelmeZaSessionService.GetCurrentSession();

            Assert.Equal("USR001", session.UserId);
            Assert.Equal("( ISNULL(Inactive, 0) = 0 )", session.AssetBaseFilter);
            Assert.Equal("", session.JobBaseFilter);
            // The job grid shows the user's own columns, which include Priority and Open but not
            // Job Type.
            var jobHeadings = session.JobExplorerGrid.GridColumns.Select(c => c.HeaderText).ToList();
            Assert.Contains("Priority", jobHeadings);
            Assert.Contains("Open", jobHeadings);
            Assert.DoesNotContain("Job Type", jobHeadings);
            Assert.Contains("Serial No", session.AssetExplorerGrid.GridColumns.Select(c => c.HeaderText));
        }

        [Fact]
        public void SessionOfARestrictedUser_JoinsItsRestrictionAndDefaultFilterAndTakesDefaultColumns()
        {
            // Gives USR005, the user the north login runs as, a default job filter; Column just
            // runs the insert and returns an empty list.
            Column("INSERT INTO ExplorerFilter (ExplorerFilterId, ExplorerFilterName, Shared, UserId, ViewId, Filter, FilterType, [Default]) VALUES (@Id, @Name, 0, @UserId, 111, @Filter, 4, 1)",
                new SqlParameter("@Id", "TSTFLT001"), new SqlParameter("@Name", "Default open jobs"),
                new SqlParameter("@UserId", "USR005"), new SqlParameter("@Filter", "[Status <> 'Completed']"));
            try
            {
                TestRequest.Begin("north");
                var session = SelmeZaSessionService.GetCurrentSession();

                // The site restriction alone makes up the asset filter. The job filter ANDs it
                // with the default filter, whose Status column is written as JobStatusShortName.
                Assert.Equal("( SiteId = 'SIT002' )", session.AssetBaseFilter);
                Assert.StartsWith("( SiteId = 'SIT002' ) AND ( ", session.JobBaseFilter);
                Assert.Contains("JobStatusShortName", session.JobBaseFilter);
                Assert.Contains("Job Type", session.JobExplorerGrid.GridColumns.Select(c => c.HeaderText));
            }
            finally
            {
                // Removes the inserted filter even if an assertion failed, so other session tests
                // still see the unchanged sample data.
                Column("DELETE FROM ExplorerFilter WHERE ExplorerFilterId = @Id", new SqlParameter("@Id", "TSTFLT001"));
            }
        }
    }
}
