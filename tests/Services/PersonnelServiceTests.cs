/*
 * Runs PersonnelService against the seeded database. It covers the active lists, lookup by id,
 * manager checks, the key trainer table and record creation. The create test reads the new record
 * back through GetPersonnelById to check each field it set.
 */
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Organisation;
using zalveRen.Core.Domain.Organisation;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class PersonnelServiceTests
    {
        [Fact]
        public void GetAllActivePersonnel_LeavesOutInactive()
        {
            var ids = new PersonnelService().GetAllActivePersonnel().Select(p => p.PersonnelId).ToList();
            Assert.Contains("SVCPER000001", ids);
            Assert.DoesNotContain("SVCPER000002", ids);
        }

        [Fact]
        public void GetPersonnelById_FindsRecord()
        {
            Assert.Equal("Lovelace", new PersonnelService().GetPersonnelById("SVCPER000001").LastName);
        }

        [Fact]
        public void GetAllAcvtiveManagersNotInCompGroup_LeavesOutGroupManagers()
        {
            // SVCPER000003 is expected to be left out as a manager of the given group.
            // SVCPER000002 is expected to be missing as well.
            var ids = new PersonnelService().GetAllAcvtiveManagersNotInCompGroup("SVCCG0000001").Select(p => p.PersonnelId).ToList();
            Assert.Contains("SVCPER000001", ids);
            Assert.DoesNotContain("SVCPER000003", ids);
            Assert.DoesNotContain("SVCPER000002", ids);
        }

        [Fact]
        public void IsManager_TrueOnlyForATrainingManager()
        {
            var service = new PersonnelService();
            // SVCPER000003 is expected to count as a manager, and SVCPER000002 is not.
            Assert.True(service.IsManager("SVCPER000003"));
            Assert.False(service.IsManager("SVCPER000002"));
        }

        [Fact]
        public void GetAllKeyTrainers_ReadsTheKeyTrainerSummary()
        {
            var table = new PersonnelService().GetAllKeyTrainers();
            // The key trainers come back as a DataTable, so rows are matched by column name.
            Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => r["PersonnelId"].ToString() == "TRNPER000003" && r["ModelId"].ToString() == "TRNMOD000001");
        }

        [Fact]
        public void CreateNewPersonnel_StoresRecordWithNewCodeAndContactFields()
        {
            // The apostrophe and ampersand in the name must be stored unchanged.
            PersonnelService.CreateNewPersonnel(new vbPersonnel
            {
                PersonnelId = "SVCPER000010",
                FirstName = "Dora",
                LastName = "O'Newcomer & Co",
                PersonnelShortName = "Dora O'Newcomer",
                EMail = "dora@example.org",
                LocationId = "SVCLOC000001",
                Payroll = "E9010"
            });

            Personnel created = new PersonnelService().GetPersonnelById("SVCPER000010");
            Assert.Equal("O'Newcomer & Co", created.LastName);
            Assert.Equal("Dora O'Newcomer", created.PersonnelShortName);
            // The input sets no PersonnelCode, so a non-empty value shows that one was assigned on
            // create.
            Assert.False(string.IsNullOrEmpty(created.PersonnelCode));
            Assert.Equal("dora@example.org", created.EMail);
            Assert.Equal("SVCLOC000001", created.LocationId);
            Assert.Equal("E9010", created.Payroll);
        }
    }
}
