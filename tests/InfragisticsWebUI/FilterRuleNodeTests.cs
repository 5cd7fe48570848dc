/*
 * Pins down the filter strings that the grid's number, date and bool rule nodes build for a
 * column, in the bracketed SQL-style form, the LINQ form and the Entity SQL form. The date cases
 * compare against fixed text for a set instant, while the relative rules compare against a range
 * that Span works out from today's date. Number and date text depends on the thread culture, so
 * InCulture switches the culture for one check and then restores it; the last test does the same
 * by hand for a culture with a different time separator.
 */
using System;
using System.Globalization;
using System.Threading;
using Infragistics.Web.UI.GridControls;
using Xunit;

namespace zalveRen.Tests.InfragisticsWebUI
{
    /// <summary>
    /// 005's filter rule strings of the number, date and bool nodes: one case per rule in the
    /// SQL-style form (which the grid hands to its data) and the LINQ form, and the column syntax of
    /// each entry point.
    /// </summary>
    public class FilterRuleNodeTests
    {
        // 2020-03-01 12:15:05.250; the invariant culture's full pattern with the seven fraction digits 005 adds.
        private static readonly DateTime Due = new DateTime(2020, 3, 1, 12, 15, 5, 250);
        /// <summary>
        /// Quoted the way the SQL form writes it; Sql below produces the same shape for any date.
        /// </summary>
        private const string DueSql = "'Sunday, 01 March 2020 12:15:05.2500000'";

        [Theory]
        [InlineData(NumericFilterRules.Equals, 5, "[Cost]=5", "Cost==5")]
        [InlineData(NumericFilterRules.DoesNotEqual, 5, "[Cost]<>5", "Cost!=5")]
        [InlineData(NumericFilterRules.GreaterThan, 5, "[Cost]>5", "Cost>5")]
        [InlineData(NumericFilterRules.GreaterThanOrEqualTo, 2.5, "[Cost]>=2.5", "Cost>=2.5")]
        [InlineData(NumericFilterRules.LessThan, -1, "[Cost]<-1", "Cost<-1")]
        [InlineData(NumericFilterRules.LessThanOrEqualTo, 2.5, "[Cost]<=2.5", "Cost<=2.5")]
        [InlineData(NumericFilterRules.All, 5, "", "")]
        public void NumberRulesCompareWithAnInvariantNumber(NumericFilterRules rule, double value, string sql, string linq)
        {
            // A culture whose decimal separator is a comma: the number must still be written with '.'.
            InCulture("de-DE", () =>
            {
                // Under de-DE, 2.5 would print as 2,5, so the expected strings show that an
                // invariant number format is used; All gives no condition at all.
                Assert.Equal(sql, new RuleNumberNode(rule, value).GetFilterRuleString("Cost"));
                Assert.Equal(linq, new RuleNumberNode(rule, value).GetFilterRuleStringLQ("Cost"));
            });
        }

        [Theory]
        [InlineData(NumericFilterRules.IsNull, "[Cost] IS NULL", "Cost== null")]
        [InlineData(NumericFilterRules.IsNotNull, "[Cost] IS NOT NULL", "Cost!= null")]
        public void NumberNullTestsNeedNoValueAndOthersDo(NumericFilterRules rule, string sql, string linq)
        {
            RuleNumberNode node = new RuleNumberNode();
            node.Rule = rule;

            Assert.Equal(sql, node.GetFilterRuleString("Cost"));
            // Value reads 0 after the SQL form but NaN after the LINQ form, so the order of these
            // calls matters to the assertions.
            Assert.Equal(0, node.Value);
            Assert.Equal(linq, node.GetFilterRuleStringLQ("Cost"));
            Assert.True(double.IsNaN(node.Value));
            // Without a value a comparison gives no condition.
            Assert.Equal("", new RuleNumberNode(NumericFilterRules.Equals, double.NaN).GetFilterRuleString("Cost"));
            Assert.Equal("", new RuleNumberNode(NumericFilterRules.Equals, double.NaN).GetFilterRuleStringLQ("Cost"));
        }

        [Theory]
        [InlineData(DateTimeFilterRules.After, ">", " > ")]
        [InlineData(DateTimeFilterRules.Before, "<", " < ")]
        [InlineData(DateTimeFilterRules.Equals, "=", " == ")]
        [InlineData(DateTimeFilterRules.DoesNotEqual, "<>", " != ")]
        public void DateValueRulesCompareWithTheGivenDate(DateTimeFilterRules rule, string op, string linqOp)
        {
            // An empty culture name gives the invariant culture, whose day and month names the
            // expected text uses.
            InCulture("", () =>
            {
                RuleDateNode node = new RuleDateNode(rule, Due);
                Assert.Equal("[Due]" + op + DueSql, node.GetFilterRuleString("Due"));
                Assert.Equal(Due, node.Value);
                // The LINQ form stops at whole seconds, so the 250 milliseconds of Due do not
                // appear in it.
                Assert.Equal("Due" + linqOp + "DateTime(2020,3,1,12,15,5)", node.GetFilterRuleStringLQ("Due"));
                // No date entered: no condition.
                Assert.Equal("", new RuleDateNode(rule, DateTime.MinValue).GetFilterRuleString("Due"));
            });
        }

