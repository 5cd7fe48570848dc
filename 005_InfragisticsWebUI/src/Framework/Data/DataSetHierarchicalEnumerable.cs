using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.ComponentModel.Design;

namespace Infragistics.Web.UI.Framework.Data
{
	/// <summary>
	/// A list of <see cref="DataSetNode"/> objects built from a <see cref="DataSet"/> that implements the <see cref="IHierarchicalEnumerable"/> interface to allow the <see cref="DataSet"/> to be bound to data-bound ASP.NET server controls that consume hierarchical data.
	/// </summary>
	/// <seealso cref="System.Data.DataSet"/>
	/// <seealso cref="System.Web.UI.IHierarchicalEnumerable"/>
	/// <seealso cref="System.Web.UI.HierarchicalDataSourceView"/>
	public class DataSetHierarchicalEnumerable : List<DataSetNode>, IHierarchicalEnumerable
	{

		#region Private members

		private DataSet _dataSet;
		private string _rootTableName;

		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSetHierarchicalEnumerable"/> class.
		/// </summary>
		public DataSetHierarchicalEnumerable()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSetHierarchicalEnumerable"/> class.
		/// </summary>
		/// <param name="dataSet">The <see cref="DataSet"/> object to enumerate.</param>
		/// <param name="rootTableName">The table name for the root record of the hierarchy.</param>
		public DataSetHierarchicalEnumerable(DataSet dataSet, string rootTableName)
		{
			this._dataSet = dataSet;
			this._rootTableName = rootTableName;
			this.InitData();
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// An explicit root table name wins. Otherwise every table that is not the child of another
		/// table is a root.
		/// </summary>
		internal List<DataTable> GetRootTables()
		{
			List<DataTable> rootTables = new List<DataTable>();
			if (!string.IsNullOrEmpty(_rootTableName))
			{
				DataTable rootTable = _dataSet.Tables[_rootTableName];
				if (rootTable == null)
				{
					// An unknown name fails here, instead of yielding an empty hierarchy.
					throw new Exception(String.Format("Invalid root table name: {0}", _rootTableName));
				}

				rootTables.Add(rootTable);
				return rootTables;
			}

			//guess the root tables
			Dictionary<string, object> keyCache = new Dictionary<string, object>();
			foreach (DataRelation relation in _dataSet.Relations)
			{
				//Ignore self-ref relation
				if (!relation.ChildTable.Equals(relation.ParentTable))
				{
					// Only the table name is recorded, so a child table appearing in several
					// relations is stored once.
					keyCache[relation.ChildTable.TableName] = null;
				}
			}

			foreach (DataTable table in _dataSet.Tables)
			{
				if (!keyCache.ContainsKey(table.TableName))
				{
					rootTables.Add(table);
				}
			}

			return rootTables;
		}

		/// <summary>
		/// Returns the first relation whose parent and child are both this table, or null if there
		/// is none.
		/// </summary>
		private DataRelation GetSelfRefRelation(DataTable table)
		{
			foreach (DataRelation relation in _dataSet.Relations)
			{
				if (relation.ParentTable.Equals(relation.ChildTable) && relation.ParentTable.Equals(table))
				{
					return relation;
				}
			}

			return null;
		}

		/// <summary>
		/// Plain root tables contribute every row of their default view. Self-referencing tables
		/// contribute only rows with no parent.
		/// </summary>
		private void InitData()
		{
			foreach (DataTable table in GetRootTables())
			{
				DataRelation selfRefRelation = GetSelfRefRelation(table);
				if (selfRefRelation == null) //Root table without self-ref relation
				{
					foreach (DataRowView rowView in table.DefaultView)
					{
						base.Add(new DataSetNode(rowView, table.TableName));
					}

					continue;
				}

				//Self-ref relation
				string[] conditions = new string[selfRefRelation.ChildColumns.Length];
				for (int i = 0; i < conditions.Length; i++)
				{
					// Example: a child column ParentId gives the filter "ParentId IS NULL".
					// Composite keys join their columns with AND.
					conditions[i] = String.Format("{0} IS NULL", selfRefRelation.ChildColumns[i]);
				}

				// Uses a new view rather than DefaultView, so the row filter does not change the
				// table's shared default view.
				DataView dataView = new DataView(table);
				dataView.RowFilter = String.Join(" AND ", conditions);
				foreach (DataRowView rowView in dataView)
				{
					base.Add(new DataSetNode(rowView, table.TableName));
				}

			}
		}

		/// <summary>
		/// Returns the hierarchical data item for the specified enumerated item.
		/// </summary>
		/// <param name="enumeratedItem">The enumerated item.</param>
		/// <returns>The item as an <see cref="IHierarchyData"/>, or null if it does not implement that interface.</returns>
		public IHierarchyData GetHierarchyData(object enumeratedItem)
		{
			return enumeratedItem as IHierarchyData;
		}

		#endregion Methods

	}

}
