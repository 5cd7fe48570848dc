/*
 * Checks two parts of the grid library. The first is the internal SortableRecordsList, created by
 * reflection with a SortableRecordsCollection owner and used through its IList and IDictionary
 * views. The second is FilteringClientEvents, which keeps each client handler name apart. The
 * record tests add DataRecords keyed by one-element arrays and read the keys back through the Keys
 * helper.
 */
using System;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.GridControls;
using Xunit;

namespace zalveRen.Tests.InfragisticsWebUI
{
    /// <summary>005's SortableRecordsList sorting and the client-events store of its event classes.</summary>
    public class RecordsAndClientEventsTests
    {
        [Fact]
        public void RecordsAreSortedOnlyWhileTheOwnerKeepsThemSorted()
        {
            SortableRecordsCollection owner = new SortableRecordsCollection();
            // The list is internal to the control library; it is reached through its public interfaces.
            Type type = typeof(DataRecord).Assembly.GetType("Infragistics.Web.UI.Framework.Data.SortableRecordsList", true);
            IList<DataRecord> records = (IList<DataRecord>)Activator.CreateInstance(type, owner);
            object[] threeKey = { 3 };
            DataRecord three = new DataRecord(threeKey);
            records.Add(three);
            records.Add(new DataRecord(new object[] { 1 }));
            records.Add(new DataRecord(new object[] { 2 }));
            Action sort = () => type.GetMethod("Sort").Invoke(records, null);

            // While the owner's SortedRecords is still null, Sort keeps insertion order.
            sort();
            Assert.Equal("3,1,2", Keys(records));

            // Any non-null SortedRecords makes Sort order the records by key.
            owner.SortedRecords = new object();
            sort();
            Assert.Equal("1,2,3", Keys(records));
            // The dictionary view finds the record by the same key array instance. After sorting,
            // key 3 sits at index 2.
            Assert.Same(three, ((IDictionary<object[], DataRecord>)records)[threeKey]);
            Assert.Equal(2, records.IndexOf(three));
        }

        [Fact]
        public void RecordsCanBeWalkedAgainAndFoundWithOrWithoutAKey()
        {
            Type type = typeof(DataRecord).Assembly.GetType("Infragistics.Web.UI.Framework.Data.SortableRecordsList", true);
            IList<DataRecord> records = (IList<DataRecord>)Activator.CreateInstance(type, new SortableRecordsCollection());
            DataRecord keyless = new DataRecord(null);
            records.Add(new DataRecord(new object[] { 1 }));
            records.Add(keyless);

            int Walk()
            {
                int seen = 0;
                foreach (DataRecord record in records)
                    seen++;
                return seen;
            }
            // Walking the list twice gives the same count, so its enumeration can be repeated.
            Assert.Equal(2, Walk());
            Assert.Equal(2, Walk());
            // A record with a null key is still found by Contains.
            Assert.True(records.Contains(keyless));

            // A key not yet stored adds its record.
            object[] twoKey = { 2 };
            DataRecord two = new DataRecord(twoKey);
            ((IDictionary<object[], DataRecord>)records)[twoKey] = two;
            // The added record goes at the end, at index 2.
            Assert.Equal(3, records.Count);
            Assert.Same(two, records[2]);
        }

        [Fact]
        public void FilteringClientEventsStoreEachHandlerUnderItsOwnId()
        {
            WebDataGrid grid = new WebDataGrid();
            Filtering filtering = new Filtering();
            FilteringClientEvents events = new FilteringClientEvents(grid, filtering, false);

            events.DataFiltering = "onFiltering";
            events.FilterDropdownHidden = "onHidden";

            Assert.Equal("onFiltering", events.DataFiltering);
            Assert.Equal("onHidden", events.FilterDropdownHidden);
            // A handler that was never set reads as an empty string.
            Assert.Equal("", events.DataFiltered);
        }

        private static string Keys(IList<DataRecord> records)
        {
            List<string> keys = new List<string>();
            for (int i = 0; i < records.Count; i++)
            {
                // Only the first key value of each record is used.
                keys.Add(records[i].DataKey[0].ToString());
            }
            return string.Join(",", keys);
        }
    }
}
