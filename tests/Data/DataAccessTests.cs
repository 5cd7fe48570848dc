/*
 * Runs DataHelper's query, procedure and update calls and EquipContext.SetDatabase against a live
 * SQL Server database named by the EquipConnectionString setting. DataTestScript is a class
 * fixture: it creates a three-row table and two procedures once before the first test and drops
 * them after the last, so every test reads the same seed of Alpha and Beta active and Gamma
 * inactive with no Added value. The Database collection stops these tests from running in parallel
 * with other classes in that collection that use the same database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using zalveRen.Core.Data;
using zalveRen.Data;

namespace zalveRen.Tests.Data
{
    /// <summary>
    /// Creates the small table and procedures the DataHelper tests run on, and drops them after the class.
    /// </summary>
    public class DataTestScript : IDisposable
    {
        private static readonly string[] Script =
        {
            @"CREATE TABLE DataTestItem (
    ItemId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ItemName nvarchar(50) NOT NULL,
    Price decimal(10,2) NULL,
    Active bit NOT NULL,
    Added datetime NULL
)",
            @"CREATE PROCEDURE DataTestFind @Active bit, @Found int OUTPUT AS
BEGIN
    SET NOCOUNT ON
    SELECT @Found = COUNT(*) FROM DataTestItem WHERE Active = @Active
    SELECT ItemName, Price FROM DataTestItem WHERE Active = @Active ORDER BY ItemName
END",
            @"CREATE PROCEDURE DataTestTwoSets @ItemName nvarchar(50) AS
BEGIN
    SELECT ItemId, ItemName FROM DataTestItem WHERE ItemName = @ItemName
    SELECT COUNT(*) AS Items FROM DataTestItem
END"
        };

        public DataTestScript()
        {
            using (var conn = Open())
            {
                // Each string is sent as its own batch because SQL Server requires CREATE
                // PROCEDURE to be the first statement in a batch.
                foreach (string batch in Script)
                    using (var cmd = new SqlCommand(batch, conn))
                        cmd.ExecuteNonQuery();
                // The IDENTITY ids follow insertion order, and the assertions below rely on two
                // active rows and one inactive row without a date.
                Insert(conn, "Alpha", 10.50m, true, new DateTime(2026, 3, 1, 9, 30, 0));
                Insert(conn, "Beta", 20.25m, true, new DateTime(2026, 4, 2, 10, 0, 0));
                Insert(conn, "Gamma", 5.00m, false, null);
            }
        }

        /// <summary>
        /// Opens a new connection from the configuration file on every call; the caller owns it and
        /// must dispose it.
        /// </summary>
        public static SqlConnection Open()
        {
            var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["EquipConnectionString"].ConnectionString);
            conn.Open();
            return conn;
        }

        private static void Insert(SqlConnection conn, string name, decimal price, bool active, DateTime? added)
        {
            using (var cmd = new SqlCommand("INSERT INTO DataTestItem (ItemName, Price, Active, Added) VALUES (@n, @p, @a, @d)", conn))
            {
                cmd.Parameters.AddWithValue("@n", name);
                cmd.Parameters.AddWithValue("@p", price);
                cmd.Parameters.AddWithValue("@a", active);
                // A DateTime? with no value boxes to null, and a parameter whose Value is null
                // counts as not supplied, so DBNull.Value is needed to send SQL NULL.
                cmd.Parameters.AddWithValue("@d", (object)added ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Drops the procedures and then the table. xUnit disposes a class fixture after the
        /// class's tests have run, even when some of them fail.
        /// </summary>
        public void Dispose()
        {
            using (var conn = Open())
                foreach (string drop in new[] { "DROP PROCEDURE DataTestFind", "DROP PROCEDURE DataTestTwoSets", "DROP TABLE DataTestItem" })
                    using (var cmd = new SqlCommand(drop, conn))
                        cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Through IClassFixture, xUnit builds one DataTestScript before the first test here and
    /// disposes it after the last. The tests share its rows, and only Gamma's Added value is ever
    /// changed.
    /// </summary>
    [Collection("Database")]
    public class DataAccessTests : IClassFixture<DataTestScript>
    {
        // DataHelper

        [Fact]
        public void GetDataTable_WithParameters_FiltersAndTypesColumns()
        {
            // Only the active rows match, so ordering by name gives Alpha and then Beta. Row 0 is
            // Alpha, whose decimal, bit and datetime values come back as CLR decimal, bool and
            // DateTime.
            DataTable table = DataHelper.GetDataTable("SELECT ItemName, Price, Active, Added FROM DataTestItem WHERE Active = @Active ORDER BY ItemName",
                new List<Parameter> { new Parameter("@Active", true) });

            Assert.Equal(new[] { "Alpha", "Beta" }, table.Rows.Cast<DataRow>().Select(r => (string)r["ItemName"]));
            Assert.Equal(10.50m, (decimal)table.Rows[0]["Price"]);
            Assert.True((bool)table.Rows[0]["Active"]);
            Assert.Equal(new DateTime(2026, 3, 1, 9, 30, 0), (DateTime)table.Rows[0]["Added"]);
        }

        [Fact]
        public void GetDataTable_WithSqlParameters_Filters()
        {
            // With a limit of 15 only Beta (20.25) qualifies, because Alpha is 10.50 and Gamma
            // 5.00.
            DataTable table = DataHelper.GetDataTable("SELECT ItemId, ItemName FROM DataTestItem WHERE Price > @Price",
                new List<SqlParameter> { new SqlParameter("@Price", SqlDbType.Decimal) { Value = 15m } });

            Assert.Equal("Beta", (string)table.Rows.Cast<DataRow>().Single()["ItemName"]);
            Assert.IsType<int>(table.Rows[0]["ItemId"]);
        }

        [Fact]
        public void GetDataTableExplicitParam_SendsTheDeclaredType()
        {
            // Gamma has no Added value and Beta's comes after the bound, so only Alpha matches.
            // The date UpdateTable writes for Gamma is also after the bound, so the result is the
            // same whichever test runs first.
            DataTable table = DataHelper.GetDataTableExplicitParam("SELECT ItemName FROM DataTestItem WHERE Added < @Before",
                new List<Parameter> { new Parameter("@Before", new DateTime(2026, 4, 1), SqlDbType.DateTime) });

            Assert.Equal("Alpha", (string)table.Rows.Cast<DataRow>().Single()["ItemName"]);
        }

        [Fact]
        public void GetDataTable_ReturnsNullWhenTheBatchHasNoResultSet()
        {
            // An UPDATE produces no result set, and in that case DataHelper returns null rather
            // than an empty table.
            Assert.Null(DataHelper.GetDataTable("UPDATE DataTestItem SET Price = Price WHERE ItemName = @Name",
                new List<Parameter> { new Parameter("@Name", "Alpha") }));
        }

        [Fact]
        public void ExecuteDataTable_RunsTheProcedureAndReadsItsOutputParameter()
        {
            var found = new SqlParameter("@Found", SqlDbType.Int) { Direction = ParameterDirection.Output };

            // Gamma is the only inactive row, so the procedure's SELECT lists it alone and sets
            // @Found to 1. The output value is read from the parameter object after the call
            // returns.
            DataTable table = DataHelper.ExecuteDataTable("DataTestFind",
                new List<SqlParameter> { new SqlParameter("@Active", SqlDbType.Bit) { Value = false }, found });

            Assert.Equal("Gamma", (string)table.Rows.Cast<DataRow>().Single()["ItemName"]);
            Assert.Equal(1, (int)found.Value);
        }

        [Fact]
        public void ExecuteDataSet_ReturnsEveryResultSet()
        {
            // The procedure's first SELECT filters by name and its second counts every row. That
            // gives two tables: a single Beta row, then a count of 3.
            DataSet set = DataHelper.ExecuteDataSet("DataTestTwoSets", new List<Parameter> { new Parameter("@ItemName", "Beta") });

            Assert.Equal(2, set.Tables.Count);
            Assert.Equal("Beta", (string)set.Tables[0].Rows.Cast<DataRow>().Single()["ItemName"]);
            Assert.Equal(3, (int)set.Tables[1].Rows[0]["Items"]);
        }

        [Fact]
        public void GetListCount_ReturnsTheCount()
        {
            Assert.Equal(2, DataHelper.GetListCount("SELECT COUNT(*) FROM DataTestItem WHERE Active = @Active",
                new List<Parameter> { new Parameter("@Active", true) }));
        }

        [Fact]
        public void UpdateTable_WritesTheChange()
        {
            // Only Gamma changes, which leaves the other tests' expectations intact; the new value
            // is read back over a separate connection.
            DataHelper.UpdateTable("UPDATE DataTestItem SET Added = @Added WHERE ItemName = @Name",
                new List<SqlParameter> { new SqlParameter("@Added", new DateTime(2026, 5, 6, 7, 8, 9)), new SqlParameter("@Name", "Gamma") });

            using (var conn = DataTestScript.Open())
            using (var cmd = new SqlCommand("SELECT Added FROM DataTestItem WHERE ItemName = @Name", conn))
            {
                cmd.Parameters.AddWithValue("@Name", "Gamma");
                Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), (DateTime)cmd.ExecuteScalar());
            }

            // A statement the database refuses reaches the caller.
            Assert.Throws<SqlException>(() => DataHelper.UpdateTable("UPDATE DataTestItem SET ItemName = NULL WHERE ItemName = @Name",
                new List<SqlParameter> { new SqlParameter("@Name", "Gamma") }));
        }

        // DbConnection

        [Fact]
        public void SetDatabase_KeepsWhatItIsNotGivenAndReportsAFailedSwitch()
        {
            using (var context = new EquipContext())
            {
                // Points the context at the Equip database without integrated security; the query
                // that follows shows the context still works after the switch.
                context.SetDatabase("Equip", "", integratedSecurity: false);
                Assert.True(context.User.Any(u => u.LoginName == "demo"));

                // Once the connection is open, asking for another database throws
                // InvalidOperationException instead of switching.
                context.Database.Connection.Open();
                Assert.Throws<InvalidOperationException>(() => context.SetDatabase("Other", ""));
            }
        }
    }
}
