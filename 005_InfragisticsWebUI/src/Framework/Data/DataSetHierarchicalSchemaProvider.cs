using System;
using System.Collections.Generic;
using System.Data;




namespace Infragistics.Web.UI.Framework.Data
{
	/// <summary>
	/// Provides a set of methods that enable the hierarchical data schema (columns and relationships) to be retrieved from the DataSet object that is bound to the <see cref="Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid"/> control.
	/// </summary>
	public class DataSetHierarchicalSchemaProvider : IHierarchicalSchemaProvider
	{

		#region Private members

		private System.Data.DataSet _dataSet;

		#endregion Private members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSetHierarchicalSchemaProvider"/> class.
		/// </summary>
		/// <param name="dataSet">The <see cref="System.Data.DataSet"/> object that is bound to the <see cref="Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid"/> control.</param>
		public DataSetHierarchicalSchemaProvider(System.Data.DataSet dataSet)
		{
			this._dataSet = dataSet;
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Gets a collection of <see cref="DataField"/> objects that describes the data fields available at a specific level in the hierarchy.
		/// </summary>
		/// <param name="dataMember">The name of the table for the requested child level in the hierarchy.</param>
		/// <returns>A <see cref="DataFieldCollection"/> object that describes the data fields for the specified child level in the hierarchy.</returns>
		public DataFieldCollection GetViewSchema(string dataMember)
		{
			// Describes every column of the named table. Key, nullability and relation information
			// is not included here.
			DataFieldCollection col = new DataFieldCollection();
			foreach (DataColumn column in this._dataSet.Tables[dataMember].Columns)
			{
				DataField field = new DataField(column.ColumnName, column.DataType, null, false);
				col.Add(field);
			}

			return col;
		}

		/// <summary>
		/// Gets a collection of <see cref="IHierarchicalSchemaView"/> objects that describes the data schema for the hierarchy.
		/// </summary>
		/// <param name="maxDepth">An integer value representing the maximum hierarchy level to return. Specify a value of -1 to return all the views.</param>
		/// <returns>An enumerable collection of <see cref="IHierarchicalSchemaView"/> objects that describes the data schema for the hierarchy.</returns>
		public List<IHierarchicalSchemaView> GetHierarchicalSchema(int maxDepth)
		{
			// Capacity is sized to the table count as an estimate only. Child views go into each
			// view's own list.
			List<IHierarchicalSchemaView> views = new List<IHierarchicalSchemaView>(this._dataSet.Tables.Count);
			foreach (DataTable table in GetRootTables())
			{
				AddHierarchicalSchemaView(views, table, 0, maxDepth);
			}

			return views;
		}

		/// <summary>
		/// Adds a view for the table, then recurses into each non-self-referencing child relation
		/// one level deeper.
		/// </summary>
		protected void AddHierarchicalSchemaView(List<IHierarchicalSchemaView> views, DataTable table, int depth, int maxDepth)
		{
			#region Recursion Stop Condition
			//Stop Condition
			if (maxDepth > -1 && depth > maxDepth)
			{
				return;
			}
			#endregion End Recursion Stop Condition

			//Add the first view
			HierarchicalSchemaView view = new HierarchicalSchemaView();
			view.DataMember = table.TableName;
			foreach (DataColumn column in table.Columns)
			{
				DataField field = new DataField(column.ColumnName, column.DataType, null, false);
				view.Fields.Add(field);
			}

			// Maps each primary key column to the field built above by column name, so key fields
			// share instances with the view's fields.
			if (table.PrimaryKey != null)
			{
				DataField[] keyFields = new DataField[table.PrimaryKey.Length];
				for (int i = 0; i < keyFields.Length; i++)
				{
					keyFields[i] = view.Fields[table.PrimaryKey[i].ColumnName];
				}
				view.PrimaryKey = keyFields;
			}
			
			views.Add(view);

			foreach (DataRelation relation in table.ChildRelations)
			{
				//Ignore self-ref relation
				if (table.Equals(relation.ChildTable))
				{
					//resolve self-ref relation
					view.IsSelfReference = true;
					continue;
				}
				else
				{
					AddHierarchicalSchemaView(view.ChildViews, relation.ChildTable, depth + 1, maxDepth);
				}
			}
		}

		/// <summary>
		/// Same root rule as in the enumerable: a table is a root unless it is the child of a
		/// relation between two different tables. A self-referencing table can therefore still be a
		/// root.
		/// </summary>
		protected List<DataTable> GetRootTables()
		{
			List<DataTable> rootTables = new  List<DataTable>();
			//guess the root tables
			Dictionary<string, object> keyCache = new Dictionary<string, object>();
			foreach (DataRelation relation in this._dataSet.Relations)
			{
				//Ignore self-ref relation
				if (!relation.ChildTable.Equals(relation.ParentTable))
				{
					keyCache[relation.ChildTable.TableName] = null;
				}
			}

			foreach (DataTable table in this._dataSet.Tables)
			{
				if (!keyCache.ContainsKey(table.TableName))
				{
					rootTables.Add(table);
				}
			}

			return rootTables;
		}

		#endregion Methods
	}

}
