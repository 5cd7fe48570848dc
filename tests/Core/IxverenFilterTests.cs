/*
 * Checks IxverenFilter, which splits stored filter text into FilterItems and builds SQL from them.
 * Bracketed text is parsed as query-builder items unless stored as Outlook, and unbracketed text
 * is taken as SQL. Each bracket yields a public field, a joining word, an SQL operator and a
 * value, followed by one empty trailing item. The database tests map public fields to view
 * columns, drop unknown ones, and run two entity types at once against the shared field table.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Core
{
    /// <summary>
    /// Stored explorer filters (ExplorerFilter.Filter, e.g. "[Model Like 'I%'] OR[Model Like 'B%']")
    /// split into items of public field, operator and value; the private field names come from the
    /// database (see StoredFilterSqlTests).
    /// </summary>
    public class IxverenFilterTests
    {
        private static FilterItem Item(string filterText)
        {
            // Parses as an asset filter and returns only the first item.
            return new IxverenFilter(filterText, DBXEntityType.Asset, FilterClass.AdvQueryBuilder).FilterItems[0];
        }

        [Theory]
        [InlineData("[Model Like 'I%']", FilterClass.SQL, FilterClass.AdvQueryBuilder)]
        [InlineData("ModelShortName LIKE 'I%'", FilterClass.AdvQueryBuilder, FilterClass.SQL)]
        [InlineData("[Model Like 'I%']", FilterClass.Outlook, FilterClass.Outlook)]
        public void BracketsDecideWhetherTheTextIsSql(string filterText, FilterClass stored, FilterClass used)
        {
            // Brackets turn text stored as SQL into AdvQueryBuilder, and plain text stored as
            // AdvQueryBuilder into SQL; Outlook is kept either way.
            Assert.Equal(used, new IxverenFilter(filterText, DBXEntityType.Asset, stored).FilterClass);
        }

        [Fact]
        public void EachBracketIsOneConditionWithItsJoiningWord()
        {
            var filter = new IxverenFilter("[Model Like 'I%'] OR[Serial No <> 'X']", DBXEntityType.Asset, FilterClass.AdvQueryBuilder);

            // Two brackets give three items, and the last one is empty in every part.
            Assert.Equal(new[] { "Model", "Serial No", "" }, filter.FilterItems.Select(i => i.GetPublicField()));
            // The joining word keeps its leading space from the text, and the first item has none.
            Assert.Equal(new[] { "", " OR", "" }, filter.FilterItems.Select(i => i.LogicalOperator));
            Assert.Equal(new[] { "LIKE", "<>", "" }, filter.FilterItems.Select(i => i.FilterOperatorSQLText));
            Assert.Equal(new[] { " 'I%'", " 'X'", "" }, filter.FilterItems.Select(i => i.Value));
        }

        // Longer operators must win over the shorter ones they contain (<> over < and >, Unlike over Like).
        [Theory]
        [InlineData("[Cost >= 5]", ">=", " 5")]
        [InlineData("[Cost <= 5]", "<=", " 5")]
        [InlineData("[Cost = 5]", "=", " 5")]
        [InlineData("[Cost < 5]", "<", " 5")]
        [InlineData("[Cost > 5]", ">", " 5")]
        [InlineData("[Model Unlike 'I%']", "NOT LIKE", " 'I%'")]
        [InlineData("[Serial No IsEmpty]", "IS NULL", "")]
        [InlineData("[Serial No IsNotEmpty]", "IS NOT NULL", "")]
        [InlineData("[Bought From 01/01/2024 to 31/12/2024]", "BETWEEN", " 01/01/2024 AND 31/12/2024")]
        [InlineData("[Model Like 'Back to front']", "LIKE", " 'Back to front'")]
        [InlineData("[Model Like 'unlike%']", "LIKE", " 'unlike%'")]
        [InlineData("[Model Like 'a=b%']", "LIKE", " 'a=b%'")]
        public void OperatorsBecomeTheirSql(string filterText, string sql, string value)
        {
            FilterItem item = Item(filterText);

            Assert.Equal(sql, item.FilterOperatorSQLText);
            Assert.Equal(value, item.Value);
        }

        [Fact]
        public void AnOperatorWordInsideAFieldNameIsNotTheOperator()
        {
            // "Likely" begins with "Like", yet the operator is only matched as a whole word, so
            // the field keeps its full name.
            FilterItem item = Item("[Likely Cause IsEmpty]");

            Assert.Equal("Likely Cause", item.GetPublicField());
            Assert.Equal("IS NULL", item.FilterOperatorSQLText);
        }

        [Fact]
        public void EscapedCharactersInValuesAreRestored()
        {
            FilterItem item = Item("[Model = 'O&apos;Neil &#91;UK&#93; &lt;2&gt; &eq;']");

            Assert.Equal("=", item.FilterOperatorSQLText);
            // "&apos;" comes back as a doubled quote, the SQL form, while the other entities
            // become "[", "]", "<", ">" and "=".
            Assert.Equal(" 'O''Neil [UK] <2> ='", item.Value);
        }
    }

    /// <summary>
    /// The shared "Database" collection keeps these tests from running alongside the other database
    /// tests.
    /// </summary>
    [Collection("Database")]
    public class StoredFilterSqlTests
    {
        [Fact]
        public void PublicFieldsBecomeTheViewColumnsAndUnknownOnesAreDropped()
        {
            // SysFields maps the asset entity's public names (Model) to view columns (ModelShortName).
            var filter = new IxverenFilter("[Model Like 'I%'] OR[Model Like 'B%'] AND[Colour = 'Red']", DBXEntityType.Asset, FilterClass.AdvQueryBuilder);

            // Colour has no view column, so its condition and its AND are dropped; the two OR
            // conditions are wrapped in parentheses, and the value's leading space gives the
            // double space after LIKE.
            Assert.Equal("( ModelShortName LIKE  'I%' OR ModelShortName LIKE  'B%') ", filter.GetFilterAsSQL());
        }

        [Fact]
        public async Task RequestsForTwoEntitiesAtOnceEachFindTheirFields()
        {
            // Both read the one shared field table, which is refilled for each entity in turn.
            var start = new Barrier(2);
            await Task.WhenAll(
                Task.Run(() => ReadPrivateField(start, DBXEntityType.Asset, "[Model Like 'I%']", "ModelShortName")),
                Task.Run(() => ReadPrivateField(start, DBXEntityType.Job, "[Job No = '1']", "JobCode")));
        }

        private static void ReadPrivateField(Barrier start, DBXEntityType entityType, string filterText, string expected)
        {
            start.SignalAndWait();
            // Fifty rounds each give the refills many chances to interleave, yet each read must
            // still return its own entity's view column.
            for (int i = 0; i < 50; i++)
                Assert.Equal(expected, new IxverenFilter(filterText, entityType, FilterClass.AdvQueryBuilder).FilterItems[0].PrivateField);
        }
    }
}
