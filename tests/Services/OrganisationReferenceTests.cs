/*
 * Runs the organisation, location, risk level and equipment services against the seeded database,
 * checking which rows are listed and how ids are mapped.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Data;
using zalveRen.Business.Service.Organisation;
using zalveRen.Data;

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
        public void GetOrganisationIdFromServiceId_GivesTheBranchOrganisationOrNull()
        {
            var service = new OrganisationService();
            Assert.Equal("ORG001", service.GetOrganisationIdFromServiceId("BRA001"));
            // A branch id with no matching row gives null.
            Assert.Null(service.GetOrganisationIdFromServiceId("NOSUCHBRANCH"));
        }

        [Fact]
        public void ALocationKeepsItsThirteenDigitGlobalLocationNumber()
        {
            using (var context = new EquipContext())
            {
                // The GLN is written directly through EquipContext and read back through
                // LocationService, checking that all 13 digits survive both paths.
                context.Location.Single(l => l.LocationId == "LOC003").GS1_GLN = "5012345678900";
                context.SaveChanges();
            }

            Assert.Equal("5012345678900", new LocationService().GetSingleLocation("LOC003").GS1_GLN);
        }

        [Fact]
        public void GetAllActiveRiskLevels_ListsRiskLevelClasses()
        {
            Assert.Contains(new RiskLevelService().GetAllActiveRiskLevels(), r => r.RiskLevelClassId == "SVCRLC000001");
        }

        [Fact]
        public void GetEquipmentData_ListsEquipment()
        {
            // The equipment row is matched on both its id and its code.
            Assert.Contains(new EquipmentDataService().GetEquipmentData(), e => e.EquipmentID == "EQP001" && e.EquipmentCode == "10001");
        }
    }
}
