/*
 * Checks the DataSet reports of TrainingService by reading the first table of each result as an
 * array of rows. Most calls set one argument to an id and leave the others as empty strings or
 * null. The tests then look up rows by the PersonnelId and ModelId columns.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using zalveRen.Business.Service.Training;

namespace zalveRen.Tests.Training
{
    [Collection("Database")]
    public class TnaCrossTabTests
    {
        /// <summary>
        /// The rows are read only from table 0, and an empty table gives an empty array.
        /// </summary>
        private static DataRow[] Rows(DataSet data)
        {
            return data.Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void GetTNACrossTab_GivesGroupPeopleAndModels()
        {
            DataRow[] rows = Rows(TrainingService.GetTNACrossTab("", "", "", "", "", "", "TRNCGR000001"));
            // The last names are compared in the order the report returns them, so this assertion
            // also fixes the report's sort order.
            Assert.Equal(new[] { "Older", "Trainee", "Trainee" }, rows.Select(r => (string)r["LastName"]));
            DataRow pump = rows.Single(r => (string)r["PersonnelId"] == "TRNPER000002" && (string)r["ModelId"] == "TRNMOD000001");
            Assert.Equal("Super User", pump["AttainedLevel"]);
            Assert.Equal("Training Provider", pump["Provider"]);
            // Convert.ToInt32 accepts whichever numeric or boolean type the Ok column comes back
            // as.
            Assert.Equal(1, Convert.ToInt32(pump["Ok"]));
        }

        [Fact]
        public void GetStandardTNAReport_TakesInChildLocationsWhenAsked()
        {
            // The two calls differ only in the eighth argument. When it is true, TRNPER000002
            // appears under TRNLOC000001. When it is false, that person is missing but
            // TRNPER000005 is still found.
            DataRow[] withChildren = Rows(TrainingService.GetStandardTNAReport(null, null, "TRNLOC000001", null, null, null, "", true, false));
            DataRow[] without = Rows(TrainingService.GetStandardTNAReport(null, null, "TRNLOC000001", null, null, null, "", false, false));
            Assert.Contains(withChildren, r => (string)r["PersonnelId"] == "TRNPER000002");
            Assert.DoesNotContain(without, r => (string)r["PersonnelId"] == "TRNPER000002");
            Assert.Contains(without, r => (string)r["PersonnelId"] == "TRNPER000005");
        }

        [Fact]
        public void GetFlexibleTNAReport_CarriesFrameworkText()
        {
            DataRow[] rows = Rows(TrainingService.GetFlexibleTNAReport("", "", "", "", "", "TRNPER000002", "", false, false));
            Assert.Equal(2, rows.Length);
            Assert.Equal("Annual refresher", rows.Single(r => (string)r["ModelId"] == "TRNMOD000001")["GenericText1"]);
        }

        [Fact]
        public void GetGridTNACrossTab_GivesOnlyListedPeopleAndModels()
        {
            // The people are passed as one string separated by a comma and a space. Joining the
            // rows as person|model pairs shows that only TRNPER000002 with TRNMOD000002 comes
            // back, so TRNPER000005 gives no row for that model.
            DataRow[] rows = Rows(TrainingService.GetGridTNACrossTab("TRNMOD000002", "TRNPER000002, TRNPER000005"));
            Assert.Equal("TRNPER000002|TRNMOD000002", string.Join(";", rows.Select(r => r["PersonnelId"] + "|" + r["ModelId"])));
        }
    }
}
