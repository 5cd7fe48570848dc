/*
 * Drives a WebDataGrid with Paging, Sorting and Filtering behaviours through a full page request
 * and checks what reaches its data-binding handler. Each test builds a GridPage, sets page size,
 * page index, row total or query string, may queue grid actions before the request or in
 * AfterBind, and then calls Run. Run processes the page, and the grid raises CustomDataBinding.
 * That handler records the select arguments and filter expression and returns only the requested
 * rows. AfterBind runs at PreRenderComplete, after the first bind, so actions queued there show
 * which of them cause a rebind.
 */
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
        public void PagingAsksForOnePageAndCountsPagesFromTheCustomTotal()
        {
            GridPage page = new GridPage();
            page.Paging.PageSize = 8;
            page.Paging.PageIndex = 2;
            page.Total = 17;

            page.Run();

            // Page index 2 at size 8 starts at row 2 × 8 = 16 and asks for 8 rows. With 17 rows,
            // only row 16 exists, so the page holds one row. The page count is 17 / 8 rounded up,
            // which is 3.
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

            // Index 5 asks for rows from 40, past the 17 rows, so the first bind returns nothing.
            // The grid then binds a second time on the last page, index 2.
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
            // The filter rule reaches the handler as the expression string checked below.
            page.Filtering.ColumnFilters.Add(new ColumnFilter("Cost", new RuleNumberNode(NumericFilterRules.GreaterThan, 5)));

            // The not-sortable setting makes the grid skip Name. The two Cost actions sort
            // ascending and then flip to descending, which gives the asserted DESC expression.
            page.Grid.ProcessGridAction("Sort", "Name", null);
            page.Grid.ProcessGridAction("Sort", "Cost", null);
            page.Grid.ProcessGridAction("Sort", "Cost", null);
            string html = page.Run();

            Assert.Equal("[Cost] DESC", page.Arguments.SortExpression);
            Assert.Equal("[Cost]>5", page.FilterExpression);
            Assert.Contains("Sort:Cost", html);
            Assert.DoesNotContain("Sort:Name", html);
        }

        [Theory]
        [InlineData(16, 2)]
        [InlineData(0, 1)]
        public void PageCountRoundsUpAndIsNeverBelowOne(int total, int pages)
        {
            GridPage page = new GridPage();
            page.Paging.PageSize = 8;
            // Zero is not taken as a size, and the assert below still reads 8.
            page.Paging.PageSize = 0;
            page.Total = total;

            page.Run();

            Assert.Equal(8, page.Paging.PageSize);
            // 16 rows at 8 per page is exactly 2 pages, and 0 rows still counts as 1 page. A
            // Paging on no grid reports 0.
            Assert.Equal(pages, page.Paging.PageCount);
            Assert.Equal(0, new Paging().PageCount);
        }

        [Fact]
        public void PageCommandsMoveThePageIndexWithinThePageCount()
        {
            GridPage page = new GridPage();
            page.Total = 17;
            string trail = "";
            page.AfterBind = () =>
            {
                // 17 rows at the default 8 per page give indexes 0 to 2. Last lands on index 2,
                // whose page holds 17 − 16 = 1 row. The string "1" is read as a page index. Each
                // real move adds exactly one bind.
                foreach (string command in new[] { "Prev", "Next", "Last", "Next", "5", "x", "1", "First" })
                {
                    page.Grid.ProcessGridAction("Page", command, null);
                    trail += page.Paging.PageIndex + "/" + page.Binds + "/" + page.Paging.CurrentPageSize + " ";
                }
            };

            page.Run();

            // index/binds/rows on the page: bounds and bad numbers change nothing and bind nothing.
            Assert.Equal("0/1/8 1/2/8 2/3/1 2/3/1 2/3/1 2/3/1 1/4/8 0/5/8 ", trail);
            // The last bind came from First, so the captured arguments start at row 0.
            Assert.Equal(0, page.Arguments.StartRowIndex);
        }

        [Fact]
        public void PageChangeActionMovesAndRaisesPageIndexChanged()
        {
            GridPage page = new GridPage();
            page.Total = 17;
            string changed = "";
            page.Paging.PageIndexChanged += (sender, e) => changed += page.Paging.PageIndex + " ";
            page.AfterBind = () =>
            {
                IGridBehavior paging = page.Paging;
                // The first PageChange to 2 moves and raises the event. Repeating 2 raises
                // nothing, and a null value moves back to index 0. The initial bind plus the two
                // real moves make 3 binds.
                paging.OnAction("PageChange", null, 2, null);
                paging.OnAction("PageChange", null, 2, null);
                paging.OnAction("PageChange", null, null, null);
            };

            page.Run();

            Assert.Equal("2 0 ", changed);
            Assert.Equal(3, page.Binds);
        }

        [Fact]
        public void PageInTheQueryStringOpensThatPageAndFilteringReturnsToTheFirst()
        {
            GridPage page = new GridPage();
            page.Total = 17;
            // The grid reads its starting page index from the grid_page query parameter before the
            // first bind.
            page.Query = "grid_page=1";
            int before = -1;
            page.AfterBind = () =>
            {
                before = page.Paging.PageIndex;
                page.Filtering.ApplyFilter();
            };

            page.Run();

            Assert.Equal(1, before);
            // The bind that was captured read from row 8, which is page 1. ApplyFilter then sets
            // the index to 0 without another bind being recorded in this request.
            Assert.Equal(8, page.Arguments.StartRowIndex);
            Assert.Equal(0, page.Paging.PageIndex);
        }

        /// <summary>A page holding one grid (Paging, Sorting, Filtering) whose CustomDataBinding supplies one page of a table of Total rows.</summary>
        private sealed class GridPage : Page
        {
            public readonly WebDataGrid Grid = new WebDataGrid();
            public readonly Paging Paging = new Paging();
            public readonly Sorting Sorting = new Sorting();
            public readonly Filtering Filtering = new Filtering();
            /// <summary>
            /// Total is the number of rows the fake table holds, and Binds counts CustomDataBinding
            /// calls. Arguments and FilterExpression are taken from the latest bind.
            /// </summary>
            public int Total;
            public int Binds;
            public DataSourceSelectArguments Arguments;
            public string FilterExpression;
            public string Query = "";
            /// <summary>
            /// Invoked after the base OnPreRenderComplete, once the grid has bound, so actions here
            /// can trigger rebinds.
            /// </summary>
            public Action AfterBind;

            public GridPage()
            {
                Grid.ID = "grid";
                // Only the two bound fields added below become columns, and their keys match the
                // table columns that Bind creates.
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
                // Bind supplies the data itself rather than a data source control.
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
                // A MaximumRows of 0 means the grid asked for every row. Otherwise the end stops
                // at Total: start 16 with 8 rows and a Total of 17 gives an end of 17.
                int end = e.SelectArguments.MaximumRows > 0 ? Math.Min(Total, e.SelectArguments.StartRowIndex + e.SelectArguments.MaximumRows) : Total;
                for (int i = e.SelectArguments.StartRowIndex; i < end; i++)
                {
                    table.Rows.Add("Item " + i, i);
                }
                // Cancel with DataSource set hands this table to the grid as the page's rows.
                // TotalRowCount lets the grid count pages from Total rather than from the table's
                // size.
                e.Cancel = true;
                e.DataSource = table;
                e.SelectArguments.TotalRowCount = Total;
            }

            protected override void OnPreRenderComplete(EventArgs e)
            {
                base.OnPreRenderComplete(e);
                if (AfterBind != null)
                {
                    AfterBind();
                }
            }

            public string Run()
            {
                StringWriter output = new StringWriter();
                // The query string goes into both the URL and the request query, so parameters
                // such as grid_page reach the grid. The response writes into output, which Run
                // returns as the rendered HTML.
                HttpContext context = new HttpContext(new HttpRequest("grid.aspx", "http://localhost/grid.aspx?" + Query, Query), new HttpResponse(output));
                ProcessRequest(context);
                return output.ToString();
            }
        }
    }
}
