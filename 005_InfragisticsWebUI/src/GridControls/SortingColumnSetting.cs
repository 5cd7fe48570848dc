using System.ComponentModel;
using Infragistics.Collections;

namespace Infragistics.Web.UI.GridControls
{
	#region SortingColumnSetting
	/// <summary>
	/// Provides data for a property associated with grid sorting feature.
	/// </summary>	
	public class SortingColumnSetting : ColumnSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SortingColumnSetting"/> class.
		/// </summary>
		/// <param name="grid">Reference to the grid object.</param>
		public SortingColumnSetting(WebDataGrid grid)
			: base(grid)
		{ }
		/// <summary>
		/// Initializes a new instance of the <see cref="SortingColumnSetting"/> class.
		/// </summary>
		/// <remarks>Default constructor is used by the framework.</remarks>
		public SortingColumnSetting()
		{ }
		/// <summary>
		/// Gets or sets a value indicating whether <see cref="WebDataGrid"/> column should be sortable.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("LD_P_Sortable")]
		public bool Sortable
		{
			// Returns true when no value has been stored, matching the DefaultValue attribute so
			// designer serialization omits the default.
			get { return GetValue<bool>((int)Prop.Sortable, true); }
			set { SetValue((int)Prop.Sortable, value); }
		}
		/// <summary>
		/// Gets or sets a value indicating whether equal neighboring cells of the <see cref="WebDataGrid"/> column should be merged.
		/// </summary>
		/// <value>
		/// <c>true</c> merges equal neighboring cells; <c>false</c> does not merge neighboring cells.
		/// </value>
		[DefaultValue(false)]
		[LocalizedDescription("LD_P_MergeCells")]
		public bool MergeCells
		{
			// Unset means false, matching the DefaultValue attribute.
			get { return GetValue<bool>((int)Prop.MergeCells, false); }
			set { SetValue((int)Prop.MergeCells, value); }
		}
		#region Properties overrides

		/// <summary>
		/// Gets the number of column setting properties supported by this class.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				// Evaluates to 2 here; SetValue with an index at or above this count falls outside
				// the storage the base class sizes.
				return (int)Prop.MaxValue;
			}
		}

		#endregion PropCount override

		#region Prop enum

		/// <summary>
		/// Each member is a slot index into the setting's property storage, so existing members
		/// must keep their numeric values.
		/// </summary>
		private enum Prop
		{
			Sortable = 0,
			MergeCells,

			/// <summary>
			/// Must stay last: its value is the slot count reported by PropCount, so new properties
			/// go above it.
			/// </summary>
			MaxValue
		}
		#endregion // Prop enum
	}
	#endregion // SortingColumnSetting

}
