// Stand-in for the Infragistics ASP.NET control library, written from its callers (005, 002, 004):
// grid columns, records and their items, event arguments, and the per-column setting collections
// of the behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Collections;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>A field of a data control, identified by its key.</summary>
    [ParseChildren(true)]
    public class ControlDataField : ObjectBase
    {
        public string Key { get; set; }
    }

    /// <summary>The caption shown in a column header.</summary>
    public class GridFieldCaption
    {
        [DefaultValue("")]
        public string Text { get; set; }
    }

    /// <summary>A grid column. Index is its position in the grid's column collection.</summary>
    public class GridField : ControlDataField
    {
        private readonly GridFieldCaption _header = new GridFieldCaption();

        public GridField()
        {
            Index = -1;
            HtmlEncode = true;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridFieldCaption Header
        {
            get { return _header; }
        }

        public Unit Width { get; set; }

        public bool Hidden { get; set; }

        /// <summary>Whether cell text is HTML-encoded when rendered (true unless switched off).</summary>
        [DefaultValue(true)]
        public bool HtmlEncode { get; set; }

        [Browsable(false)]
        public int Index { get; internal set; }

        public void CopyPropertiesTo(GridField target)
        {
            target.Key = Key;
            target.Header.Text = Header.Text;
            target.Width = Width;
            target.Hidden = Hidden;
            target.HtmlEncode = HtmlEncode;
        }
    }

    /// <summary>A column bound to a data field; DataFormatString formats the value when it is rendered.</summary>
    public class BoundDataField : GridField
    {
        public string DataFieldName { get; set; }
        public string DataType { get; set; }
        public string DataFormatString { get; set; }
    }

    /// <summary>A column with no data field; its cells get their values in InitializeRow.</summary>
    public class UnboundField : GridField
    {
    }

    /// <summary>A header grouping columns.</summary>
    public class GroupField : GridField
    {
        public void ShallowCopyPropertiesTo(GridField target)
        {
            target.Header.Text = Header.Text;
            target.Width = Width;
            target.Hidden = Hidden;
        }
    }

    /// <summary>The columns of a grid, by position or by key.</summary>
    public class GridFieldCollection : Collection<GridField>
    {
        public GridField this[string key]
        {
            get { return FromKey(key); }
        }

        public GridField FromKey(string key)
        {
            foreach (GridField field in this)
            {
                if (field.Key == key)
                {
                    return field;
                }
            }
            return null;
        }

        protected override void InsertItem(int index, GridField item)
        {
            base.InsertItem(index, item);
            Reindex();
        }

        private void Reindex()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Index = i;
            }
        }
    }

    /// <summary>A cell of a row: its column and its value (the raw data value until code sets another).</summary>
    public class ControlDataItem
    {
        public ControlDataItem(GridField column, object value)
        {
            Column = column;
            Value = value;
        }

        public GridField Column { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>The cells of a row, one per column in column order.</summary>
    public class GridRecordItemCollection : ReadOnlyCollection<ControlDataItem>
    {
        internal GridRecordItemCollection(IList<ControlDataItem> items) : base(items)
        {
        }

        public ControlDataItem FindItemByKey(string key)
        {
            foreach (ControlDataItem item in this)
            {
                if (item.Column.Key == key)
                {
                    return item;
                }
            }
            return null;
        }
    }

    /// <summary>A bound row of the grid.</summary>
    public class GridRecord
    {
        private readonly List<ControlDataItem> _items = new List<ControlDataItem>();

        internal GridRecord(int index)
        {
            Index = index;
            Items = new GridRecordItemCollection(_items);
        }

        public int Index { get; private set; }
        public GridRecordItemCollection Items { get; private set; }

        internal void AddItem(ControlDataItem item)
        {
            _items.Add(item);
        }
    }

    public class GridRecordCollection : ReadOnlyCollection<GridRecord>
    {
        internal GridRecordCollection(IList<GridRecord> records) : base(records)
        {
        }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(GridRecord row)
        {
            Row = row;
        }

        public GridRecord Row { get; private set; }
    }

    public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);

    /// <summary>
    /// Arguments of CustomDataBinding: the select window and sort, the filter, and, when the handler
    /// supplies the data itself, Cancel = true with DataSource (one page) and SelectArguments.TotalRowCount.
    /// </summary>
    public class DataBindingEventArgs : EventArgs
    {
        public DataBindingEventArgs(DataSourceSelectArguments selectArguments, string filterExpression)
        {
            SelectArguments = selectArguments;
            FilterExpression = filterExpression;
        }

        public DataSourceSelectArguments SelectArguments { get; private set; }
        public string FilterExpression { get; private set; }
        public bool Cancel { get; set; }
        public object DataSource { get; set; }
    }

    public delegate void DataBindingEventHandler(object sender, DataBindingEventArgs e);

    /// <summary>A behaviour's setting for one column, by column key.</summary>
    public class ColumnSetting : ObjectBase, ICollectionObject
    {
        public ColumnSetting()
        {
        }

        public ColumnSetting(WebDataGrid grid)
        {
        }

        public string ColumnKey { get; set; }
    }

    /// <summary>
    /// The column settings of a behaviour. Settings are made by code or markup on every request,
    /// so the collection keeps no state of its own across postbacks and has nothing to mark dirty;
    /// it only knows whether view-state tracking has begun.
    /// </summary>
    public class ColumnSettingCollection : IStateManager
    {
        private readonly ArrayList _list = new ArrayList();
        private bool _tracking;

        public ColumnSettingCollection()
        {
        }

        public ColumnSettingCollection(WebDataGrid grid)
        {
            Grid = grid;
        }

        protected WebDataGrid Grid { get; private set; }

        protected IList List
        {
            get { return _list; }
        }

        public ColumnSetting this[string columnKey]
        {
            get
            {
                foreach (ColumnSetting setting in _list)
                {
                    if (setting.ColumnKey == columnKey)
                    {
                        return setting;
                    }
                }
                return null;
            }
        }

        protected void InternalAdd(ColumnSetting setting)
        {
            _list.Add(setting);
        }

        protected void InternalInsert(int index, ColumnSetting setting)
        {
            _list.Insert(index, setting);
        }

        protected void InternalRemove(ColumnSetting setting)
        {
            _list.Remove(setting);
        }

        protected void SetDirty()
        {
        }

        public int IndexOf(ColumnSetting setting)
        {
            return _list.IndexOf(setting);
        }

        public bool Contains(ColumnSetting setting)
        {
            return _list.Contains(setting);
        }

        /// <summary>Makes an empty setting of the collection's item type (used when rebuilding items).</summary>
        protected internal virtual ICollectionObject CreateCollectionObject(string objectType)
        {
            return new ColumnSetting(Grid);
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return _tracking; }
        }

        void IStateManager.TrackViewState()
        {
            _tracking = true;
        }

        object IStateManager.SaveViewState()
        {
            return null;
        }

        void IStateManager.LoadViewState(object state)
        {
        }
    }

    /// <summary>Filtering setting of one column: Enabled = false gives the column no filter.</summary>
    public class ColumnFilteringSetting : ColumnSetting
    {
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return GetValue(0, true); }
            set { SetValue(0, value); }
        }

        protected override int PropCount
        {
            get { return 1; }
        }
    }

    public class ColumnFilteringSettings : ColumnSettingCollection
    {
        public ColumnFilteringSettings(WebDataGrid grid) : base(grid)
        {
        }

        public void Add(ColumnFilteringSetting setting)
        {
            InternalAdd(setting);
        }

        public new ColumnFilteringSetting this[string columnKey]
        {
            get { return base[columnKey] as ColumnFilteringSetting; }
        }
    }
}