        [Theory]
        [InlineData(DateTimeFilterRules.Today, "day", 0)]
        [InlineData(DateTimeFilterRules.Tomorrow, "day", 1)]
        [InlineData(DateTimeFilterRules.Yesterday, "day", -1)]
        [InlineData(DateTimeFilterRules.ThisWeek, "week", 0)]
        [InlineData(DateTimeFilterRules.NextWeek, "week", 1)]
        [InlineData(DateTimeFilterRules.LastWeek, "week", -1)]
        [InlineData(DateTimeFilterRules.ThisMonth, "month", 0)]
        [InlineData(DateTimeFilterRules.NextMonth, "month", 1)]
        [InlineData(DateTimeFilterRules.LastMonth, "month", -1)]
        [InlineData(DateTimeFilterRules.ThisQuarter, "quarter", 0)]
        [InlineData(DateTimeFilterRules.NextQuarter, "quarter", 1)]
        [InlineData(DateTimeFilterRules.LastQuarter, "quarter", -1)]
        [InlineData(DateTimeFilterRules.ThisYear, "year", 0)]
        [InlineData(DateTimeFilterRules.NextYear, "year", 1)]
        [InlineData(DateTimeFilterRules.LastYear, "year", -1)]
        [InlineData(DateTimeFilterRules.YearToDate, "ytd", 0)]
        public void RelativeDateRulesSpanWholeDaysOfTheirPeriod(DateTimeFilterRules rule, string period, int offset)
        {
            DateTime from, to;
            Span(period, offset, out from, out to);
            InCulture("", () =>
            {
                RuleDateNode node = new RuleDateNode(rule, Due);
                // Whatever Due holds, the condition runs from the first instant of the period
                // through its last millisecond.
                Assert.Equal("[Due]>=" + Sql(from) + " AND [Due]<=" + Sql(to), node.GetFilterRuleString("Due"));
                // The entered date plays no part and is cleared.
                Assert.Equal(DateTime.MinValue, node.Value);
                // Spaces are removed before the comparison, so only the operators and values of
                // the LINQ form are checked.
                Assert.Equal("(Due>=" + Linq(from) + ")&&(Due<=" + Linq(to) + ")", node.GetFilterRuleStringLQ("Due").Replace(" ", ""));
            });
        }

        [Theory]
        [InlineData(DateTimeFilterRules.IsNull, "[Due] IS NULL", "Due== null")]
        [InlineData(DateTimeFilterRules.IsNotNull, "[Due] IS NOT NULL", "Due!= null")]
        [InlineData(DateTimeFilterRules.All, "", "")]
        public void DateNullTestsAndAllIgnoreTheDate(DateTimeFilterRules rule, string sql, string linq)
        {
            // The null tests and All produce the same text whatever date the node is given.
            Assert.Equal(sql, new RuleDateNode(rule, Due).GetFilterRuleString("Due"));
            Assert.Equal(linq, new RuleDateNode(rule, Due).GetFilterRuleStringLQ("Due"));
        }

        [Theory]
        [InlineData(BooleanFilterRules.True, "[Active]=true", "Active== true")]
        [InlineData(BooleanFilterRules.False, "[Active]=false", "Active== false")]
        [InlineData(BooleanFilterRules.IsNull, "[Active] IS NULL", "Active== null")]
        [InlineData(BooleanFilterRules.IsNotNull, "[Active] IS NOT NULL", "Active!= null")]
        [InlineData(BooleanFilterRules.IsNotFalse, "[Active]<>false", "Active!= false")]
        [InlineData(BooleanFilterRules.IsNotTrue, "[Active]<>true", "Active!= true")]
        [InlineData(BooleanFilterRules.All, "", "")]
        public void BoolRulesCompareWithTheLiterals(BooleanFilterRules rule, string sql, string linq)
        {
            // Bool rules take no value, and both forms write the literals true and false in lower
            // case.
            Assert.Equal(sql, new RuleBoolNode(rule).GetFilterRuleString("Active"));
            Assert.Equal(linq, new RuleBoolNode(rule).GetFilterRuleStringLQ("Active"));
        }

