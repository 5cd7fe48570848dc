/*
 * Checks how SummaryService turns a grid filter expression and its extra filters into one WHERE
 * clause and a parameter list, without a database. Each test hands a list to SetParameters and
 * then calls the private ConstructFilter through reflection, which fills that list as it builds
 * the clause. The grid's column list gives each filter column a type that decides how its quoted
 * value is converted. The last test calls AddParameter directly with an explicit SQL type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Xunit;
using zalveRen.Business.Service;
using zalveRen.Core.Data;
using zalveRen.Core.Grid;
using zalveRen.Core.Ixveren;

namespace zalveRen.Tests.Core
{
    /// <summary>
    /// The WHERE clause and parameter list that every summary query (paged list, count, export, ids)
    /// is built with, read without a database: the clause from the service's own builder and the
    /// parameters from the list handed to SetParameters.
    /// </summary>
    public class SummaryFilterTests
    {
        /// <summary>
        /// Each bracketed entry holds two names and a type, and the type drives conversion: money
        /// '12' is expected as the int 12, float '1.5' as 1.5 and datetime '2024-01-31' as a
        /// DateTime.
        /// </summary>
        private static readonly ExplorerGrid Grid = new ExplorerGrid(
            "[EquipmentId,Id,id],[EquipmentCode,Code,string],[Cost,Cost,money],[Hours,Hours,float],[Bought,Bought,datetime]", ExplorerView.Asset);

        private static string BuildFilter(SummaryService service)
        {
            // If the private method is renamed, GetMethod returns null and the test fails with a
            // NullReferenceException rather than an assertion.
            return (string)typeof(SummaryService).GetMethod("ConstructFilter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
        }

        [Fact]
        public void GridFilterLiteralsBecomeTypedParameters()
        {
            // The grid's filter expression: bracketed columns, quoted values.
            var service = new SummaryService("vbAsset", Grid, null, null,
                "[Bought] IS NOT NULL AND [EquipmentCode] LIKE 'A%' AND [Cost] > '12' AND [Hours] < '1.5' AND [Bought] >= '2024-01-31'");
            var parameters = new List<Parameter>();
            service.SetParameters(parameters);

            // The expected names start at @1 because the first condition, IS NOT NULL, has no
            // literal, so the number follows the condition's position rather than a count of
            // literals.
            Assert.Equal(" WHERE  (  Bought IS NOT NULL AND  EquipmentCode LIKE @1 AND  Cost > @2 AND  Hours < @3 AND  Bought >= @4 ) ", BuildFilter(service));
            Assert.Equal(new[] { "@1", "@2", "@3", "@4" }, parameters.Select(p => p.ParameterName));
            Assert.Equal(new object[] { "A%", 12, 1.5, new DateTime(2024, 1, 31) }, parameters.Select(p => p.ParameterValue));

            // A date column's value that is no date is still sent, as text, so the SQL names no
            // undeclared parameter.
            service = new SummaryService("vbAsset", Grid, null, null, "[Bought] = 'last spring'");
            // The same list, still holding the four earlier parameters, is passed again, and the
            // Single below shows it is emptied before the new parameter is added.
            service.SetParameters(parameters);
            Assert.Equal(" WHERE  (  Bought = @0 ) ", BuildFilter(service));
            Assert.Equal("last spring", parameters.Single().ParameterValue);
        }

        [Fact]
        public void FiltersJoinInOrderAndParametersAreRebuiltEachTime()
        {
            var dateRange = new List<Parameter> { new Parameter("@dateFrom0", new DateTime(2024, 1, 1)), new Parameter("@dateTo0", new DateTime(2024, 12, 31)) };
            var service = new SummaryService("vbAsset", Grid, null, "ISNULL(Inactive, 0) = 0", "[EquipmentCode] = 'X1'")
            {
                LookInLookForFilter = "SerialNo LIKE @LookForLookIn",
                LookForLookInValue = "%77%",
                DateRangeFilter = "Bought BETWEEN @dateFrom0 AND @dateTo0",
                DateRangePatameters = dateRange
            };
            // @FirstRow is absent from the expected names afterwards, so building the filter
            // replaces whatever the list held.
            var parameters = new List<Parameter> { new Parameter("@FirstRow", 1) };
            service.SetParameters(parameters);

            // The filter is built twice so the check shows that a second build adds no duplicate
            // parameters.
            BuildFilter(service);
            string filter = BuildFilter(service);

            // The parts join in a fixed order: base filter, grid filter, look-in filter, then date
            // range.
            Assert.Equal(" WHERE  ( ISNULL(Inactive, 0) = 0 )  AND  (  EquipmentCode = @0 )  AND SerialNo LIKE @LookForLookIn AND Bought BETWEEN @dateFrom0 AND @dateTo0", filter);
            Assert.Equal(new[] { "@0", "@LookForLookIn", "@dateFrom0", "@dateTo0" }, parameters.Select(p => p.ParameterName));
            Assert.Equal("X1", parameters[0].ParameterValue);
            Assert.Equal("%77%", parameters[1].ParameterValue);
        }

        [Fact]
        public void DateRangeWithoutItsParametersIsLeftOut()
        {
            var service = new SummaryService("vbAsset", Grid, null, null, null) { DateRangeFilter = "Bought BETWEEN @dateFrom0 AND @dateTo0" };

            // Without DateRangePatameters the date range is dropped, and with no other filter the
            // result is an empty string rather than a bare WHERE.
            Assert.Equal("", BuildFilter(service));
        }

        // SummaryGrid's typed parameters: the value is converted when it parses as the named type,
        // and otherwise passed on as text under that type.
        [Theory]
        [InlineData(SqlDbType.DateTime, "2024-01-31")]
        [InlineData(SqlDbType.Int, "12")]
        [InlineData(SqlDbType.Float, "1.5")]
        [InlineData(SqlDbType.Int, "12a")]
        [InlineData(SqlDbType.VarChar, "12")]
        public void ExplicitParametersTakeTheNamedType(SqlDbType type, string value)
        {
            var service = new SummaryService("vbAsset");
            var parameters = new List<Parameter>();
            service.SetParameters(parameters);

            service.AddParameter("@p", value, type);

            Parameter parameter = parameters.Single();
            Assert.Equal(type, parameter.SqlDbType);
            object expected = value;
            // Only values that parse as the named type are converted, so "12a" as Int and "12" as
            // VarChar are expected as strings.
            if (type == SqlDbType.DateTime) expected = new DateTime(2024, 1, 31);
            else if (type == SqlDbType.Int && value == "12") expected = 12;
            else if (type == SqlDbType.Float) expected = 1.5;
            Assert.Equal(expected, parameter.ParameterValue);
        }
    }
}
