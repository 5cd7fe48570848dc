/*
 * Wraps the rows of a DataSet as nodes for ASP.NET hierarchical data binding, with each node
 * holding one DataRowView, its table name and an optional parent node. A node's Path has the form
 * "table/key1/key2", and the path constructor turns such a string back into the matching row view.
 * GetChildren walks every child relation of the row's table and builds child nodes that point back
 * to this node, applying any filter or sort set for the child table on the DataSet's default view
 * manager. The type-descriptor members forward to the row view, except that property descriptors
 * are wrapped and given the column caption where one exists.
 */
using System;
using System.Data;
using System.Web.UI;
using System.ComponentModel;
using System.Reflection;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// This type supports the infrastructure of the .NET Framework and is not intended to be used directly from your code.
    /// </summary>
	public class DataSetNode : IHierarchyData, ICustomTypeDescriptor
	{
        /// <summary>
        /// Null when the path constructor ran with customBinding and found no row; HasChildren,
        /// GetChildren and Path then return false, an empty set and null.
        /// </summary>
        private DataRowView _item = null;
        /// <summary>
        /// Set only by the three-argument constructor, which GetChildren uses, so nodes made any
        /// other way report no parent.
        /// </summary>
        private DataSetNode _parent = null;
        private string _tableName = null;
        private const char PATH_SEPARATOR = '/';
        /// <summary>
        /// Replaces '/' inside key values so that a key holding a slash cannot be mistaken for a
        /// separator in Path.
        /// </summary>
        private const string SLASH_PLACE_HOLDER = "~!~";

		public DataSetNode( DataRowView item, string tableName) 
		{
			this._item = item;
			this._tableName = tableName;
		}

		public DataSetNode( DataRowView item, string tableName, DataSetNode parent)
			: this( item, tableName)		
		{
			this._parent = parent;
		}

        /// <summary>
        /// Resolves a string produced by Path back to a row. It throws if the path has no key part,
        /// the table is missing, or the table's primary key has a different number of columns than
        /// the path has key parts.
        /// </summary>
        public DataSetNode( DataSet dataSet, string dataPath, bool customBinding)
		{
            // For example, "Orders/10/a~!~b" splits into "Orders", "10" and "a~!~b", and the last
            // part becomes the key value "a/b" below.
            string[] parts = dataPath.Split(DataSetNode.PATH_SEPARATOR);
			if (parts.Length < 2)
			{
				throw new Exception(string.Format("Error resolving path: {0}", dataPath));
			}

			this._tableName = parts[0];
			if (!dataSet.Tables.Contains(this._tableName))
			{
				throw new Exception(string.Format("Invalid table name: {0}", this._tableName));
			}

			DataTable table = dataSet.Tables[this._tableName];
			// A path with three parts needs a two-column primary key, and the key values are
			// matched to the key columns in order.
			if( table.PrimaryKey == null || table.PrimaryKey.Length != (parts.Length - 1))
			{
				throw new Exception(string.Format("Table {0} doesn't have a valid PrimaryKey", this._tableName));
			}
			// prepare values for the PrimaryKey
			object[] values = new object[ parts.Length - 1];
			for( int i = 1; i < parts.Length; i++)
			{
                string primaryKeyPart = parts[i].Replace(DataSetNode.SLASH_PLACE_HOLDER, DataSetNode.PATH_SEPARATOR.ToString());

				values[i - 1] = DataBot.ChangeType( primaryKeyPart, table.PrimaryKey[i-1].DataType);
			}
			// try to find one with this PrimaryKey
			DataRow row = table.Rows.Find( values);
			// With customBinding a missing row is tolerated, and _item stays null.
			if (row == null && !customBinding)
			{
				throw new RowNotInTableException(string.Format("Table {0} doesn't contain a row with the specified PrimaryKey value", this._tableName));
			}
            if (row != null)
            {
                int rowIndex = table.Rows.IndexOf(row);
                DataView view = new DataView(table);

                // A new view shows only current rows by default, so deleted rows in Rows make the
                // counts differ. Adding Deleted to the filter brings the view count back in line
                // with Rows, so rowIndex can address the view.
                if (table.Rows.Count != view.Count)
                {
                    view.RowStateFilter = DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted | DataViewRowState.Unchanged;
                }
                this._item = view[rowIndex];
            }
		}

		#region IHierarchyData Members

		public bool HasChildren
		{
			get 
			{
                // A node without a row (custom binding, key not found) has no children.
                DataRelationCollection relations = _item?.Row.Table.ChildRelations;
				if (relations == null || relations.Count == 0)
					return false;
                // Returns true at the first relation with any child row. The child rows are
                // counted unfiltered, unlike in GetChildren.
                foreach (DataRelation relation in relations)
				{
					if (_item.Row.GetChildRows( relation).Length != 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		public IHierarchicalEnumerable GetChildren()
		{
			DataSetHierarchicalEnumerable enumerable = new DataSetHierarchicalEnumerable();
		    
            // do not add child nodes if current node is null or has null DataRowView
            if (this._item == null || this._item.Row == null)
            {
                return enumerable;
            }

            DataRelationCollection relations = this._item.Row.Table.ChildRelations;
			if (relations == null || relations.Count == 0)
				return enumerable;
            foreach (DataRelation relation in relations)
			{
                // we needed to create child view for sortings and filtering
                DataView childView = _item.CreateChildView(relation);
                // Settings are looked up per child table on the owning DataSet's default view
                // manager.
                DataViewSetting dataViewSetting = _item.Row.Table.DataSet.DefaultViewManager.DataViewSettings[childView.Table];
                this.ApplyDataViewSettings(childView, dataViewSetting);

                foreach (DataRowView row in childView)
				{
					// Each child node records this node as its parent and takes the child table's
					// name as its Type.
					enumerable.Add( new DataSetNode(row, relation.ChildTable.TableName, this));
				}
			}
			return enumerable;
		}

        /// <summary>
        /// Copies RowFilter and Sort only when each is non-empty, so a setting with only a sort
        /// leaves the view's filter alone. Subclasses may override this to shape child views
        /// differently.
        /// </summary>
        protected virtual void ApplyDataViewSettings(DataView view, DataViewSetting settings)
        {
            if (settings != null)
            {
                // applying of RowFilter and Sort should be independent
                if (!string.IsNullOrEmpty(settings.RowFilter))
                    view.RowFilter = settings.RowFilter;
                if (!string.IsNullOrEmpty(settings.Sort))
                    view.Sort = settings.Sort;
            }
            return;
        }

		public IHierarchyData GetParent()
		{
			return this._parent;
		}

		public object Item
		{
			get { return _item; }
		}

		public string Path 
        {
			get 
			{
				DataColumn[] pk = _item?.Row.Table.PrimaryKey;
				// Nodes without a row, and rows without a primary key, get no path, so the path
				// constructor cannot resolve them.
				if (pk == null || pk.Length == 0)
				{
					return null;
				}
                string[] pkValues = new string[pk.Length];
				for (int i = 0; i < pkValues.Length; i++)
                {
                    // Each key value becomes its string form, with slashes swapped for the
                    // placeholder. For example, the keys 10 and "a/b" in table Orders give
                    // "Orders/10/a~!~b".
                    pkValues[i] = _item.Row[pk[i]].ToString().Replace(DataSetNode.PATH_SEPARATOR.ToString(), DataSetNode.SLASH_PLACE_HOLDER);
                }
				return string.Format("{0}{1}{2}", this._tableName, DataSetNode.PATH_SEPARATOR, String.Join(DataSetNode.PATH_SEPARATOR.ToString(), pkValues));
			}
		}

        public string Type
		{
			get { return _tableName;}
		}
		#endregion	// EndOf IHierarchyData Members

		#region ICustomTypeDescriptor Members
        public System.ComponentModel.AttributeCollection GetAttributes()
		{
			return ((ICustomTypeDescriptor)(this._item)).GetAttributes();
		}
        public string GetClassName()
		{
			return ((ICustomTypeDescriptor)(this._item)).GetClassName();
		}
        public string GetComponentName()
		{
			return ((ICustomTypeDescriptor)(this._item)).GetComponentName();
		}
        public TypeConverter GetConverter()
		{
			return ((ICustomTypeDescriptor)(this._item)).GetConverter();
		}
        public EventDescriptor GetDefaultEvent()
		{
			return ((ICustomTypeDescriptor)(this._item)).GetDefaultEvent();
		}
        public PropertyDescriptor GetDefaultProperty()
		{
            // The default property is wrapped without a caption; a row view has none, so null is
            // passed on.
            PropertyDescriptor defaultProperty = TypeDescriptor.GetDefaultProperty(this._item);
            if (defaultProperty == null)
                return null;
            return new DataSetNodePropertyDescriptor(defaultProperty);
		}
        public object GetEditor( Type editorBaseType)
		{
			return ((ICustomTypeDescriptor)(this._item)).GetEditor( editorBaseType);
		}
        public EventDescriptorCollection GetEvents( Attribute[] attributes)
		{
			return ((ICustomTypeDescriptor)(this._item)).GetEvents( attributes);
		}
        public EventDescriptorCollection GetEvents()
        {
            return ((ICustomTypeDescriptor)(this._item)).GetEvents();
        }
        public PropertyDescriptorCollection GetProperties( Attribute[] attributes)
		{
            // Every original descriptor is wrapped in the same order, so the result has the same
            // count as the row view's own set.
            PropertyDescriptorCollection originals = ((ICustomTypeDescriptor)(this._item)).GetProperties(attributes);
            PropertyDescriptor[] news = new PropertyDescriptor[originals.Count];
            int index = 0;
            DataColumnCollection columns = _item.Row.Table.Columns;
            foreach (PropertyDescriptor originalPropertyDescriptor in originals)
            {
                // Looking up a name that is not a column gives null, and that descriptor is then
                // wrapped without a caption.
                DataColumn column = columns[originalPropertyDescriptor.Name];
                if (column != null)
                {
                    news[index] = new DataSetNodePropertyDescriptor(originalPropertyDescriptor, column.Caption);
                }
                else
                {
                    news[index] = new DataSetNodePropertyDescriptor(originalPropertyDescriptor);
                }
                index++;
            }
            return new PropertyDescriptorCollection(news);
		}
        public PropertyDescriptorCollection GetProperties()
        {
            // Forwards through the interface to the overload with null attributes, so both
            // overloads return the same wrapped descriptors.
            return ((ICustomTypeDescriptor)this).GetProperties((Attribute[])null);
        }
        public object GetPropertyOwner( PropertyDescriptor pd)
		{
			return ((ICustomTypeDescriptor)(this._item)).GetPropertyOwner( pd);
		}
		#endregion	// EndOf ICustomTypeDescriptor Members
	}
}
