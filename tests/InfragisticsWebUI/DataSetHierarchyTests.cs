/*
 * Builds small DataSets in memory and checks how DataSetHierarchicalEnumerable and DataSetNode
 * turn their tables and relations into a tree. Roots are the rows of tables that are not the child
 * of any relation, or the rows of one named table; a self-referencing table starts from rows with
 * no parent. Children follow the relations through the child table's default view settings. Each
 * node carries a path of table name and key values, which a new DataSetNode resolves back to its
 * row, and it exposes the row's columns as properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI;
using Infragistics.Web.UI.Framework.Data;
using Xunit;

namespace zalveRen.Tests.InfragisticsWebUI
{
    /// <summary>The hierarchy 005's DataSetHierarchicalEnumerable and DataSetNode build over a DataSet with relations.</summary>
    public class DataSetHierarchyTests
    {
        [Fact]
        public void TablesNoRelationMakesAChildAreRootsAndRelationsGiveTheirChildren()
        {
            DataSet data = Orders();
            // The filter and sort go on the Lines entry of the data set's default view manager,
            // which is where the child views read them from.
            DataViewSetting lineView = data.DefaultViewManager.DataViewSettings["Lines"];
            lineView.RowFilter = "LineNo > 1";
            lineView.Sort = "LineNo DESC";

            DataSetHierarchicalEnumerable roots = new DataSetHierarchicalEnumerable(data, null);

            // Lines is the child in OrderLines, so only Orders supplies roots; each path is the
            // table name followed by the key value.
            Assert.Equal(new[] { "Orders/1", "Orders/2" }, roots.Select(n => n.Path));
            Assert.Equal("Orders", roots[0].Type);
            Assert.Same(roots[0], roots.GetHierarchyData(roots[0]));
            Assert.True(roots[0].HasChildren);
            // Order 2 has no lines, so it reports no children and yields an empty list.
            Assert.False(roots[1].HasChildren);
            Assert.Empty(roots[1].GetChildren().Cast<DataSetNode>());

            // The child view takes the filter and sort the data set's default view manager holds for the child table.
            List<DataSetNode> lines = roots[0].GetChildren().Cast<DataSetNode>().ToList();
            Assert.Equal(new[] { "Lines/1/3", "Lines/1/2" }, lines.Select(n => n.Path));
            Assert.Equal("Lines", lines[0].Type);
            Assert.Same(roots[0], lines[0].GetParent());
            Assert.Null(roots[0].GetParent());

            // Column captions become the display names; values are read from the node's row.
            PropertyDescriptor name = ((ICustomTypeDescriptor)roots[0]).GetProperties()["Name"];
            Assert.Equal("Order name", name.DisplayName);
            Assert.Equal("First", name.GetValue(roots[0]));
        }

        [Fact]
        public void ANamedRootTableIsTheOnlyRoot()
        {
            DataSet data = Orders();

            // Naming a table makes its rows the roots even though Lines is a child table, so all
            // three lines appear. An unknown name throws a plain Exception, and Assert.Throws
            // matches that exact type.
            Assert.Equal(3, new DataSetHierarchicalEnumerable(data, "Lines").Count);
            Assert.All(new DataSetHierarchicalEnumerable(data, "Lines"), n => Assert.Equal("Lines", n.Type));
            Assert.Throws<Exception>(() => new DataSetHierarchicalEnumerable(data, "Nope"));
        }

        [Fact]
        public void ASelfReferencingTableStartsFromRowsWithoutAParent()
        {
            DataSet data = new DataSet();
            DataTable folders = data.Tables.Add("Folders");
            folders.Columns.Add("Id", typeof(int));
            folders.Columns.Add("ParentId", typeof(int));
            folders.PrimaryKey = new[] { folders.Columns["Id"] };
            folders.Rows.Add(1, null);
            folders.Rows.Add(2, 1);
            folders.Rows.Add(3, 2);
            folders.Rows.Add(4, null);
            data.Relations.Add("Tree", folders.Columns["Id"], folders.Columns["ParentId"]);

            DataSetHierarchicalEnumerable roots = new DataSetHierarchicalEnumerable(data, null);

            // The Tree relation runs from Id to ParentId, so rows 1 and 4, whose parents are null,
            // are the roots, and rows 2 and 3 hang below 1 in a chain.
            Assert.Equal(new[] { "Folders/1", "Folders/4" }, roots.Select(n => n.Path));
            DataSetNode second = roots[0].GetChildren().Cast<DataSetNode>().Single();
            Assert.Equal("Folders/2", second.Path);
            Assert.Equal("Folders/3", second.GetChildren().Cast<DataSetNode>().Single().Path);
            // Building the tree leaves the table's own default view unfiltered, so it still shows
            // all four rows.
            Assert.Equal(4, folders.DefaultView.Count);
        }

        [Fact]
        public void APathFindsItsRowAgain()
        {
            DataSet data = Orders();
            DataTable codes = data.Tables.Add("Codes");
            codes.Columns.Add("Code", typeof(string));
            codes.PrimaryKey = new[] { codes.Columns["Code"] };
            codes.Rows.Add("0");
            codes.Rows.Add("A/7");
            // AcceptChanges runs first so that the Delete leaves a Deleted row in the table;
            // deleting a row that is still Added would remove it outright.
            data.AcceptChanges();
            codes.Rows.Find("0").Delete();

            // The deleted row is skipped, so index 0 is "A/7". The slash inside that key is
            // written as ~!~ so it is not read as a path separator.
            DataSetNode code = new DataSetHierarchicalEnumerable(data, "Codes")[0];
            Assert.Equal("Codes/A~!~7", code.Path);
            // The row before it is deleted, yet the path still resolves to its own row.
            Assert.Equal("A/7", ((DataRowView)new DataSetNode(data, code.Path, false).Item)["Code"]);
            Assert.Equal(3, ((DataRowView)new DataSetNode(data, "Lines/1/3", false).Item)["LineNo"]);

            // A path needs a known table and one value for each key column, so a missing key, an
            // unknown table or a short key throws Exception.
            Assert.Throws<Exception>(() => new DataSetNode(data, "Orders", false));
            Assert.Throws<Exception>(() => new DataSetNode(data, "Nope/1", false));
            Assert.Throws<Exception>(() => new DataSetNode(data, "Lines/1", false));
            // A key that matches no row throws RowNotInTableException, unless the last argument is
            // true. In that case the result is an empty node with no item, no children and no
            // path.
            Assert.Throws<RowNotInTableException>(() => new DataSetNode(data, "Orders/9", false));
            DataSetNode missing = new DataSetNode(data, "Orders/9", true);
            Assert.Null(missing.Item);
            Assert.Empty(missing.GetChildren().Cast<DataSetNode>());
            Assert.False(missing.HasChildren);
            Assert.Null(missing.Path);
        }

        [Fact]
        public void AValueSetThroughANodeReachesItsRow()
        {
            DataSet data = Orders();
            DataSetNode order = new DataSetNode(data, "Orders/1", false);
            PropertyDescriptor name = order.GetProperties()["Name"];

            // The descriptor writes through to the underlying row, which is found again here by
            // its primary key.
            name.SetValue(order, "Renamed");
            Assert.Equal("Renamed", data.Tables["Orders"].Rows.Find(1)["Name"]);
        }

        /// <summary>Orders 1 and 2; order 1 has lines 1-3, order 2 none.</summary>
        private static DataSet Orders()
        {
            DataSet data = new DataSet();
            DataTable orders = data.Tables.Add("Orders");
            orders.Columns.Add("Id", typeof(int));
            orders.Columns.Add("Name", typeof(string)).Caption = "Order name";
            orders.PrimaryKey = new[] { orders.Columns["Id"] };
            orders.Rows.Add(1, "First");
            orders.Rows.Add(2, "Second");
            DataTable lines = data.Tables.Add("Lines");
            lines.Columns.Add("OrderId", typeof(int));
            lines.Columns.Add("LineNo", typeof(int));
            lines.PrimaryKey = new[] { lines.Columns["OrderId"], lines.Columns["LineNo"] };
            lines.Rows.Add(1, 1);
            lines.Rows.Add(1, 2);
            lines.Rows.Add(1, 3);
            // This relation makes Lines the child of Orders, which keeps Lines out of the roots.
            data.Relations.Add("OrderLines", orders.Columns["Id"], lines.Columns["OrderId"]);
            return data;
        }
    }
}
