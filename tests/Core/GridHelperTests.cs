/*
 * Checks how GridHelper builds WebDataGrid columns from an ExplorerGrid. AddColumns builds display
 * columns: the key is hidden under the fixed key "id", an info column becomes an unbound link
 * field with a hidden bound twin keyed by its name plus "hidden", and datetime gets a dd/MM/yyyy
 * format. Calculated columns are bound by alias with filtering and sorting turned off.
 * AddColumnsForExport binds every column and adds no twin.
 */
using System.Linq;
using Infragistics.Web.UI.GridControls;
using Xunit;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Core
{
    public class GridHelperTests
    {
        [Fact]
        public void DisplayColumnsFollowTheColumnTypes()
        {
            // EquipmentCode is typed info here, so it is the column that gets the hidden twin.
            var explorerGrid = new ExplorerGrid("[EquipmentId,Id,id],[EquipmentCode,Code,info,90],[Bought,Bought,datetime]", ExplorerView.Asset);
            var grid = new WebDataGrid();

            GridHelper.AddColumns(grid, explorerGrid);

            // The key column is found by the fixed key "id"; the link column keeps its value in a hidden twin.
            Assert.Equal(new[] { "id", "EquipmentCodehidden", "EquipmentCode", "Bought" }, grid.Columns.Select(c => c.Key));
            Assert.True(grid.Columns["id"].Hidden);
            Assert.True(grid.Columns["EquipmentCodehidden"].Hidden);
            Assert.IsType<UnboundField>(grid.Columns["EquipmentCode"]);
            Assert.Equal("{0:dd/MM/yyyy}", ((BoundDataField)grid.Columns["Bought"]).DataFormatString);
        }

        [Fact]
        public void CalculatedColumnsCannotBeFilteredOrSorted()
        {
            var explorerGrid = new ExplorerGrid("[EquipmentId,Id,id],[EquipmentCode,Code,string]", ExplorerView.Asset);
            // The expression is already in its "List." form with an alias, as ExplorerGrid
            // produces for a stored calculated column.
            explorerGrid.AddGridColumn(new GridColumn("List.Cost * 2 AS DoubleCost", "Double cost", ColumnDataType.calculated, 0, 20, "DoubleCost"));
            var grid = new WebDataGrid();

            GridHelper.AddColumns(grid, explorerGrid);

            // Bound by its alias; the grid gets filtering and sorting behaviours that leave it out.
            Assert.Equal("DoubleCost", ((BoundDataField)grid.Columns["DoubleCost"]).DataFieldName);
            Assert.False(grid.Behaviors.Filtering.ColumnSettings["DoubleCost"].Enabled);
            Assert.False(grid.Behaviors.Sorting.ColumnSettings["DoubleCost"].Sortable);
            // Only calculated columns get column settings; an ordinary column has none, so its
            // lookup gives null.
            Assert.Null(grid.Behaviors.Sorting.ColumnSettings["EquipmentCode"]);
        }

        [Fact]
        public void ExportColumnsAreAllBound()
        {
            var explorerGrid = new ExplorerGrid("[EquipmentId,Id,id],[EquipmentCode,Code,info,90],[Bought,Bought,datetime]", ExplorerView.Asset);
            var grid = new WebDataGrid();

            GridHelper.AddColumnsForExport(grid, explorerGrid);

            // For export the info column gets no twin and is a plain visible bound field, while
            // the key is still hidden.
            Assert.Equal(new[] { "id", "EquipmentCode", "Bought" }, grid.Columns.Select(c => c.Key));
            Assert.True(grid.Columns["id"].Hidden);
            Assert.All(grid.Columns.Cast<GridField>(), c => Assert.IsType<BoundDataField>(c));
            Assert.False(grid.Columns["EquipmentCode"].Hidden);
        }
    }
}
