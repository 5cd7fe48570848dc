/*
 * Checks the drop-down list builders against seeded lookup data. Each call returns items with an
 * Id and a DisplayName. The tests check which rows appear and which field fills the display name.
 */
using Xunit;
using zalveRen.Business.Service;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Services
{
    [Collection("Database")]
    public class LookupListTests
    {
        [Fact]
        public void GetStaticDataList_ListsActiveItemsByName()
        {
            // TRNCTY000009 is expected to be left out of this list.
            var list = DropDownDataListService.GetStaticDataList(null, IP2StaticData.CompetenceType, null, false);
            Assert.Contains(list, i => i.Id == "TRNCTY000002" && i.DisplayName == "Super User");
            Assert.DoesNotContain(list, i => i.Id == "TRNCTY000009");
        }

        [Fact]
        public void GetSparePartLookupDataList_ShowsCodeOrBin()
        {
            // The first argument picks the shown field. PartCode gives the part code, and Bin
            // gives a display with a " : " separator, filtered to part SPA001.
            var codes = DropDownDataListService.GetSparePartLookupDataList("PartCode", null, ExplorerLookup.SparePart);
            Assert.Contains(codes, i => i.Id == "SPA001" && i.DisplayName == "SP1001");

            var bins = DropDownDataListService.GetSparePartLookupDataList("Bin", null, ExplorerLookup.SparePartLocationLookup, "SparePart", "SPA001");
            Assert.NotEmpty(bins);
            Assert.All(bins, i => Assert.Contains(" : ", i.DisplayName));
        }

        [Fact]
        public void GetJobLookupDataList_ShowsAssetCodeOrSerialNumber()
        {
            // The same asset, searched by 10001, shows either its code or its serial number,
            // depending on the field asked for.
            Assert.Contains(DropDownDataListService.GetJobLookupDataList("EquipmentCode", null, ExplorerLookup.Asset, "10001"),
                i => i.Id == "EQP001" && i.DisplayName == "10001");
            Assert.Contains(DropDownDataListService.GetJobLookupDataList("SerialNo", null, ExplorerLookup.Asset, "10001"),
                i => i.Id == "EQP001" && i.DisplayName == "SNMX01037");
        }

        [Fact]
        public void GetActiveCustomControlDataList_LeavesOutInactiveRows()
        {
            // The table, id column and display column are passed by name, and the test expects
            // SVCPER000002 to be left out.
            var list = DropDownDataListService.GetActiveCustomControlDataList("Personnel", "PersonnelId", "PersonnelShortName");
            Assert.Contains(list, i => i.Id == "SVCPER000001" && i.DisplayName == "Ada Lovelace");
            Assert.DoesNotContain(list, i => i.Id == "SVCPER000002");
        }
    }
}
