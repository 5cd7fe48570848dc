/*
 * Drives ValidationHelper.ValidateSQLData with a SQL type name, the entered text and the column
 * length, and checks both the true/false verdict and the message left in the output field after a
 * refusal. Each theory row builds its own helper, while the message test reuses one helper so that
 * each failing call can be seen replacing the text of the one before.
 */
using Xunit;
using zalveRen.Core.Common;

namespace zalveRen.Tests.Core
{
    public class ValidationHelperTests
    {
        // TabbedDetailsView checks each edited value against its column's SQL type name and length
        // (from TableFieldService) before it writes the record.
        [Theory]
        [InlineData("text", null, 0, true)]
        [InlineData("nvarchar", "12345", 5, true)]
        [InlineData("varchar", "123456", 5, false)]
        [InlineData("nvarchar", "A (max) column takes any length", -1, true)]
        [InlineData("int", "42", 4, true)]
        [InlineData("int", "4.2", 4, false)]
        [InlineData("bit", "True", 1, true)]
        [InlineData("bit", "1", 1, true)]
        [InlineData("datetime", "2024-02-29", 8, true)]
        [InlineData("date", "2023-02-29", 3, false)]
        [InlineData("float", "1.5E3", 8, true)]
        [InlineData("float", "one", 8, false)]
        [InlineData("money", "12.50", 8, true)]
        [InlineData("decimal", "12.5.0", 9, false)]
        [InlineData("NVARCHAR", "a", 50, false)]
        [InlineData("uniqueidentifier", "a", 16, false)]
        [InlineData("int", null, 4, false)]
        [InlineData("float", null, 8, false)]
        [InlineData("decimal", null, 9, false)]
        public void ValueMustSuitTheColumnType(string dataType, string value, int maxLength, bool valid)
        {
            // Among these rows a null value passes only for the text type, while int, float and
            // decimal refuse it; a length of -1 lets an nvarchar value of any length through.
            Assert.Equal(valid, new ValidationHelper().ValidateSQLData(dataType, value, maxLength));
        }

        [Fact]
        public void FailureMessageNamesTheRule()
        {
            var validator = new ValidationHelper();

            Assert.False(validator.ValidateSQLData("nvarchar", "abcdef", 4));
            Assert.Equal(" The text has a maximum length of 4characters: Your text was 6 characters", validator.output);

            // The same helper is reused here, so output now holds this call's message in place of
            // the length message.
            Assert.False(validator.ValidateSQLData("int", "x1", 4));
            Assert.Equal(" This value must be a whole number (You entered: x1) ", validator.output);

            Assert.False(validator.ValidateSQLData("numeric", "x2", 9));
            Assert.Equal(" This value must be a number (You entered: x2) ", validator.output);
        }
    }
}
