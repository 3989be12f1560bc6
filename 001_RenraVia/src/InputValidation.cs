namespace RenraVia
{
    using System;
    using System.Linq;

    /// <summary>
    /// The input validation class.
    /// </summary>
    internal class InputValidation
    {
        #region "Methods"

        /// <summary>
        /// This method is used to validate a input string.
        /// </summary>
        /// <param name="inputText">Input text</param>
        /// <param name="allowTextOnly">bool allowTextOnly</param>
        /// <param name="allowEmptyOrNullText">bool allowEmptyOrNull</param>
        /// <param name="minLength">Text minimum Length</param>
        /// <param name="maxLength">Text maximum Length</param>
        /// <returns>Returns a string message</returns>
        public static string TextValidation(string inputText, bool allowTextOnly, bool allowEmptyOrNullText, int minLength, int maxLength)
        {
            // Whitespace-only text counts as empty, so its length is never checked against
            // minLength.
            if (string.IsNullOrWhiteSpace(inputText))
            {
                if (allowEmptyOrNullText)
                    return string.Empty;
                else
                    return ErrorMessages.EmptyStringErrMessage;
            }
            else if (inputText.Length >= minLength && inputText.Length <= maxLength)
            {
                return string.Empty;
            }
            else
            {
                return "must be between " + minLength + " to " + maxLength + " characters long.";
            }
        }

        /// <summary>
        /// This method is used to validate a input string.
        /// </summary>
        /// <param name="inputNumber">Input number text</param>
        /// <param name="allowNumberOnly">bool allowNumberOnly</param>
        /// <param name="allowEmptyOrNull">bool allowEmptyOrNull</param>
        /// <param name="allowZero">bool allowZero</param>
        /// <param name="allowNegative">bool allowNegative</param>
        /// <returns>Returns a string message</returns>
        public static string NumberValidation(string inputNumber, bool allowNumberOnly, bool allowEmptyOrNull, bool allowZero, bool allowNegative)
        {
            // Blank input always returns the blank message, whatever the flags. Any other text
            // returns an empty message.
            if (string.IsNullOrWhiteSpace(inputNumber))
            {
                return ErrorMessages.EmptyStringErrMessage;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This method is used to validate a input string.
        /// </summary>
        /// <param name="inputDecimal">Input decimal text</param>
        /// <param name="allowEmptyOrNull">bool allowEmptyOrNull</param>
        /// <param name="allowZero">bool allowZero</param>
        /// <param name="allowNegative">bool allowNegative</param>
        /// <returns>Returns a string message</returns>
        public static string DecimalValidation(string inputDecimal, bool allowEmptyOrNull, bool allowZero, bool allowNegative)
        {
            decimal number;
            // A lone "." and any other text that is not a number are rejected before the branches below.
            if (inputDecimal == ".")
            {
                return "Invalid input.";
            }

            if (string.IsNullOrWhiteSpace(inputDecimal))
            {
                if (!allowEmptyOrNull)
                    return "Can not be blank.";
            }
            else if (!decimal.TryParse(inputDecimal, out number))
            {
                return "Invalid input.";
            }
            else if (number == 0)
            {
                if (!allowZero)
                    return "Can not be 0.";
            }
            else if (number < 0)
            {
                if (!allowNegative)
                    return "Can not be negative or less than 0.";
            }

            return string.Empty;
        }

        /// <summary>
        /// This method is used to validate a input number is within given range.
        /// </summary>
        /// <param name="inputDecimal">Input decimal text</param>
        /// <param name="minValue">Minimum allowed value</param>
        /// <param name="maxValue">Maximum allowed value</param>
        /// <returns>Returns a string message</returns>
        public static string DecimalRangeValidation(string inputDecimal, decimal minValue, decimal maxValue)
        {
            // Both bounds are inclusive, so a value equal to minValue or maxValue passes.
            if (Convert.ToDecimal(inputDecimal) < minValue || Convert.ToDecimal(inputDecimal) > maxValue)
                return $"value should be in the range of {minValue}-{maxValue}";
            else
                return string.Empty;
        }

        /// <summary>
        /// This method is used to validate combo box selection.
        /// </summary>
        /// <param name="selectedIndex">Selected item index</param>
        /// <returns>Returns a string message</returns>
        public static string ComboBoxValidation(int selectedIndex)
        {
            // A selected index of -1 means no item is chosen in the combo box.
            if (selectedIndex < 0)
            {
                return "select one of the given options.";
            }

            return string.Empty;
        }

        /// <summary>
        /// This method is used to validate a string cell.
        /// </summary>
        /// <param name="cellValue">Cell string value</param>
        /// <param name="allowEmptyCell">Whether to allow empty cell?</param>
        /// <param name="maxLength">Maximum allowed characters</param>
        /// <returns>Returns a string message</returns>
        public static string ValidateStringCell(object cellValue, bool allowEmptyCell, int maxLength)
        {
            // Convert.ToString turns a null cell into an empty string, so null and whitespace-only
            // cells are both treated as empty.
            if (string.IsNullOrWhiteSpace(Convert.ToString(cellValue)))
            {
                if (!allowEmptyCell)
                    return "Can not be empty.";
                else
                    return string.Empty;
            }
            else if (Convert.ToString(cellValue).Length > maxLength)
                return "Enter less than " + maxLength + " characters.";
            else
                return string.Empty;
        }

        /// <summary>
        /// This method is used to validate a decimal cell.
        /// </summary>
        /// <param name="cellValue">here type can be decimal,double</param>
        /// <param name="allowEmptyCell">true or false</param>
        /// <param name="allowZero">true or false</param>
        /// <param name="minVal">decimal value</param>
        /// <param name="maxVal">decimal value</param>
        /// <returns>Returns a string message</returns>
        public static string ValidateDecimalCell(object cellValue, bool allowEmptyCell, bool allowZero, decimal minVal, decimal maxVal)
        {
            decimal cellData;

            // Null and whitespace-only cells take the empty path and are never converted.
            if (string.IsNullOrWhiteSpace(Convert.ToString(cellValue)))
            {
                if (!allowEmptyCell)
                    return "Can not be empty.";
                else
                    return string.Empty;
            }
            else
            {
                // The zero test runs before the range tests, so a zero outside the range still
                // reports the zero message. Text that is not a number is reported, not converted.
                try
                {
                    cellData = Convert.ToDecimal(cellValue);
                }
                catch (FormatException)
                {
                    return "Enter valid number.";
                }
                if (!allowZero && cellData == 0)
                    return "Can not be 0";
                else if (cellData < minVal)
                    return "Enter value greater than " + string.Format("{0:###0.00}", minVal);
                else if (cellData > maxVal)
                    return "Enter value less than " + string.Format("{0:###0.00}", maxVal);
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// This method is used to validate a integer cell.
        /// </summary>
        /// <param name="cellValue">Cell value</param>
        /// <param name="allowEmptyCell">true or false</param>
        /// <param name="allowZero">true or false</param>
        /// <param name="minVal">integer value</param>
        /// <param name="maxVal">integer value</param>
        /// <returns>Returns a string message</returns>
        public static string ValidateIntegerCell(object cellValue, bool allowEmptyCell, bool allowZero, int minVal, int maxVal)
        {
            int cellData;

            if (string.IsNullOrWhiteSpace(Convert.ToString(cellValue)))
            {
                if (!allowEmptyCell)
                    return "Can not be empty.";
                else
                    return string.Empty;
            }
            else
            {
                // The cell value must read as a whole number, then it is checked for zero first
                // and then against the range.
                if (!int.TryParse(Convert.ToString(cellValue), out cellData))
                    return "Enter valid whole number.";
                if (!allowZero && cellData == 0)
                    return "Can not be 0";
                else if (cellData < minVal)
                    return "Enter value greater than " + string.Format("{0:###0}", minVal);
                else if (cellData > maxVal)
                    return "Enter value less than " + string.Format("{0:###0}", maxVal);
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// This method is used to validate a expiry string cell.
        /// </summary>
        /// <param name="cellValue">Cell string value</param>
        /// <param name="allowEmptyCell">Whether to allow empty cell?</param>
        /// <returns>Returns a string message</returns>
        public static string ValidateExpiryCell(object cellValue, bool allowEmptyCell)
        {
            // The text is converted once and reused for every check below.
            string cellData = Convert.ToString(cellValue);
            if (string.IsNullOrWhiteSpace(cellData))
            {
                if (!allowEmptyCell)
                    return "Can not be empty.";
                else
                    return string.Empty;
            }

            // At least four characters and a slash are required before splitting, so "1/27" gets
            // through while "127" is rejected here.
            if (cellData.Length < 4 || !cellData.Contains('/'))
                return "Enter valid expiry MM/YY.";

            string month, year;
            int monthNumber, yearNumber;
            // Splitting on '/' gives "12" and "27" for "12/27". Any part after a second slash is
            // not read.
            month = cellData.Split('/')[0];
            year = cellData.Split('/')[1];
            // The month must be a number from 1 to 12.
            if (!int.TryParse(month, out monthNumber) || monthNumber < 1 || monthNumber > 12)
                return "Enter valid month between 1-12";
            // A single-digit year is refused so that the "20" prefix below always yields a year in
            // the 2000s, and so is a year that is not a number.
            if (year.Length == 1 || !int.TryParse("20" + year, out yearNumber))
                return "Enter a valid year YY";

            // Prefixing "20" turns a two-digit year into a full year, e.g. "27" becomes 2027. Only
            // the year is compared with today's year, so any month in the current year is
            // accepted.
            if (yearNumber < DateTime.Today.Year)
                return "Can not enter past year.";

            return string.Empty;
        }
        #endregion
    }
}
