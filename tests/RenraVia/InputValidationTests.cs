/*
 * Pins the messages that InputValidation returns for text, numbers, decimals, ranges, combo box
 * choices and grid cells. An empty string means the input is accepted, and any other string is the
 * message shown. Each InlineData row is one case traced through the checks, so the order in which
 * the checks run shows in which message wins.
 */
using System;
using RenraVia;
using Xunit;

namespace Tests.RenraVia
{
    public class InputValidationTests
    {
        [Theory]
        [InlineData(null, false, "can not be blank")]
        [InlineData("   ", false, "can not be blank")]
        [InlineData("   ", true, "")]
        [InlineData("abcd", true, "must be between 5 to 60 characters long.")]
        [InlineData("abcde", false, "")]
        public void TextValidation_BlankAndLength(string text, bool allowEmpty, string expected)
        {
            // Length limits are 5 and 60. With allowEmpty, blank text passes, but "abcd" still
            // fails the length check.
            Assert.Equal(expected, InputValidation.TextValidation(text, false, allowEmpty, 5, 60));
            // An empty string must give exactly the text of the shared ErrorMessages constant.
            Assert.Equal(ErrorMessages.EmptyStringErrMessage, InputValidation.TextValidation("", false, false, 5, 60));
        }

        [Fact]
        public void TextValidation_UpperBoundIsInclusive()
        {
            // 60 characters passes and 61 fails, so the upper bound is inclusive.
            Assert.Equal("", InputValidation.TextValidation(new string('x', 60), false, false, 5, 60));
            Assert.Equal("must be between 5 to 60 characters long.", InputValidation.TextValidation(new string('x', 61), false, false, 5, 60));
        }

        [Fact]
        public void NumberValidation_OnlyBlankIsRefused()
        {
            Assert.Equal("can not be blank", InputValidation.NumberValidation(" ", true, true, true, true));
            // "abc" passes with every flag false, so only blank input is refused.
            Assert.Equal("", InputValidation.NumberValidation("abc", true, false, false, false));
        }

        [Theory]
        [InlineData(".", true, true, true, "Invalid input.")]
        [InlineData("", false, true, true, "Can not be blank.")]
        [InlineData("", true, false, false, "")]
        [InlineData("0.00", true, false, true, "Can not be 0.")]
        [InlineData("0", true, true, false, "")]
        [InlineData("-1.5", true, true, false, "Can not be negative or less than 0.")]
        [InlineData("-1.5", true, true, true, "")]
        [InlineData("2.5", false, false, false, "")]
        [InlineData("-", true, true, true, "Invalid input.")]
        [InlineData("abc", true, true, true, "Invalid input.")]
        public void DecimalValidation_Branches(string input, bool allowEmpty, bool allowZero, bool allowNegative, string expected)
        {
            // "." and "-" count as invalid rather than zero. "0.00" is refused as zero even when
            // negatives are allowed, and "-1.5" passes only with allowNegative.
            Assert.Equal(expected, InputValidation.DecimalValidation(input, allowEmpty, allowZero, allowNegative));
        }

        [Theory]
        [InlineData("1", "")]
        [InlineData("10", "")]
        [InlineData("0.99", "value should be in the range of 1-10")]
        [InlineData("10.01", "value should be in the range of 1-10")]
        public void DecimalRangeValidation_BoundsInclusive(string input, string expected)
        {
            // Both ends, 1 and 10, pass, and 0.99 and 10.01 fail.
            Assert.Equal(expected, InputValidation.DecimalRangeValidation(input, 1m, 10m));
        }

        [Theory]
        [InlineData(-1, "select one of the given options.")]
        [InlineData(0, "")]
        public void ComboBoxValidation_NoSelection(int index, string expected)
        {
            // An index of -1 means nothing is selected.
            Assert.Equal(expected, InputValidation.ComboBoxValidation(index));
        }

