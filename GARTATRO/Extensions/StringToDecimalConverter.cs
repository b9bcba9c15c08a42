/*
 * Parses a user-entered license price into a decimal using a culture's currency separators. It
 * accepts either the culture's own separator convention or the one with decimal and thousands
 * separators swapped. Negative input, or input that fits neither convention, is rejected with a
 * CustomException.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using GARTATRO.Exceptions;

namespace GARTATRO.Extensions
{
    public class StringToDecimalConverter
    {
        public decimal ConvertPositivePrice(string rawPrice)
        {
            return this.ConvertPositivePrice(rawPrice, CultureInfo.CurrentCulture);
        }

        public decimal ConvertPositivePrice(string rawPrice, CultureInfo culture)
        {
            if (rawPrice.StartsWith("-"))
            {
                throw new CustomException("A license price can't be negative");
            }

            string localCurrencyDecimalSeparator = culture.NumberFormat.CurrencyDecimalSeparator;
            string localCurrencyThousandsSeparator = culture.NumberFormat.CurrencyGroupSeparator;
            // Built up front but thrown only after both readings fail.
            CustomException wrongCurrencyConfigurationException = new CustomException(string.Format("A license price can only contain numbers and the decimal ({0}) and thousand ({1}) seperators for the configured currency {2}!", localCurrencyDecimalSeparator, localCurrencyThousandsSeparator, culture.NumberFormat.CurrencySymbol));

            string licensePrice;

            // Remove all spaces from the price
            string numbersOnly = rawPrice.Trim().Replace(" ", string.Empty);

            if (localCurrencyThousandsSeparator == "’")
            {
                // Normalize apostrophe variants to the configured separator
                numbersOnly = Regex.Replace(numbersOnly, "[\u2018\u0060\u0027]", "\u2019");
            }
            decimal realprice;
            // The parse is checked by round trip rather than by TryParse's return value. The
            // decimal printed in the culture must equal the input with thousands separators and
            // leading zeros removed, plus one zero restored before a leading decimal separator.
            // For example, en-US "0,001,234.50" becomes "1234.50" and matches.
            decimal.TryParse(numbersOnly, NumberStyles.Currency, culture, out realprice);
            string onlynumbers = numbersOnly.Replace(localCurrencyThousandsSeparator, string.Empty);
            licensePrice = onlynumbers.TrimStart('0');
            if (!Regex.IsMatch(licensePrice, @"^\d"))
            {
                licensePrice = "0" + licensePrice; // Don't trim the first 0
            }
            if (realprice.ToString(culture) == licensePrice)
            {
                return realprice;
            }
            else
            {
                // The second reading swaps the decimal and thousands separators through the
                // temporary letter a. For example, en-US input "1.234,50", which the first reading
                // rejects, becomes "1,234.50" and parses to 1234.50. If this round trip also
                // mismatches, the exception is thrown.
                numbersOnly = numbersOnly.Replace(localCurrencyDecimalSeparator, "a").Replace(localCurrencyThousandsSeparator, localCurrencyDecimalSeparator).Replace("a", localCurrencyThousandsSeparator);
                decimal.TryParse(numbersOnly, NumberStyles.Currency, culture, out realprice);
                string onlynumbers_old = numbersOnly.Replace(localCurrencyThousandsSeparator, string.Empty);
                licensePrice = onlynumbers_old.TrimStart('0');
                if (!Regex.IsMatch(licensePrice, @"^\d"))
                {
                    licensePrice = "0" + licensePrice; // Don't trim the first 0
                }
                if (realprice.ToString(culture) == licensePrice)
                {
                    return realprice;
                }
                else
                {
                    throw wrongCurrencyConfigurationException;
                }
            }
        }
    }
}
