using System;
using System.Collections;
using System.Web.UI;
using Infragistics.Collections;

namespace Infragistics.Web.UI.GridControls
{
	#region SortingColumnSettings
	/// <summary>
	/// Column setting group.
	/// </summary>
	public class SortingColumnSettings : ColumnSettingCollection
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SortingColumnSettings(WebDataGrid grid) : base(grid) { }

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SortingColumnSettings() { }

		#region Typed indexer
		/// <summary>
		/// IList.Add implementation.
		/// </summary>
		/// <param name="columnSetting"></param>
		public void Add(SortingColumnSetting columnSetting)
		{
			// The item is always added; only the dirty flag depends on tracking state.
			InternalAdd(columnSetting);

			// call dirty only if we are tracking view state 
			// otherwise we could mark the grid as dirty while it is initlaizing
			if ((this as IStateManager).IsTrackingViewState)
				SetDirty();
		}

		/// <summary>
		/// IList.IndexOf implementation.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(SortingColumnSetting item)
		{
			return base.IndexOf(item);
		}

		/// <summary>
		/// IList.Insert implementation.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, SortingColumnSetting item)
		{
			// Unlike Add, this never marks the collection dirty, even while view state is being
			// tracked.
			InternalInsert(index, item);
		}

		/// <summary>
		/// IList.Contains implementation.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(SortingColumnSetting item)
		{
			// The cast is needed so this calls the base overload instead of recursing into itself.
			return Contains((ColumnSetting)item);
		}

		/// <summary>
		/// IList.Remove implementation.
		/// </summary>
		/// <param name="item"></param>
		public void Remove(SortingColumnSetting item)
		{
			// Also does not mark the collection dirty, so a removal made after tracking starts
			// relies on the base class to be persisted.
			InternalRemove(item);
		}
		#endregion //Typed indexer

		#region Indexer
		/// <summary>
		/// Indexer implementation.
		/// </summary>
		public SortingColumnSetting this[int index]
		{
			// Throws InvalidCastException if a setting of another type was placed in the list
			// through the untyped base API.
			get { return (SortingColumnSetting)List[index]; }
			// Goes straight to the list, bypassing InternalInsert and the dirty marking done in
			// Add.
			set { List[index] = value; }
		}

		/// <summary>
		/// Returns a <see cref="ColumnSetting"/> with a matching ColumnKey.
		/// </summary>
		public SortingColumnSetting this[string columnKey]
		{
			// Returns null both when no setting has the key and when the match is not a
			// SortingColumnSetting.
			get { return base[columnKey] as SortingColumnSetting; }
		}
		#endregion //Indexer

		#region ICollectionObject implementation


		/// <summary>
		/// Called during the initialization of a new <b>ColumnSetting</b> that will be added to the <see cref="ColumnSettingCollection"/>.
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
			// The objectType argument is ignored; every item rebuilt from state becomes a sorting
			// setting bound to this collection's grid.
			return new SortingColumnSetting(Grid);
		}

		#endregion // ICollectionObject implementation

	}
	#endregion // SortingColumnSettings

}
