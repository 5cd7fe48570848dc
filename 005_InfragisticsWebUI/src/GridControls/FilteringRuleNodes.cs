using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using System.Globalization;

namespace Infragistics.Web.UI.GridControls
{
	#region RuleNumberNode

	/// <summary>
	/// Represents an expression filtering node configured for comparing column values with a number using the specified <see cref="NumericFilterRules"/>.
	/// </summary>
	/// <seealso cref="FilteringExpression"/>
	/// <seealso cref="FilteringNode"/>
	public class RuleNumberNode : FilteringNode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RuleNumberNode"/> class.
		/// </summary>
		public RuleNumberNode()
		{

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RuleNumberNode"/> class with the specified values.
		/// </summary>
		/// <param name="rule">Condition that is applied when the filter is evaluated</param>
		/// <param name="value">Value used in the condition</param>
		public RuleNumberNode(NumericFilterRules rule, double value)
		{
			this.Rule = rule;
			this.Value = value;
		}
		#region Public Properties

		#region Rule
		/// <summary>
		/// Gets or sets a <see cref="NumericFilterRules"/> value that determines the condition that is applied when the filter is evaluated.
		/// </summary>
		[DefaultValue(NumericFilterRules.All)]
		[LocalizedDescription("LD_P_ConditionRule")]
		public NumericFilterRules Rule
		{
			// Slot 0 holds the rule. An unset node acts as All, which produces no condition.
			get { return (NumericFilterRules)this.GetValue(0, NumericFilterRules.All); }
			set
			{
				this.SetValue(0, value);
			}
		}
		#endregion //Rule

		#region Value
		/// <summary>
		/// Gets or sets a double value that represents the value used in the filter condition. 
		/// </summary>
		[DefaultValue(Double.NaN)]
		[LocalizedDescription("LD_P_ConditionValue")]
		public double Value
		{
			// Slot 1 holds the number. NaN is the default and means no value has been entered.
			get { return this.GetValue(1, Double.NaN); }
			set
			{
				this.SetValue(1, value);
			}
		}
		#endregion //Value

		#endregion Public Properties

		#region Base Class Overrrides

		#region Public Methods

		#region GetFilterRuleString

		/// <summary>
		/// Returns a string representation of the filtering node configured for comparing column values with a number using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <param name="isExcelStyleFiltering">The flag indicating if the filtering is performed in Excel style mode. In this mode a null literal as the filtered value is converted from ' is null' to '= null'.</param>
		public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
		{
			// The Excel-style flag does not change numeric output, so this overload ignores it.
			return this.GetFilterRuleString(columnKey);
		}

		/// <summary>
		/// Returns a string representation of the filtering node configured for comparing column values with a number using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleString(string columnKey)
		{
			return this.GetFilterRuleStringInternal(columnKey, false);
		}

		private string GetFilterRuleStringInternal(string columnKey, bool isEntity)
		{
			// NaN marks an unset number. Without a value, only the null-test rules can produce a
			// condition, so every other rule yields an empty string.
			if (Double.IsNaN(this.Value) && Rule != NumericFilterRules.IsNull && Rule != NumericFilterRules.IsNotNull)
				return "";

			string condition = "";
			// Uses the invariant culture so the decimal separator is always '.'. For example, 1.5
			// is written as "1.5" even under a culture that would write "1,5".
			string value = this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );
            
			switch (this.Rule)
			{
				case NumericFilterRules.All:
					return "";

				case NumericFilterRules.DoesNotEqual:
					condition = "<>";
					break;
				
				case NumericFilterRules.Equals:
					condition = "=";
					break;

				case NumericFilterRules.GreaterThan:
					condition = ">";
					break;

				case NumericFilterRules.GreaterThanOrEqualTo:
					condition = ">=";
					break;

				case NumericFilterRules.LessThan:
					condition = "<";
					break;

				case NumericFilterRules.LessThanOrEqualTo:
					condition = "<=";
					break;

				// Replaces an unset (NaN) Value with 0 while building the string, so Value is
				// changed as a side effect of this call.
				case NumericFilterRules.IsNull:
					if (Double.IsNaN(this.Value))
						this.Value = 0;

					// The spaces around IS and IS NOT are needed because the column name and NULL
					// are joined directly to the operator.
					condition = " IS ";
					value = "NULL";
					break;

				case NumericFilterRules.IsNotNull:
					if (Double.IsNaN(this.Value))
						this.Value = 0;

					condition = " IS NOT ";
					value = "NULL";
					break;
			}

            // Column names are escaped for the target dialect, Entity SQL or SQL-style, before
            // being joined to the operator.
            columnKey = isEntity ? EntityEncodeColumnName(columnKey) : SQLEncodeColumnName(columnKey);
			return columnKey + condition + value;
		}
		#endregion //GetFilterRuleString

