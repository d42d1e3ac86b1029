/*
 * Formats decimals as money text with invariant-culture separators, an optional currency prefix,
 * and a fixed or trimmed number of decimals; null values format as zero.
 */
using System.Globalization;
using System.Linq;

namespace ERP_Frontend.Shared.Extensions
{
    public static class DecimalExtensions
    {
        public static string ToMoney(this decimal value, int digits = 2, bool removeTrailingZeros = false)
        {
            return FormatMoney(value, "", digits, removeTrailingZeros);
        }

        public static string ToMoney(this decimal? value, int digits = 2, bool removeTrailingZeros = false)
        {
            return FormatMoney(value ?? 0, "", digits, removeTrailingZeros);
        }

        public static string ToMoney(this decimal value, string currencySymbol, int digits = 2, bool removeTrailingZeros = false)
        {
            return FormatMoney(value, currencySymbol, digits, removeTrailingZeros);
        }

        public static string ToMoney(this decimal? value, string currencySymbol, int digits = 2, bool removeTrailingZeros = false)
        {
            return FormatMoney(value ?? 0, currencySymbol, digits, removeTrailingZeros);
        }
        private static string FormatMoney(decimal value, string currencySymbol, int digits, bool removeTrailingZeros)
        {
            // Example: 1234.5 with digits 2 gives "1,234.50". With removeTrailingZeros it gives
            // "1,234.5", and 1234 gives "1,234" with no decimal point.
            var zeroPattern = removeTrailingZeros
                ? new string('#', digits)
                : new string('0', digits);

            var format = string.IsNullOrEmpty(currencySymbol)
                ? $"###,##0.{zeroPattern}"
                : $"{string.Concat(currencySymbol.Select(c => "\\" + c))} ###,##0.{zeroPattern}";

            return value.ToString(format, CultureInfo.InvariantCulture.NumberFormat);
        }

        public static int ToInt(this decimal value)
        {
            // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2. Values outside the
            // int range throw OverflowException.
            return (int)value;
        }
    }
}
