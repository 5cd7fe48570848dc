// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// the data-side types. DataSourceObject/View carry the select window and record count of a bound
// grid; the schema types describe hierarchical data sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>Marker of an object that data binding creates.</summary>
    public interface IDataObject
    {
    }

    /// <summary>The select window a grid asks of its data: first row and row count (0 = all).</summary>
    public class DataSourceObject
    {
        public int StartRowIndex { get; set; }
        public int MaximumRows { get; set; }
    }

    /// <summary>Reads the bound data of a view; the record count is that of the whole (unpaged) result.</summary>
    public class DataViewAdapter
    {
        internal int RecordCount { get; set; }

        public bool DelayFiltering { get; set; }

        public int GetRecordCount()
        {
            return RecordCount;
        }
    }

    /// <summary>The view of a control's data source used while binding.</summary>
    public class DataSourceObjectView
    {
        private readonly DataSourceObject _owner = new DataSourceObject();
        private readonly DataViewAdapter _adapter = new DataViewAdapter();

        public DataSourceObject OwnerDataSource
        {
            get { return _owner; }
        }

        public DataViewAdapter DataAdapter
        {
            get { return _adapter; }
        }

        public bool CanPage
        {
            get { return true; }
        }
    }

    /// <summary>A bound record with its data key (compared by key when records are sorted).</summary>
    public class DataRecord : IComparable
    {
        public DataRecord(object[] dataKey)
        {
            DataKey = dataKey;
        }

        public object[] DataKey { get; private set; }

        public int CompareTo(object obj)
        {
            DataRecord other = obj as DataRecord;
            if (other == null || other.DataKey == null)
            {
                return DataKey == null ? 0 : 1;
            }
            if (DataKey == null)
            {
                return -1;
            }
            for (int i = 0; i < DataKey.Length && i < other.DataKey.Length; i++)
            {
                int result = Comparer.Default.Compare(DataKey[i], other.DataKey[i]);
                if (result != 0)
                {
                    return result;
                }
            }
            return DataKey.Length.CompareTo(other.DataKey.Length);
        }
    }

    /// <summary>A record collection that may be kept sorted.</summary>
    public class SortableRecordsCollection : IEnumerable
    {
        private readonly ArrayList _records = new ArrayList();

        /// <summary>The sorted view of the records; null while the collection is not sorted.</summary>
        public object SortedRecords { get; set; }

        public IEnumerator GetEnumerator()
        {
            return _records.GetEnumerator();
        }
    }

    public class DataField
    {
        public DataField(string name, Type dataType, object defaultValue, bool readOnly)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class DataFieldCollection : List<DataField>
    {
        public DataField this[string name]
        {
            get { return Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public interface IHierarchicalSchemaView
    {
    }

    public class HierarchicalSchemaView : IHierarchicalSchemaView
    {
        private readonly DataFieldCollection _fields = new DataFieldCollection();
        private readonly List<IHierarchicalSchemaView> _childViews = new List<IHierarchicalSchemaView>();

        public string DataMember { get; set; }
        public DataField[] PrimaryKey { get; set; }
        public bool IsSelfReference { get; set; }

        public DataFieldCollection Fields
        {
            get { return _fields; }
        }

        public List<IHierarchicalSchemaView> ChildViews
        {
            get { return _childViews; }
        }
    }

    public interface IHierarchicalSchemaProvider
    {
        DataFieldCollection GetViewSchema(string dataMember);
        List<IHierarchicalSchemaView> GetHierarchicalSchema(int maxDepth);
    }

    public static class DataBot
    {
        /// <summary>Converts a value (for instance a key part read from a path) to a column type.</summary>
        public static object ChangeType(object value, Type type)
        {
            if (value == null || value == DBNull.Value || type.IsInstanceOfType(value))
            {
                return value;
            }
            string text = value as string;
            if (text != null && type == typeof(Guid))
            {
                return new Guid(text);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
