/*
 * Runs the grid data services against the shared test database, whose seeded rows supply the
 * expected values. Each service is configured through properties such as SortExpression or
 * BaseFilter before its read call. The Database collection keeps these tests from running in
 * parallel with other tests in that collection.
 */
using System.Data;
using System.Linq;
using Xunit;
using zalveRen.Business.Service;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class DataServiceTests
    {
        [Fact]
        public void GetSublistData_ReadsRowsOfTheParentRecord()
        {
            // Only the two columns named in the grid string are described. The sublist holds the
            // Personnel rows whose LocationId matches the given id, ordered by LastName.
            var service = new SublistDataService(new ExplorerGrid("[PersonnelId,Id,id],[LastName,Last name,string]", ExplorerView.None));
            service.SortExpression = "LastName";
            DataTable rows = service.GetSublistData("Personnel", "LocationId", "SVCLOC000002");
            Assert.Equal(new[] { "Idle", "Manager" }, rows.Rows.Cast<DataRow>().Select(r => r["LastName"].ToString()));
        }

        [Fact]
        public void GetDetailView_GivesHeaderAndValueOfEachGridColumn()
        {
            var grid = new ExplorerGrid("[PersonnelId,Id,id],[LastName,Last name,string]", ExplorerView.None);
            var rows = new DetailService("Personnel").GetDetailView("SVCPER000001", "PersonnelId", grid, null);
            // Index 1 is the second bracketed group, LastName, so its header is the caption taken
            // from the string.
            Assert.Equal("Last name", rows[1].Header);
            Assert.Equal("Lovelace", rows[1].Cell);
        }

        [Fact]
        public void GetAllSummaryData_AppliesBaseFilterAndSort()
        {
            var service = new SummaryService("Personnel") { BaseFilter = "LocationId = 'SVCLOC000002'", SortExpression = "LastName DESC" };
            DataTable rows = service.GetAllSummaryData();
            Assert.Equal(new[] { "Manager", "Idle" }, rows.Rows.Cast<DataRow>().Select(r => r["LastName"].ToString()));
        }

        [Fact]
        public void GetAllSummaryDataExplicit_TakesTypedParameters()
        {
            // The @Payroll placeholder in BaseFilter is filled by the typed parameter added on the
            // next line.
            var service = new SummaryService("Personnel") { BaseFilter = "Payroll = @Payroll" };
            service.AddParameter("@Payroll", "E9001", SqlDbType.VarChar);
            DataTable rows = service.GetAllSummaryDataExplicit();
            Assert.Equal("SVCPER000001", rows.Rows.Cast<DataRow>().Single()["PersonnelId"].ToString());
        }

        [Fact]
        public void GetID_JoinsTheIdsOfTheFilteredRows()
        {
            var service = new SummaryService("Personnel") { BaseFilter = "LocationId = 'SVCLOC000002'", SortExpression = "PersonnelId" };
            // The ids come joined with commas, in the order set by SortExpression.
            Assert.Equal("SVCPER000002,SVCPER000003", service.GetID("PersonnelId"));
        }
    }
}