        [Theory]
        [InlineData(null, false, "Can not be empty.")]
        [InlineData(" ", true, "")]
        [InlineData("abcdef", false, "Enter less than 5 characters.")]
        [InlineData("abcde", false, "")]
        public void ValidateStringCell_EmptyAndLength(object cell, bool allowEmpty, string expected)
        {
            // The maximum is 5, so "abcdef" fails and "abcde" passes. " " passes as empty when
            // allowEmpty is set.
            Assert.Equal(expected, InputValidation.ValidateStringCell(cell, allowEmpty, 5));
        }

        [Theory]
        [InlineData(null, false, true, "Can not be empty.")]
        [InlineData("", true, true, "")]
        [InlineData(0, true, false, "Can not be 0")]
        [InlineData(0.5, true, true, "Enter value greater than 1.00")]
        [InlineData(100.25, true, true, "Enter value less than 99.50")]
        [InlineData(50, false, false, "")]
        [InlineData("12,5 Rs", true, true, "Enter valid number.")]
        public void ValidateDecimalCell_Branches(object cell, bool allowEmpty, bool allowZero, string expected)
        {
            // The bounds are 1 and 99.5, and the messages show them with two decimals. "12,5 Rs"
            // does not parse as a number.
            Assert.Equal(expected, InputValidation.ValidateDecimalCell(cell, allowEmpty, allowZero, 1m, 99.5m));
        }

        [Fact]
        public void ValidateDecimalCell_ZeroCheckedBeforeRange()
        {
            // 0 fails both the zero check and the lower bound, and the zero message wins.
            Assert.Equal("Can not be 0", InputValidation.ValidateDecimalCell(0m, false, false, 1m, 10m));
        }

        [Theory]
        [InlineData(null, false, true, "Can not be empty.")]
        [InlineData(" ", true, true, "")]
        [InlineData(0, true, false, "Can not be 0")]
        [InlineData(0, true, true, "Enter value greater than 1")]
        [InlineData(1001, true, true, "Enter value less than 1000")]
        [InlineData("1000", true, true, "")]
        [InlineData(10.0, true, true, "")]
        [InlineData("ten", true, true, "Enter valid whole number.")]
        [InlineData("2.5", true, true, "Enter valid whole number.")]
        [InlineData(2.5, true, true, "Enter valid whole number.")]
        public void ValidateIntegerCell_Branches(object cell, bool allowEmpty, bool allowZero, string expected)
        {
            // 1000 at the bound passes. The double 10.0 counts as whole, while 2.5 and "2.5" do
            // not. The messages show the bounds with no decimals.
            Assert.Equal(expected, InputValidation.ValidateIntegerCell(cell, allowEmpty, allowZero, 1, 1000));
        }

        [Theory]
        [InlineData(null, false, "Can not be empty.")]
        [InlineData("", true, "")]
        [InlineData("127", false, "Enter valid expiry MM/YY.")]
        [InlineData("12-30", false, "Enter valid expiry MM/YY.")]
        [InlineData("00/30", false, "Enter valid month between 1-12")]
        [InlineData("0/300", false, "Enter valid month between 1-12")]
        [InlineData("13/30", false, "Enter valid month between 1-12")]
        [InlineData("12/3", false, "Enter a valid year YY")]
        [InlineData("12/10", false, "Can not enter past year.")]
        [InlineData("1/99", false, "")]
        [InlineData("12/99/01", false, "")]
        [InlineData("/300", false, "Enter valid month between 1-12")]
        [InlineData("ab/30", false, "Enter valid month between 1-12")]
        [InlineData("12/ab", false, "Enter a valid year YY")]
        public void ValidateExpiryCell_Branches(object cell, bool allowEmpty, string expected)
        {
            // Month is checked before year, so "0/300" fails on the month. A one-digit month like
            // "1/99" passes, one-digit years fail, and parts after a second slash are not checked.
            Assert.Equal(expected, InputValidation.ValidateExpiryCell(cell, allowEmpty));
        }

        [Fact]
        public void ValidateExpiryCell_AnyMonthOfCurrentYearIsAccepted()
        {
            // January of the current year passes even late in the year, so only the year is
            // compared with today.
            string yy = (DateTime.Today.Year % 100).ToString("00");
            Assert.Equal("", InputValidation.ValidateExpiryCell("01/" + yy, false));
        }
    }
}
