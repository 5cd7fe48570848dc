/*
 * Holds one named option whose value sits in one of four typed fields, each nullable so unused
 * kinds stay null.
 */
using System;

namespace zalveRen.Core.Domain.Setting
{
    public class IP2Option
    {
        #region Properties

        public string OptionId { get; set; }

        public string OptionName { get; set; }

        public string StringValue { get; set; }

        public double? NumericValue { get; set; }

        public bool? BoolValue { get; set; }

        public DateTime? DateValue { get; set; }

        #endregion
    }
}
