using System.Linq;
using Xunit;
using zalveRen.Business.Service.Data;
using zalveRen.Business.Service.Organisation;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class OrganisationReferenceTests
    {
        [Fact]
        public void GetAllOrganisations_LeavesOutInactive()
        {
            var ids = new OrganisationService().GetAllOrganisations().Select(o => o.OrganisationID).ToList();
            Assert.Contains("SVCORG000001", ids);
            Assert.DoesNotContain("SVCORG000002", ids);
        }

        [Fact]
        public void GetActiveLocations_LeavesOutInactive()
        {
            var ids = new LocationService().GetActiveLocations().Select(l => l.LocationId).ToList();
            Assert.Contains("SVCLOC000001", ids);
            Assert.DoesNotContain("SVCLOC000002", ids);
        }

        [Fact]
        public void GetSingleLocation_FindsLocation()
        {
            Assert.Equal("Ward 7", new LocationService().GetSingleLocation("SVCLOC000001").LocationShortName);
        }

        [Fact]
        public void GetActiveSites_LeavesOutInactive()
        {
            var ids = new SiteService().GetActiveSites().Select(s => s.SiteID).ToList();
            Assert.Contains("SVCSIT000001", ids);
            Assert.DoesNotContain("SVCSIT000002", ids);
        }

        [Fact]
        public void GetAllActiveBranches_LeavesOutInactive()
        {
            var ids = new BranchService().GetAllActiveBranches().Select(b => b.BranchId).ToList();
            Assert.Contains("SVCBRA000001", ids);
            Assert.DoesNotContain("SVCBRA000002", ids);
        }

        [Fact]
        public void GetAllActiveRiskLevels_ListsRiskLevelClasses()
        {
            Assert.Contains(new RiskLevelService().GetAllActiveRiskLevels(), r => r.RiskLevelClassId == "SVCRLC000001");
        }

        [Fact]
        public void GetEquipmentData_ListsEquipment()
        {
            Assert.Contains(new EquipmentDataService().GetEquipmentData(), e => e.EquipmentID == "EQP001" && e.EquipmentCode == "10001");
        }
    }
}