		#region GetFilterRuleStringLQ
		/// <summary>
		/// Returns a string representation for the filtering node configured for comparing column values with a number using the specified Rules.
		/// </summary>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <returns>
		/// the string representation formatted for use with the Linq data source.
		/// Example: (UnitPrice > 15)
		/// </returns>
		public override string GetFilterRuleStringLQ(string columnKey)
		{
			if (Double.IsNaN(this.Value) && Rule != NumericFilterRules.IsNull && Rule != NumericFilterRules.IsNotNull)
				return "";

			switch (this.Rule)
			{
				case NumericFilterRules.All:
					return "";

				case NumericFilterRules.DoesNotEqual:
					return columnKey + "!=" + this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );
					
				case NumericFilterRules.Equals:
					return columnKey + "==" + this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );

				case NumericFilterRules.GreaterThan:
					return columnKey + ">" + this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );
					
				case NumericFilterRules.GreaterThanOrEqualTo:
					return columnKey + ">=" + this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );
					
				case NumericFilterRules.LessThan:
					return columnKey + "<" + this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );
					
				case NumericFilterRules.LessThanOrEqualTo:
					return columnKey + "<=" + this.Value.ToString( CultureInfo.InvariantCulture.NumberFormat );
					
				case NumericFilterRules.IsNotNull:
					// A value-bearing number is cleared back to NaN for the null-test rules on
					// this path. This also changes Value.
					if (!Double.IsNaN(this.Value))
						this.Value = Double.NaN;

					return columnKey + "!= null";

				case NumericFilterRules.IsNull:
					if (!Double.IsNaN(this.Value))
						this.Value = Double.NaN;

					return columnKey + "== null";

				default:
					return "";
			}
		}

		/// <summary>
		/// Returns a string representation for the filtering node configured for comparing column values with a number using the specified Rules.
		/// </summary>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <param name="caseSensitive">Indicates whether or not the filter should be case sensitive.</param>
		/// <returns>
		/// the string representation formatted for use with the Linq data source.
		/// Example: (UnitPrice > 15)
		/// </returns>
		public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
		{
			// Since there is no concept of case sensitivity for Linq Queries, just return the regular filter
			if (caseSensitive)
			{
				return GetFilterRuleString(columnKey);
			}

			return GetFilterRuleStringLQ(columnKey);
		}
		#endregion //GetFilterRuleStringLQ

		#region GetFilterRuleStringEntity
		/// <summary>
		/// Returns a string representation for the filtering node configured for comparing column values with a number using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleStringEntity(string columnKey)
		{
            return this.GetFilterRuleStringInternal(columnKey, true);
		}
		#endregion //GetFilterRuleStringEntity

		#endregion Public Methods

		#endregion Base Class Overrrides

		#region StateManager Overrides

		#region PropCount
		/// <summary>
		/// Get the number of properties available for state management.
		/// </summary>
		protected override int PropCount
		{
			// Two state slots, 0 for Rule and 1 for Value. Any new property needs a new index and
			// a higher count.
			get { return 2; }
		}

		#region SaveViewState

		/// <summary>
		/// Saves any state that was modified after the TrackViewState method was invoked.
		/// </summary>
		/// <returns>An ArrayList that contains the property values that are managed by an individual properties object for tracking developer relaed values.</returns>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override object SaveViewState()
		{
			// Entries are read back by position in LoadViewState, so the order base, Value, Rule
			// must stay the same in both methods.
			ArrayList states = new ArrayList();
			states.Add(base.SaveViewState());
			states.Add(this.Value);
			states.Add(this.Rule);
			return states;
		}
		#endregion //SaveViewState

		#region LoadViewState

		/// <summary>
		/// Reloads the state that was saved during the SaveViewState method.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void LoadViewState(object state)
		{
			ArrayList states = (ArrayList)state;
			base.LoadViewState(states[0]);
			// A null entry leaves the property at its current value instead of overwriting it.
			if (states[1] != null)
				this.Value = (double)states[1];
			if (states[2] != null)
				this.Rule = (NumericFilterRules)states[2];
		}
		#endregion //LoadViewState
		#endregion //PropCount
		#endregion //StateManager Overrides
	}
	#endregion RuleNumberNode

	#region RuleDateNode
	/// <summary>
	/// Represents an expression filtering node configured for comparing column values with a DateTime value using the specified <see cref="DateTimeFilterRules"/>.
	/// </summary>
	/// <seealso cref="FilteringExpression"/>
	/// <seealso cref="FilteringNode"/>
	public class RuleDateNode : FilteringNode
	{
		#region Private Enumerators
		/// <summary>
		/// Selects the current period, the one after it, or the one before it for the span helpers.
		/// </summary>
		private enum PeriodOffset
		{
			This, Next, Last
		}
		#endregion //Private Enumerators

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleDateNode"/> class.
		/// </summary>
		public RuleDateNode()
		{

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RuleDateNode"/> class with the specified values.
		/// </summary>
		/// <param name="rule">Condition that is applied when the filter is evaluated</param>
		/// <param name="value">Value used in the condition</param>
		public RuleDateNode(DateTimeFilterRules rule, DateTime value)
		{
			this.Rule = rule;
			this.Value = value;
		}
		#endregion //Constructor

		#region Public Properties

		#region Rule
		/// <summary>
		/// Gets or sets a <see cref="DateTimeFilterRules"/> value that determines the condition that is applied when the filter is evaluated.
		/// </summary>
		/// <remarks>
		/// <p>All dates are relative to this instance of the computer where the component is running.  </p>
		/// <p>A week is defined as from Sunday to Saturday.</p>
		/// <p>A month is defined as from the first of the month to the end of the month.</p>
		/// <p>A quarter is defined as the period from the first day of the first month to the last day of the third month.</p>
		/// <p>A year is defined as January 1 to December 31</p>
		/// </remarks>
		[DefaultValue(DateTimeFilterRules.All)]
		[LocalizedDescription("LD_P_ConditionRule")]
		public DateTimeFilterRules Rule
		{
			get { return (DateTimeFilterRules)this.GetValue(0, DateTimeFilterRules.All); }
			set
			{
				this.SetValue(0, value);
			}
		}
		#endregion //Rule

		#region Value
		/// <summary>
		/// Gets or sets a DateTime value that represents the value used in the filter condition. 
		/// </summary>
		[LocalizedDescription("LD_P_ConditionValue")]
		public DateTime Value
		{
			// The date is stored as a '~'-separated string of year, month, day, hour, minute,
			// second and millisecond. For example, 2007-01-01 12:15:05.250 is stored as
			// "2007~1~1~12~15~5~250".
			get
			{
				DateTime date = DateTime.MinValue;
				string dateString = ValueInternal;
				
				// An empty stored string, or one without exactly seven fields, reads back as
				// DateTime.MinValue. The filter builders treat that value as "no date entered".
				if ( false == string.IsNullOrEmpty( dateString ) )
				{
					string[] dates = dateString.Split( '~' );
					if ( dates != null && dates.Length == 7 )
					{
						date = new DateTime(int.Parse(dates[0]), int.Parse(dates[1]), int.Parse(dates[2]),
							int.Parse(dates[3]), int.Parse(dates[4]), int.Parse(dates[5]))
							.AddMilliseconds(int.Parse(dates[6]));

					}
				}
				return date;
			}
			set
			{
                // Writes the seven components that the getter parses back. Any precision finer
                // than milliseconds is not kept.
                ValueInternal = string.Format( "{0}~{1}~{2}~{3}~{4}~{5}~{6}", value.Year.ToString(), value.Month.ToString(), value.Day.ToString()
                    , value.Hour.ToString(), value.Minute.ToString(), value.Second.ToString(), value.Millisecond.ToString() );
			}
		}

        /// <summary>
        /// Raw storage for Value in slot 1. Value converts to and from this string on every access.
        /// </summary>
        private string ValueInternal
        {
            get 
            { 
                return GetValue( 1, string.Empty );
            }

            set
            {
                SetValue( 1, value );
            }
        }
		#endregion //Value

		#endregion Public Properties

		#region Base Class Overrrides

		#region Public Methods

		#region GetFilterRuleString

		/// <summary>
		/// Returns a string representation of the filtering node configured for comparing column values with a DateTime value using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <param name="isExcelStyleFiltering">The flag indicating if the filtering is performed in Excel style mode. In this mode a null literal as the filtered value is converted from ' is null' to '= null'.</param>
		public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
		{
			// The Excel-style flag does not change date output, so this overload ignores it.
			return this.GetFilterRuleString(columnKey);
		}

		/// <summary>
		/// Returns a string representation of the filtering node configured for comparing column values with a DateTime value using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleString(string columnKey)
		{
			return this.GetFilterRuleStringInternal(columnKey, false);
		}

		/// <summary>
		/// Rules other than All, After, Before, Equals and DoesNotEqual take no date from the user,
		/// so the stored Value is reset to DateTime.MinValue before the text is built. This changes
		/// the node's persisted state as a side effect of building the filter string.
		/// </summary>
		private string GetFilterRuleStringInternal(string columnKey, bool isEntity)
		{
			if (this.Rule != DateTimeFilterRules.All &&
				this.Rule != DateTimeFilterRules.After &&
				this.Rule != DateTimeFilterRules.Before &&
				this.Rule != DateTimeFilterRules.Equals &&
				this.Rule != DateTimeFilterRules.DoesNotEqual)
			{
				this.Value = DateTime.MinValue;
			}
			
            columnKey = isEntity ? EntityEncodeColumnName(columnKey) : SQLEncodeColumnName(columnKey);

			switch (this.Rule) 
			{
				case DateTimeFilterRules.All:
					return "";

				case DateTimeFilterRules.After:
					// DateTime.MinValue means no date was supplied, so the node contributes no
					// condition.
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + ">" + SQLEncodeDate(this.Value, isEntity);

				
				case DateTimeFilterRules.Before:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + "<" + SQLEncodeDate(this.Value, isEntity);

				
				case DateTimeFilterRules.Equals:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + "=" + SQLEncodeDate(this.Value, isEntity);

				
				case DateTimeFilterRules.DoesNotEqual:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + "<>" + SQLEncodeDate(this.Value, isEntity);

				
				case DateTimeFilterRules.Today:

					
					// A day is matched as an inclusive range from midnight to 23:59:59.999. A
					// plain equality would only match rows stored at exactly midnight.
					return  columnKey + ">=" + SQLEncodeDate(DateTime.Today, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(999), isEntity);

				case DateTimeFilterRules.Tomorrow:

					return columnKey + ">=" + SQLEncodeDate(DateTime.Today.AddDays(1), isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(DateTime.Today.AddDays(1).AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(999), isEntity) ;

				case DateTimeFilterRules.Yesterday:

					return columnKey + ">=" + SQLEncodeDate(DateTime.Today.AddDays(-1), isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(DateTime.Today.AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(999), isEntity);

				case DateTimeFilterRules.ThisWeek:

					DateTime fromDate, toDate;
					GetWeekSpan(PeriodOffset.This, out fromDate, out toDate);
	
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity); 

				case DateTimeFilterRules.LastWeek:

					GetWeekSpan(PeriodOffset.Last, out fromDate, out toDate);
					return  columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.NextWeek:

					GetWeekSpan(PeriodOffset.Next, out fromDate, out toDate);
					return  columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.ThisMonth:

					GetMonthSpan(PeriodOffset.This, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.NextMonth:

					GetMonthSpan(PeriodOffset.Next, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.LastMonth:

					GetMonthSpan(PeriodOffset.Last, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.ThisQuarter:

					GetQuarterSpan(PeriodOffset.This, out fromDate, out toDate);		
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.NextQuarter:

					GetQuarterSpan(PeriodOffset.Next, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.LastQuarter:

					GetQuarterSpan(PeriodOffset.Last, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.ThisYear:

					GetYearSpan(PeriodOffset.This, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.NextYear:

					GetYearSpan(PeriodOffset.Next, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.LastYear:

					GetYearSpan(PeriodOffset.Last, out fromDate, out toDate);
					return columnKey + ">=" + SQLEncodeDate(fromDate, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(toDate, isEntity);

				case DateTimeFilterRules.YearToDate:

					// Year-to-date runs from January 1 of the current year through the end of
					// today.
					DateTime beginningOfYear = new DateTime(DateTime.Today.Year, 1, 1);

					return columnKey + ">=" + SQLEncodeDate(beginningOfYear, isEntity) +
						" AND " + columnKey + "<=" + SQLEncodeDate(DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(999), isEntity);

				case DateTimeFilterRules.IsNull:

					return columnKey + " IS NULL";

				case DateTimeFilterRules.IsNotNull:

					return columnKey + " IS NOT NULL";

				default:
					return "";
			}
		}

		
		#endregion //GetFilterRuleString

		#region GetFilterRuleStringLQ
		/// <summary>
		/// Returns a string representation for the filtering node configured for comparing column values with a date using the specified Rules.
		/// </summary>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <returns>
		/// the string representation formatted for use with the Linq data source.
		/// Example: (OrderDate > DateTime(2007,1,1,12,15,5))
		/// </returns>
		public override string GetFilterRuleStringLQ(string columnKey)
		{
			// Relative and null rules ignore Value, so it is reset to DateTime.MinValue here. The
			// reset also changes what is later saved to view state.
			if (this.Rule != DateTimeFilterRules.All &&
				this.Rule != DateTimeFilterRules.After &&
				this.Rule != DateTimeFilterRules.Before &&
				this.Rule != DateTimeFilterRules.Equals &&
				this.Rule != DateTimeFilterRules.DoesNotEqual)
			{
				this.Value = DateTime.MinValue;
			}

			switch (this.Rule)
			{
				case DateTimeFilterRules.All:
					return "";

				case DateTimeFilterRules.After:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + " > " + LinqEncodeDate(this.Value);

				case DateTimeFilterRules.Before:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + " < " + LinqEncodeDate(this.Value);

				case DateTimeFilterRules.Equals:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + " == " + LinqEncodeDate(this.Value);

				case DateTimeFilterRules.DoesNotEqual:
					if (this.Value == DateTime.MinValue)
						return "";

					return columnKey + " != " + LinqEncodeDate(this.Value);

				case DateTimeFilterRules.Today:

					return "(" + columnKey + " >= " + LinqEncodeDate(DateTime.Today) +
						   ") && (" + columnKey + " <= " +
						   LinqEncodeDate(DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ).AddMilliseconds( 59 ))
						   + ")";

				case DateTimeFilterRules.Tomorrow:

					return "(" + columnKey + " >= " + LinqEncodeDate(DateTime.Today.AddDays(1)) +
						   ") && (" + columnKey + " <= " +
						   LinqEncodeDate(DateTime.Today.AddDays( 1 ).AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ).AddMilliseconds( 59 ))
						   + ")";

				case DateTimeFilterRules.Yesterday:

					return "(" + columnKey + " >= " + LinqEncodeDate(DateTime.Today.AddDays(-1)) +
						   ") && (" + columnKey + "<=" +
						   LinqEncodeDate(DateTime.Today.AddDays( -1 ).AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ).AddMilliseconds( 59 ))
						   + ")";

                case DateTimeFilterRules.ThisWeek:

                    DateTime fromDate, toDate;
                    GetWeekSpan(PeriodOffset.This, out fromDate, out toDate);

                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.LastWeek:

                    GetWeekSpan(PeriodOffset.Last, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.NextWeek:

                    GetWeekSpan(PeriodOffset.Next, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + "<=" + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.ThisMonth:

                    GetMonthSpan(PeriodOffset.This, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.NextMonth:

                    GetMonthSpan(PeriodOffset.Next, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.LastMonth:

                    GetMonthSpan(PeriodOffset.Last, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.ThisQuarter:

                    GetQuarterSpan(PeriodOffset.This, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.NextQuarter:

                    GetQuarterSpan(PeriodOffset.Next, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.LastQuarter:

                    GetQuarterSpan(PeriodOffset.Last, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.ThisYear:

                    GetYearSpan(PeriodOffset.This, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.NextYear:

                    GetYearSpan(PeriodOffset.Next, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.LastYear:

                    GetYearSpan(PeriodOffset.Last, out fromDate, out toDate);
                    return "(" + columnKey + " >= " + LinqEncodeDate(fromDate) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(toDate) + ")";

                case DateTimeFilterRules.YearToDate:

                    DateTime beginningOfYear = new DateTime(DateTime.Today.Year, 1, 1);

                    return "(" + columnKey + " >= " + LinqEncodeDate(beginningOfYear) +
                        ") && (" + columnKey + " <= " + LinqEncodeDate(DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ).AddMilliseconds( 59 ))
						+ ")";

				case DateTimeFilterRules.IsNull:

					return columnKey + "== null";

				case DateTimeFilterRules.IsNotNull:

					return columnKey + "!= null";

				default:
					return "";
			}
		}

		/// <summary>
		/// Returns a string representation of the filtering node configured for comparing column values with a DateTime value using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
		{
			// Since there is no concept of case sensitivity for Linq Queries, just return the regular filter
			if (caseSensitive)
			{
				return GetFilterRuleString(columnKey);
			}

			return GetFilterRuleStringLQ(columnKey);
		}
		#endregion //GetFilterRuleStringLQ

		#region GetFilterRuleStringEntity
		/// <summary>
		/// Returns a string representation for the filtering node configured for comparing column values with a DateTime value using the specified Rules.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleStringEntity(string columnKey)
		{
			return this.GetFilterRuleStringInternal(columnKey, true);
		}
		#endregion //GetFilterRuleStringEntity

		#endregion Public Methods

		#region Private Methods

		private string SQLEncodeDate(DateTime date, bool isEntity)
		{
            if (isEntity) {
			    // Entity SQL needs a typed DATETIME literal in a fixed year-month-day order. For
			    // example, 2007-01-01 12:15:05.25 becomes DATETIME '2007-01-01 12:15:05.2500000'.
			    return "DATETIME '" + date.ToString("yyyy-MM-dd HH:mm:ss.fffffff", System.Globalization.CultureInfo.InvariantCulture ) + "'";
            }

			string dateTimeFormat = DateTimeFormatInfo.CurrentInfo.FullDateTimePattern;
			// Adds seven fractional-second digits after the seconds field of the culture's full
			// pattern, so stored sub-second values still compare. For example, "dddd, MMMM d, yyyy
			// h:mm:ss tt" becomes "dddd, MMMM d, yyyy h:mm:ss.fffffff tt". ":ss" is listed first
			// in the alternation so a two-digit seconds field is matched whole rather than as ":s"
			// followed by "s".
			dateTimeFormat = Regex.Replace( dateTimeFormat, @"(:ss|:s)", "$1.fffffff" );

			return "'" + date.ToString( dateTimeFormat ) + "'";
		}
		
		/// <summary>
		/// Produces a constructor-style literal with second precision; milliseconds are not
		/// emitted. For example, 2007-01-01 12:15:05.250 becomes DateTime(2007,1,1,12,15,5).
		/// </summary>
		private string LinqEncodeDate(DateTime date)
		{
			return "DateTime(" + 
				date.Year + "," + 
				date.Month + "," +
				date.Day + "," +
				date.Hour + "," +
				date.Minute + "," +
				date.Second + ")";
		}

		private void GetYearSpan(PeriodOffset offset, out DateTime fromDate, out DateTime toDate)
		{
			DateTime curDate = DateTime.Today;

			int curYear = curDate.Year;

			switch (offset)
			{
				case PeriodOffset.Next:
					curYear++;
					break;

				case PeriodOffset.Last:
					curYear--;
					break;
			}

			// Year span runs from January 1 to December 31 23:59:59.999 of the shifted year.
			fromDate = new DateTime(curYear, 1, 1 );
					
			curDate = new DateTime(curYear, 12, DateTime.DaysInMonth(curYear, 12) );
			curDate = curDate.AddHours(23).AddMinutes(59).AddSeconds(59);
			toDate = curDate.AddMilliseconds(999);
		}

		private void GetQuarterSpan(PeriodOffset offset, out DateTime fromDate, out DateTime toDate)
		{
			// Quarter number from the month. For example, May gives Ceiling(5 / 3.0) =
			// Ceiling(1.67) = 2. Dividing by 3D forces floating-point division; integer division
			// would give 1.
			double quarter = Math.Ceiling(DateTime.Today.Month / 3D);

			int year = DateTime.Today.Year;
			
			switch (offset)
			{
				case PeriodOffset.Next:
					// Moving forward from the fourth quarter wraps to the first quarter of the
					// next year.
					if (quarter == 4)
					{
						quarter = 1;
						year++;
					}
					else 
						quarter++;
					break;

				case PeriodOffset.Last:
					// Moving back from the first quarter wraps to the fourth quarter of the
					// previous year.
					if (quarter == 1)
					{
						quarter = 4;
						year--;
					}
					else 
						quarter--;
					break;
			}
	
			// The last month of a quarter is quarter * 3, and its first month is two earlier. For
			// example, quarter 2 spans April (4) to June (6).
			int toMonth = (int)quarter * 3;
			int fromMonth = toMonth - 2;

			fromDate = new DateTime(year, fromMonth, 1);		

			// DaysInMonth gives the true last day, such as 30 for June, so the upper bound lands
			// on the quarter's final day.
			DateTime date = new DateTime(year, toMonth, DateTime.DaysInMonth(year,toMonth));
			// All period upper bounds end at 23:59:59.999 of the last day, so they work with the
			// inclusive "<=" comparison used by the callers.
			date = date.AddHours(23).AddMinutes(59).AddSeconds(59);
			toDate = date.AddMilliseconds(999);
		}

		private void GetMonthSpan(PeriodOffset offset, out DateTime fromDate, out DateTime toDate)
		{
			int curMonth = DateTime.Today.Month;
			int curYear = DateTime.Today.Year;

			switch (offset)
			{
				case PeriodOffset.Next:
					// December rolls over to January of the next year.
					if (curMonth == 12)
					{
						curMonth = 1;
						curYear++;
					}
					else 
						curMonth++;
					break;

				case PeriodOffset.Last:
					// January rolls back to December of the previous year.
					if (curMonth == 1)
					{
						curMonth = 12;
						curYear--;
					}
					else 
						curMonth--;
					break;
			}

			// Last day of the target month. This takes leap years into account, giving 29 for
			// February 2024 and 28 for February 2023.
			int curDay = DateTime.DaysInMonth(curYear, curMonth);

			fromDate = new DateTime(curYear, curMonth, 1);
			
			DateTime date = new DateTime(curYear,  curMonth, curDay);
			date = date.AddHours(23).AddMinutes(59).AddSeconds(59);
			toDate = date.AddMilliseconds(999);
		}

		private void GetWeekSpan(PeriodOffset offset, out DateTime fromDate, out DateTime toDate)
		{
			int firstDay = (int)DayOfWeek.Sunday;
			// DayOfWeek.Sunday is 0, so this is the negative number of days since Sunday. For
			// example, a Wednesday (3) gives -3, which moves back to that week's Sunday. The
			// result is never positive, so "this week" always starts on or before today.
			int dayOfWeek = firstDay - (int)DateTime.Today.DayOfWeek;
			int dayOffset;

			switch (offset)
			{
				case PeriodOffset.Next:
					dayOffset = 7;
					break;

				case PeriodOffset.Last:
					dayOffset = -7;
					break;

				default:
					dayOffset = 0;
					break;
			}

			// Next and Last shift the Sunday start by a whole week. The end is the following
			// Saturday, six days after the start.
			fromDate = DateTime.Today.AddDays(dayOfWeek + dayOffset);
			DateTime date = fromDate.AddDays(6);
			date = date.AddHours(23).AddMinutes(59).AddSeconds(59);
			toDate = date.AddMilliseconds(999);
		}
		#endregion //Private Methods

		#endregion //Base Class Overrrides

		#region StateManager Overrides

		#region PropCount
		/// <summary>
		/// Get the number of properties available for state management.
		/// </summary>
		protected override int PropCount
		{
			// Two state slots, 0 for Rule and 1 for the encoded date string.
			get { return 2; }
		}

		#region SaveViewState

		/// <summary>
		/// Saves any state that was modified after the TrackViewState method was invoked.
		/// </summary>
		/// <returns>An ArrayList that contains the property values that are managed by an individual properties object for tracking developer relaed values.</returns>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override object SaveViewState()
		{
			// Entries are read back by position as base, ValueInternal, Value, Rule. Both the raw
			// string and the parsed date are saved, and the order must match LoadViewState.
			ArrayList states = new ArrayList();
			states.Add(base.SaveViewState());
			states.Add(this.ValueInternal);
			states.Add(this.Value);
			states.Add(this.Rule);
			
			return states;
		}
		#endregion //SaveViewState

		#region LoadViewState

		/// <summary>
		/// Reloads the state that was saved during the SaveViewState method.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void LoadViewState(object state)
		{
			// The state is expected to be the four-item ArrayList built by SaveViewState. Indexes
			// shift if that list changes.
			ArrayList states = (ArrayList)state;
			base.LoadViewState(states[0]);
			
			if (states[1] != null)
				this.ValueInternal = (string)states[1];

			// Setting Value re-encodes and overwrites the ValueInternal string restored just
			// above.
			if (states[2] != null)
				this.Value = (DateTime)states[2];
			
			if (states[3] != null)
				this.Rule = (DateTimeFilterRules)states[3];
		}
		#endregion //LoadViewState
		#endregion //PropCount
		#endregion //StateManager Overrides
	}
	#endregion RuleDateNode

	#region RuleBoolNode
	/// <summary>
	/// Represents a filtering node used in filtering Boolean column values using the <see cref="BooleanFilterRules"/>.
	/// </summary>
	public class RuleBoolNode : FilteringNode
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RuleBoolNode"/> class.
		/// </summary>
		public RuleBoolNode()
		{

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RuleBoolNode"/> class with the specified values.
		/// </summary>
		/// <param name="rule">Condition that is applied when the filter is evaluated</param>
		public RuleBoolNode(BooleanFilterRules rule)
		{
			this.Rule = rule;
		}
		#endregion

		#region Public Properties

		#region Rule
		/// <summary>
		/// Gets or sets a <see cref="BooleanFilterRules"/> value that determines the condition that is applied when the filter is evaluated.
		/// </summary>
		[LocalizedDescription("LD_P_ConditionRule")]
		[DefaultValue(BooleanFilterRules.All)]
		public BooleanFilterRules Rule
		{
			get { return (BooleanFilterRules)this.GetValue(0, BooleanFilterRules.All); }
			set
			{
				this.SetValue(0, value);
			}
		}
		#endregion //Rule

		#endregion Public Properties

		#region Base Class Overrrides

		#region Public Methods

		#region GetFilterRuleString

		/// <summary>
		/// Returns a string representation of the filtering node.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <param name="isExcelStyleFiltering">The flag indicating if the filtering is performed in Excel style mode. In this mode a null literal as the filtered value is converted from ' is null' to '= null'.</param>
		public override string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering)
		{
			// The Excel-style flag does not change Boolean output, so this overload ignores it.
			return this.GetFilterRuleString(columnKey);
		}

		/// <summary>
		/// Returns a string representation of the filtering node.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleString(string columnKey)
		{
			return this.GetFilterRuleStringInternal(columnKey, false);
		}

		private string GetFilterRuleStringInternal(string columnKey, bool isEntity)
		{
            // The Boolean rules compare against the literals true and false, so no value property
            // is needed.
            columnKey = isEntity ? EntityEncodeColumnName(columnKey) : SQLEncodeColumnName(columnKey);

			switch (this.Rule)
			{
				case BooleanFilterRules.All:
					return "";

				case BooleanFilterRules.True:
					return columnKey + "=true";
					
				case BooleanFilterRules.False:
					return columnKey + "=false";
					
				case BooleanFilterRules.IsNull:
					return columnKey + " IS NULL";
					
				case BooleanFilterRules.IsNotNull:
					return columnKey + " IS NOT NULL";
					
				// "<>false" and "<>true" keep the not-false and not-true rules separate from the
				// plain True and False tests in the generated text.
				case BooleanFilterRules.IsNotFalse:
					return columnKey + "<>false";
					
				case BooleanFilterRules.IsNotTrue:
					return columnKey + "<>true";
					
				default:
					return "";
			}
		}
		#endregion // GetFilterRuleString

		#region GetFilterRuleStringLQ
		/// <summary>
		/// Returns a string representation for the filtering node.
		/// </summary>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <returns>
		/// the string representation formatted for use with the Linq data source.
		/// Example: (UnitPrice > 15)
		/// </returns>
		public override string GetFilterRuleStringLQ(string columnKey)
		{
			// The LINQ forms use == and != with null, true and false in place of the SQL-style IS
			// NULL and = operators.
			switch (this.Rule)
			{
				case BooleanFilterRules.All:
					return "";

				case BooleanFilterRules.True:
					return columnKey + "== true";

				case BooleanFilterRules.False:
					return columnKey + "== false";

				case BooleanFilterRules.IsNull:
					return columnKey + "== null";

				case BooleanFilterRules.IsNotNull:
					return columnKey + "!= null";

				case BooleanFilterRules.IsNotFalse:
					return columnKey + "!= false";

				case BooleanFilterRules.IsNotTrue:
					return columnKey + "!= true";

				default:
					return "";
			}
		}
		/// <summary>
		/// Returns a string representation for the filtering node.
		/// </summary>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		/// <param name="caseSensitive">Indicates whether or not the filter should be case sensitive.</param>
		/// <returns>
		/// the string representation formatted for use with the Linq data source.
		/// Example: (UnitPrice > 15)
		/// </returns>
		public override string GetFilterRuleStringLQ(string columnKey, bool caseSensitive)
		{
			// Since there is no concept of case sensitivity for Linq Queries, just return the regular filter
			if (caseSensitive) 
			{
				return GetFilterRuleString(columnKey);
			}

			return GetFilterRuleStringLQ(columnKey);
		}
		#endregion //GetFilterRuleStringLQ

		#region GetFilterRuleStringEntity
		/// <summary>
		/// Returns a string representation for the filtering node.
		/// </summary>
		/// <returns>A string representation of the node that can be passed to a data source to produce the filtered results.</returns>
		/// <param name="columnKey">The key of the column to which the filter is applied.</param>
		public override string GetFilterRuleStringEntity(string columnKey)
		{
			return this.GetFilterRuleStringInternal(columnKey, true);
		}
		#endregion //GetFilterRuleStringEntity

		#endregion Public Methods

		#endregion Base Class Overrrides

		#region StateManager Overrides

		#region PropCount
		/// <summary>
		/// Get the number of properties available for state management.
		/// </summary>
		protected override int PropCount
		{
			// The Boolean node keeps only its rule, in slot 0.
			get { return 1; }
		}

		#region SaveViewState

		/// <summary>
		/// Saves any state that was modified after the TrackViewState method was invoked.
		/// </summary>
		/// <returns>An ArrayList that contains the property values that are managed by an individual properties object for tracking developer relaed values.</returns>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override object SaveViewState()
		{
			// Order must stay base, then Rule, to match the indexes read in LoadViewState.
			ArrayList states = new ArrayList();
			states.Add(base.SaveViewState());
			states.Add(this.Rule);

			return states;
		}
		#endregion //SaveViewState

		#region LoadViewState

		/// <summary>
		/// Reloads the state that was saved during the SaveViewState method.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void LoadViewState(object state)
		{
			ArrayList states = (ArrayList)state;
			base.LoadViewState(states[0]);

			if (states[1] != null)
				this.Rule = (BooleanFilterRules)states[1];
		}
		#endregion //LoadViewState
		#endregion //PropCount
		#endregion //StateManager Overrides
	}
	#endregion //RuleBoolNode
}
