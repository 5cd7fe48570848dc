/*
 * Checks how ExplorerGrid turns a column list into GridColumns and a comma-separated
 * FieldNameList. The list is either a bracketed text string or stored user columns joined to a
 * view field mapping table. The tests cover several behaviours: the view's key and name columns
 * are put in front when missing, type names map to ColumnDataType with fallbacks, widths default
 * when absent, calculated expressions are rewritten, and SetFirstVisibleToHyperLink retypes a
 * column.
 */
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

            // The Asset view's key EquipmentId is put first although the string never names it, so
            // every listed column moves up one index: Code is at 1 and Cost at 3.
            Assert.Equal("EquipmentId,EquipmentCode,Description,Cost", grid.FieldNameList);
            Assert.Equal(ColumnDataType.id, grid.IdColumn.ColumnDataType);
            GridColumn code = grid.GridColumns[1];
            // The fourth part of a bracket is the width, here 80.
            Assert.Equal(80, code.ColumnWidth);
            // "money" is stored as number, and with no fourth part the width falls back to 150.
            Assert.Equal(ColumnDataType.number, grid.GridColumns[3].ColumnDataType);
            Assert.Equal(150, grid.GridColumns[3].ColumnWidth);
        }

        [Fact]
        public void MissingNameColumnIsAddedWithSpacedHeader()
        {
            var grid = new ExplorerGrid("[EquipmentId,Id,id],[Description,Description]", ExplorerView.Asset);

            // Only the key was listed, so the view's EquipmentCode column is inserted right after
            // it and before Description.
            Assert.Equal("EquipmentId,EquipmentCode,Description", grid.FieldNameList);
            // The header is built from the field name by spacing at the capital: "EquipmentCode"
            // gives "Equipment Code", typed info.
            Assert.Equal("Equipment Code", grid.GridColumns[1].HeaderText);
            Assert.Equal(ColumnDataType.info, grid.GridColumns[1].ColumnDataType);
        }

        [Fact]
        public void StoredUserColumnsJoinTheViewMapping()
        {
            // What the session build gets from the typed adapters for a user's asset grid.
            var mapping = new dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable();
            // The row flagged true is EquipmentId, the key that ends up first without any stored
            // row.
            mapping.Rows.Add(1, "vbAsset", "EquipmentId", "Id", "nvarchar", true);
            mapping.Rows.Add(2, "vbAsset", "EquipmentCode", "Code", "nvarchar", false);
            mapping.Rows.Add(3, "vbAsset", "Cost", "Cost", "money", false);
            var stored = new dsEquip.ExplorerGridColumnDataTable();
            // Stored rows point at mapping rows by their first value as text ("3" is Cost, "2" is
            // EquipmentCode), while "C1" with an expression and alias is a calculated column.
            stored.Rows.Add("3", "Price", 0, 0, null, null, null);
            stored.Rows.Add("2", "Asset code", 120, 1, null, null, null);
            stored.Rows.Add("C1", null, 90, 2, "vbAsset.Cost * 2", "DoubleCost", "Double cost");

            var grid = new ExplorerGrid(stored, mapping, ExplorerView.Asset);

            // The view name in the expression becomes "List." and the alias is appended with " AS
            // ".
            Assert.Equal("EquipmentId,EquipmentCode,Cost,List.Cost * 2 AS DoubleCost", grid.FieldNameList);
            // Stored headers replace the mapping headers ("Price" over "Cost"), and the key keeps
            // its mapping header "Id" because no stored row names it.
            Assert.Equal(new[] { "Id", "Asset code", "Price", "Double cost" }, grid.GridColumns.Select(c => c.HeaderText));
            Assert.Equal(ColumnDataType.number, grid.GridColumns[2].ColumnDataType);
            // A stored width of 0 falls back to 150 for the money column.
            Assert.Equal(150, grid.GridColumns[2].ColumnWidth);
            Assert.Equal("DoubleCost", grid.GridColumns[3].CalculatedFieldName);

            // Without mapping rows there is no view name to replace.
            var calculated = new dsEquip.ExplorerGridColumnDataTable();
            calculated.Rows.Add("C1", null, 90, 2, "vbAsset.Cost * 2", "DoubleCost", "Double cost");
            grid = new ExplorerGrid(calculated, new dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable(), ExplorerView.Asset);
            // With an empty mapping there is no view name to match, so "vbAsset." stays as
            // written.
            Assert.Contains("vbAsset.Cost * 2 AS DoubleCost", grid.FieldNameList);
        }

        [Theory]
        [InlineData("bit", ColumnDataType.boolean)]
        [InlineData("DateTime", ColumnDataType.datetime)]
        [InlineData("smalldatetime", ColumnDataType.datetime)]
        [InlineData("ntext", ColumnDataType.text)]
        [InlineData("uniqueidentifier", ColumnDataType.@string)]
        public void TypeNamesGiveTheColumnType(string typeName, ColumnDataType expected)
        {
            // Enum names in any case, then SQL type names; anything else shows as a string.
            var grid = new ExplorerGrid("[Field,Header," + typeName + ",wide]", ExplorerView.None);

            // "wide" is not a number, so each case also checks the 150 default width.
            Assert.Equal(expected, grid.GridColumns.Single().ColumnDataType);
            Assert.Equal(150, grid.GridColumns.Single().ColumnWidth);
        }

        [Fact]
        public void EmptyEntryEndsTheList()
        {
            // Parsing stops at "[]", so Cost is never read, and view None adds no key column.
            var grid = new ExplorerGrid("[SerialNo,Serial],[],[Cost,Cost,money]", ExplorerView.None);

            Assert.Equal("SerialNo", grid.FieldNameList);
        }

        [Fact]
        public void CompetenceMatrixKeepsTheGivenColumnsOnly()
        {
            // This view gets no key or name column added, so the list is exactly what was given.
            var grid = new ExplorerGrid("[CompetenceGroupShortName,Group,string],[ModelShortName,Model,info]", ExplorerView.CompetenceMatrixItem);

            Assert.Equal("CompetenceGroupShortName,ModelShortName", grid.FieldNameList);
            Assert.Null(grid.IdColumn);
        }

        [Fact]
        public void StoredKeyColumnIsNotAddedAgain()
        {
            var mapping = new dsEquip.qBRINERIA_GetViewFieldExplorerMappingDataTable();
            mapping.Rows.Add(1, "vbAsset", "EquipmentId", "Id", "nvarchar", true);
            mapping.Rows.Add(2, "vbAsset", "EquipmentCode", "Code", "nvarchar", false);
            var stored = new dsEquip.ExplorerGridColumnDataTable();
            stored.Rows.Add("2", "Code", 0, 0, null, null, null);
            stored.Rows.Add("1", "Id", 0, 1, null, null, null);

            var grid = new ExplorerGrid(stored, mapping, ExplorerView.Asset);

            // The key arrives as stored row "1", so it is not prepended a second time and the
            // columns keep the stored sequence.
            Assert.Equal("EquipmentCode,EquipmentId", grid.FieldNameList);
        }

        [Fact]
        public void FirstVisibleColumnBecomesTheLink()
        {
            var grid = new ExplorerGrid("[EquipmentId,Id,id],[Site,Site,hidden],[Cost,Cost,money],[Model,Model,string]", ExplorerView.None);

            grid.SetFirstVisibleToHyperLink();

            // The key and the hidden column are skipped, the first visible column Cost becomes
            // info (the link type), and later columns keep their types.
            Assert.Equal(new[] { ColumnDataType.id, ColumnDataType.hidden, ColumnDataType.info, ColumnDataType.@string }, grid.GridColumns.Select(c => c.ColumnDataType).ToArray());
        }
    }
}