        [Fact]
        public void EachEntryPointWritesTheColumnInItsOwnSyntax()
        {
            InCulture("", () =>
            {
                RuleNumberNode number = new RuleNumberNode(NumericFilterRules.GreaterThan, 5);
                RuleDateNode date = new RuleDateNode(DateTimeFilterRules.Before, Due);
                RuleBoolNode flag = new RuleBoolNode(BooleanFilterRules.True);

                // Entity SQL: the column qualified by "it."; dates as typed DATETIME literals.
                Assert.Equal("it.[Cost]>5", number.GetFilterRuleStringEntity("Cost"));
                Assert.Equal("it.[Due]<DATETIME '2020-03-01 12:15:05.2500000'", date.GetFilterRuleStringEntity("Due"));
                Assert.Equal("it.[Active]=true", flag.GetFilterRuleStringEntity("Active"));

                // A case-sensitive LINQ request falls back to the bracketed SQL form; Excel style changes nothing.
                Assert.Equal("[Cost]>5", number.GetFilterRuleStringLQ("Cost", true));
                Assert.Equal("Cost>5", number.GetFilterRuleStringLQ("Cost", false));
                Assert.Equal("[Due]<" + DueSql, date.GetFilterRuleStringLQ("Due", true));
                Assert.Equal("Due < DateTime(2020,3,1,12,15,5)", date.GetFilterRuleStringLQ("Due", false));
                Assert.Equal("[Active]=true", flag.GetFilterRuleStringLQ("Active", true));
                Assert.Equal("Active== true", flag.GetFilterRuleStringLQ("Active", false));
                // With the extra argument, the plain SQL form gives the same text as the bracketed
                // fallback above.
                Assert.Equal("[Cost]>5", number.GetFilterRuleString("Cost", true));
                Assert.Equal("[Due]<" + DueSql, date.GetFilterRuleString("Due", true));
                Assert.Equal("[Active]=true", flag.GetFilterRuleString("Active", true));
            });

            // The typed Entity SQL literal is the same under a culture with another time separator.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // A clone is used because the invariant culture instance is read-only and cannot take
            // a new separator.
            CultureInfo dotted = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            dotted.DateTimeFormat.TimeSeparator = ".";
            Thread.CurrentThread.CurrentCulture = dotted;
            try
            {
                // The literal keeps its colons even though the thread culture's time separator is
                // a dot.
                Assert.Equal("it.[Due]<DATETIME '2020-03-01 12:15:05.2500000'", new RuleDateNode(DateTimeFilterRules.Before, Due).GetFilterRuleStringEntity("Due"));
            }
            finally
            {
                // Restored in finally, so a failing assertion does not leave the dotted culture on
                // the test thread.
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        /// <summary>First and last instant of the period offset from the one holding today (weeks run Sunday to Saturday).</summary>
        private static void Span(string period, int offset, out DateTime from, out DateTime to)
        {
            // Today has no time part, so every from value starts at midnight.
            DateTime today = DateTime.Today;
            DateTime next;
            switch (period)
            {
                case "day":
                    from = today.AddDays(offset);
                    next = from.AddDays(1);
                    break;
                case "week":
                    // DayOfWeek counts Sunday as 0, so subtracting it lands on this week's Sunday.
                    // For a Wednesday (3) with offset 1, the start is 3 days back plus 7, which is
                    // the coming Sunday, and next is the Sunday after that.
                    from = today.AddDays(-(int)today.DayOfWeek + 7 * offset);
                    next = from.AddDays(7);
                    break;
                case "month":
                    from = new DateTime(today.Year, today.Month, 1).AddMonths(offset);
                    next = from.AddMonths(1);
                    break;
                case "quarter":
                    // (Month - 1) / 3 * 3 + 1 gives the first month of the quarter: for month 8, 7
                    // / 3 * 3 + 1 = 7, which is July.
                    from = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1).AddMonths(3 * offset);
                    next = from.AddMonths(3);
                    break;
                case "year":
                    from = new DateTime(today.Year + offset, 1, 1);
                    next = from.AddYears(1);
                    break;
                // Year to date runs from 1 January to the end of today.
                default:
                    from = new DateTime(today.Year, 1, 1);
                    next = today.AddDays(1);
                    break;
            }
            // One millisecond before the next period starts, such as 23:59:59.999 on the last day,
            // to match the node's inclusive upper bound.
            to = next.AddMilliseconds(-1);
        }

        private static string Sql(DateTime date)
        {
            // Long day and month names with seven fraction digits in the invariant culture, the
            // same shape DueSql shows.
            return "'" + date.ToString("dddd, dd MMMM yyyy HH:mm:ss.fffffff", CultureInfo.InvariantCulture) + "'";
        }

        private static string Linq(DateTime date)
        {
            // Whole seconds only, so a to value that ends in .999 appears as second 59.
            return "DateTime(" + date.Year + "," + date.Month + "," + date.Day + "," + date.Hour + "," + date.Minute + "," + date.Second + ")";
        }

        /// <summary>
        /// Runs the action under the named culture and restores the previous culture even if an
        /// assertion throws, so later tests on the same thread are unaffected.
        /// </summary>
        private static void InCulture(string name, Action action)
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
