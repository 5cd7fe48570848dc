/*
 * Checks input text against SQL Server column type names and against simple web form rules.
 * ValidateSQLData is an instance method: most of its cases write a message into the public output
 * field before testing, so each instance keeps the message of its last such call. The static
 * IsValid covers required and e-mail fields through IsEmailFormat. GenerateValidationError packs a
 * control name, a message and icon classes into a ValidationItem. The static members never read or
 * write output.
 */
using System;
using System.Net.Mail;

namespace zalveRen.Core.Common
{
    public class ValidationHelper
    {
        /// <summary>
        /// Returns whether value would fit a column of the named type; only the varchar cases read
        /// maxLength. dataType is matched exactly, so "NVarChar" or "INT" reaches default and gives
        /// false. The date and number cases parse with the current culture's formats, so the same
        /// text can pass on one server and fail on another.
        /// </summary>
        public bool ValidateSQLData(string dataType, object value, int maxLength)
        {
           
            // A null value is read as empty text: it passes the text checks and fails the others.
            switch (dataType)
            {
                 
                        // These two cases return before output is written, so output still holds
                        // whatever message an earlier call left.
                        case "ntext":
                        case "text":
                                 
                           
                                    // no need to validate
                                    return true; 
                           
                        case"nvarchar":
                        case "varchar":
                                
                                   // The message is set before the check and stays set even when
                                   // the check passes; for example maxLength 50 and text of 60
                                   // characters gives false. A maxLength of -1 is a (max) column,
                                   // which takes text of any length.
                                   output = " The text has a maximum length of " + maxLength.ToString() + "characters: Your text was " + Convert.ToString(value).Length.ToString()+" characters";
                                    return maxLength == -1 || Convert.ToString(value).Length <= maxLength ? true : false;
                        
                 // Only whole numbers in the Int32 range pass: "12" is true, while "12.0" and
                 // "3000000000" are false.
                 case "int":
                                
                                   output = " This value must be a whole number (You entered: " + value?.ToString() +") ";
                                   int itemp;
                                    return int.TryParse(value?.ToString(), out itemp);
                        
                        case "bit":
                            output = " This value must be true or false (You entered: " + value?.ToString() + ") ";
                            bool btemp;
                            // bool.TryParse accepts "True" or "False" in any case; "1" and "0" are
                            // the bit column's own values.
                            return bool.TryParse(value?.ToString(), out btemp) || value?.ToString() == "1" || value?.ToString() == "0";
                        case "date":
                        case "datetime":
                        case "smalldatetime":
                        case "datetime2":
                            output = " This value must be a date (You entered: " + value?.ToString() + ") ";
                            DateTime dttemp;
                            return DateTime.TryParse(value?.ToString(), out dttemp);
                        // double parsing accepts exponent forms such as "1e5" and the culture's
                        // NaN and infinity symbols.
                        case "float":
                           
                            output = " This value must be a number (You entered: " + value?.ToString() + ") ";
                            double dtemp;
                            return double.TryParse(value?.ToString(), out dtemp);
                        // decimal.TryParse without a NumberStyles argument rejects exponent forms,
                        // so "1e5" passes the float case but fails here. It does not check the
                        // column's precision or scale.
                        case "money":
                        case "numeric":
                        case "smallmoney":
                        case "decimal":

                            output = " This value must be a number (You entered: " + value?.ToString() + ") ";
                            decimal mtemp;
                            return decimal.TryParse(value?.ToString(), out mtemp);

                        // Any other type name, such as "uniqueidentifier", gives false and leaves
                        // output unchanged.
                        default:
                            return false;
                    }
            

        }

        /// <summary>
        /// Holds one field's result for display: the control name, the message and the icon CSS
        /// classes.
        /// </summary>
        public class ValidationItem
        {
            public string Control { get; set; }
            public string ErrorMessage { get; set; }
            public string ErrorIcon { get; set; }
        }
        /// <summary>
        /// Starts empty, and ValidateSQLData overwrites it but never resets it.
        /// </summary>
        public string output = string.Empty;
        public enum ValidationType { Default, Email, ExistingEmail }
        public enum ValidationErrorIcon { Warning, Error, Success }

        /// <summary>
        /// Default passes text that has at least one non-whitespace character, and Email adds the
        /// format check. Any other value, ExistingEmail included, gives false.
        /// </summary>
        public static bool IsValid(string Data, ValidationType validationType)
        {
            switch (validationType)
            {

                
                case ValidationType.Default:
                    return !string.IsNullOrWhiteSpace(Data);

                case ValidationType.Email:
                    return !string.IsNullOrWhiteSpace(Data) && IsEmailFormat(Data);

                default:
                    return false;
            }
        }
        /// <summary>
        /// MailAddress throws on text it cannot parse, and the catch turns that into false. A
        /// display name followed by an address in angle brackets does parse, but Address is then
        /// only the bracketed part, which differs from the input and gives false.
        /// </summary>
        private static bool IsEmailFormat(string Email)
        {
            try
            {
                MailAddress ma = new MailAddress(Email);
                return ma.Address == Email;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Only Error gets the Bootstrap remove icon; Warning and Success both get the ok icon.
        /// </summary>
        public static ValidationItem GenerateValidationError(string control, string errorMessage,ValidationErrorIcon error)
        {
            return new ValidationItem() {

                Control = control,
                ErrorMessage = errorMessage,
                ErrorIcon = error == ValidationErrorIcon.Error ? "glyphicon glyphicon-remove" : "glyphicon glyphicon-ok"
            };
        }
    }
}
