using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.GridControls;
using Xunit;

namespace zalveRen.Tests.InfragisticsWebUI
{
    /// <summary>005's paging, sorting-setting and filter-rule code as the application reaches it through the grid.</summary>
    public class PagingAndFilterTests
    {
        [Fact]
        public void RuleNodesWriteBracketedSqlConditions()
        {
            Assert.Equal("[Cost]>5", new RuleNumberNode(NumericFilterRules.GreaterThan, 5).GetFilterRuleString("Cost"));
            Assert.Equal("[Cost]<=2.5", new RuleNumberNode(NumericFilterRules.LessThanOrEqualTo, 2.5).GetFilterRuleString("Cost"));
            Assert.Equal("", new RuleNumberNode(NumericFilterRules.Equals, double.NaN).GetFilterRuleString("Cost"));
            RuleNumberNode isNull = new RuleNumberNode();
            isNull.Rule = NumericFilterRules.IsNull;
            Assert.Equal("[Cost] IS NULL", isNull.GetFilterRuleString("Cost"));

            RuleDateNode before = new RuleDateNode(DateTimeFilterRules.Before, new DateTime(2020, 3, 1));
            Assert.StartsWith("[Due]<'", before.GetFilterRuleString("Due"));
            Assert.Equal("", new RuleDateNode(DateTimeFilterRules.After, DateTime.MinValue).GetFilterRuleString("Due"));
            Assert.Equal("[Due] IS NOT NULL", new RuleDateNode(DateTimeFilterRules.IsNotNull, DateTime.Today).GetFilterRuleString("Due"));

            RuleBoolNode isFalse = new RuleBoolNode();
            isFalse.Rule = BooleanFilterRules.False;
            Assert.Equal("[Active]=false", isFalse.GetFilterRuleString("Active"));
        }

        [Fact]
        public void PagingAsksForOnePageAndCountsPagesFromTheCustomTotal()
        {
            GridPage page = new GridPage();
            page.Paging.PageSize = 8;
            page.Paging.PageIndex = 2;
            page.Total = 17;

            page.Run();

            Assert.Equal(16, page.Arguments.StartRowIndex);
            Assert.Equal(8, page.Arguments.MaximumRows);
            Assert.Equal(3, page.Paging.PageCount);
            Assert.Equal(1, page.Paging.CurrentPageSize);
            Assert.Single(page.Grid.Rows);
        }

        [Fact]
        public void AnEmptyPagePastTheEndMovesBackToTheLastPage()
        {
            GridPage page = new GridPage();
            page.Paging.PageSize = 8;
            page.Paging.PageIndex = 5;
            page.Total = 17;

            page.Run();

            Assert.Equal(2, page.Paging.PageIndex);
            Assert.Equal(2, page.Binds);
            Assert.Equal(16, page.Arguments.StartRowIndex);
        }

        [Fact]
        public void SortingSkipsColumnsTheSettingsMarkNotSortable()
        {
            GridPage page = new GridPage();
            page.Total = 3;
            SortingColumnSetting notSortable = new SortingColumnSetting();
            notSortable.ColumnKey = "Name";
            notSortable.Sortable = false;
            page.Sorting.ColumnSettings.Add(notSortable);
            page.Filtering.ColumnFilters.Add(new ColumnFilter("Cost", new RuleNumberNode(NumericFilterRules.GreaterThan, 5)));

            page.Grid.ProcessGridAction("Sort", "Name", null);
            page.Grid.ProcessGridAction("Sort", "Cost", null);
            page.Grid.ProcessGridAction("Sort", "Cost", null);
            string html = page.Run();

            Assert.Equal("[Cost] DESC", page.Arguments.SortExpression);
            Assert.Equal("[Cost]>5", page.FilterExpression);
            Assert.Contains("Sort:Cost", html);
            Assert.DoesNotContain("Sort:Name", html);
        }

        /// <summary>A page holding one grid (Paging, Sorting, Filtering) whose CustomDataBinding supplies one page of a table of Total rows.</summary>
        private sealed class GridPage : Page
        {
            public readonly WebDataGrid Grid = new WebDataGrid();
            public readonly Paging Paging = new Paging();
            public readonly Sorting Sorting = new Sorting();
            public readonly Filtering Filtering = new Filtering();
            public int Total;
            public int Binds;
            public DataSourceSelectArguments Arguments;
            public string FilterExpression;

            public GridPage()
            {
                Grid.ID = "grid";
                Grid.AutoGenerateColumns = false;
                foreach (string key in new[] { "Name", "Cost" })
                {
                    BoundDataField field = new BoundDataField();
                    field.Key = key;
                    field.DataFieldName = key;
                    field.Header.Text = key;
                    Grid.Columns.Add(field);
                }
                Grid.Behaviors.Add(Paging);
                Grid.Behaviors.Add(Sorting);
                Grid.Behaviors.Add(Filtering);
                Grid.CustomDataBinding += Bind;
                Controls.Add(Grid);
            }

            private void Bind(object sender, DataBindingEventArgs e)
            {
                Binds++;
                Arguments = e.SelectArguments;
                FilterExpression = e.FilterExpression;
                DataTable table = new DataTable();
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("Cost", typeof(double));
                int end = e.SelectArguments.MaximumRows > 0 ? Math.Min(Total, e.SelectArguments.StartRowIndex + e.SelectArguments.MaximumRows) : Total;
                for (int i = e.SelectArguments.StartRowIndex; i < end; i++)
                {
                    table.Rows.Add("Item " + i, i);
                }
                e.Cancel = true;
                e.DataSource = table;
                e.SelectArguments.TotalRowCount = Total;
            }

            public string Run()
            {
                StringWriter output = new StringWriter();
                HttpContext context = new HttpContext(new HttpRequest("grid.aspx", "http://localhost/grid.aspx", ""), new HttpResponse(output));
                ProcessRequest(context);
                return output.ToString();
            }
        }
    }
}
