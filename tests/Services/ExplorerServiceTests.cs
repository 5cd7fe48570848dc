/*
 * Runs the explorer filter and custom control services against the seeded database. The filter
 * tests separate a user's own filters from those shared by another user. The custom control tests
 * check the lookup id read for a mapping name.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Explorer;
using zalveRen.Core.Ixveren;
using zalveRen.Data;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class ExplorerServiceTests
    {
        [Fact]
        public void GetShareFiltersForUserById_ListsTheUsersFiltersForTheView()
        {
            var filters = ExplorerGridFilterService.GetShareFiltersForUserById(ExplorerView.Job, "SVCUSR000001", FilterShareType.Personnel);
            Assert.Contains(filters, f => f.ExplorerFilterId == "SVCFLT000001" && f.ViewId == (int)ExplorerView.Job);
        }

        [Fact]
        public void GetAllSharedFilters_ListsFiltersOfTheSharingUser()
        {
            // Filter 2 is shared and is listed, while filter 1 is expected to be left out.
            var ids = ExplorerGridFilterService.GetAllSharedFilters(ExplorerView.Job).Select(f => f.ExplorerFilterId).ToList();
            Assert.Contains("SVCFLT000002", ids);
            Assert.DoesNotContain("SVCFLT000001", ids);
        }

        [Fact]
        public void GetCustomControls_ListsControls()
        {
            Assert.Contains(new CustomControlService().GetCustomControls(), c => c.MappingName == "SvcTeamPicker");
        }

        [Fact]
        public void GetCustomControlLookupID_ReadsLookupOrMinusOne()
        {
            var service = new CustomControlService();
            Assert.Equal((int)ExplorerLookup.Team, service.GetCustomControlLookupID("SvcTeamPicker"));
            // An unknown mapping name gives -1.
            Assert.Equal(-1, service.GetCustomControlLookupID("NoSuchMapping"));

            // This inserted control has no lookup value, and it reads back as null rather than -1.
            DataHelper.UpdateTable("INSERT INTO BRINERIA_CustomControl (ExplorerViewId, MappingName) VALUES (98, @Name)",
                new List<SqlParameter> { new SqlParameter("@Name", "SvcNoLookup") });
            Assert.Null(service.GetCustomControlLookupID("SvcNoLookup"));
        }
    }
}
