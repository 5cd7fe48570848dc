using System.Linq;
using Xunit;
using zalveRen.Core.Data;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Core
{
    public class ExplorerGridTests
    {
        [Fact]
        public void ColumnListGetsTheViewKeyFirst()
        {
            // The appSettings form of a default column list (DefaultAssetSummaryColumns).
            var grid = new ExplorerGrid("[EquipmentCode,Code,string,80],[Description,Description,text],[Cost,Cost,money]", ExplorerView.Asset);

            Assert.Equal("EquipmentId,EquipmentCode,Description,Cost", grid.FieldNameList);
            Assert.Equal(ColumnDataType.id, grid.IdColumn.ColumnDataType);
            GridColumn code = grid.GridColumns[1];
            Assert.Equal(80, code.ColumnWidth);
            Assert.Equal(ColumnDataType.number, grid.GridColumns[3].ColumnDataType);
            Assert.Equal(150, grid.GridColumns[3].ColumnWidth);
        }

        [Fact]
        public void MissingNameColumnIsAddedWithSpacedHeader()
        {
            var grid = new ExplorerGrid("[EquipmentId,Id,id],[Description,Description]", ExplorerView.Asset);

            Assert.Equal("EquipmentId,EquipmentCode,Description", grid.FieldNameList);
            Assert.Equal("Equipment Code", grid.GridColumns[1].HeaderText);
            Assert.Equal(ColumnDataType.info, grid.GridColumns[1].ColumnDataType);
        }

        [Fact]
        public void StoredUserColumnsJoinTheViewMapping()
        {
            // What the session build gets from the typed adapters for a user's asset grid.
            var mapping = new dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable();
            mapping.Rows.Add(1, "vbAsset", "EquipmentId", "Id", "nvarchar", true);
            mapping.Rows.Add(2, "vbAsset", "EquipmentCode", "Code", "nvarchar", false);
            mapping.Rows.Add(3, "vbAsset", "Cost", "Cost", "money", false);
            var stored = new dsEquip.ExplorerGridColumnDataTable();
            stored.Rows.Add("3", "Price", 0, 0, null, null, null);
            stored.Rows.Add("2", "Asset code", 120, 1, null, null, null);
            stored.Rows.Add("C1", null, 90, 2, "vbAsset.Cost * 2", "DoubleCost", "Double cost");

            var grid = new ExplorerGrid(stored, mapping, ExplorerView.Asset);

            Assert.Equal("EquipmentId,EquipmentCode,Cost,List.Cost * 2 AS DoubleCost", grid.FieldNameList);
            Assert.Equal(new[] { "Id", "Asset code", "Price", "Double cost" }, grid.GridColumns.Select(c => c.HeaderText));
            Assert.Equal(ColumnDataType.number, grid.GridColumns[2].ColumnDataType);
            Assert.Equal(150, grid.GridColumns[2].ColumnWidth);
            Assert.Equal("DoubleCost", grid.GridColumns[3].CalculatedFieldName);
        }
    }
}
