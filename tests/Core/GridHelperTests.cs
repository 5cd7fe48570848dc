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
    }
}
