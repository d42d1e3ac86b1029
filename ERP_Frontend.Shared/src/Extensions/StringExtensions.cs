/*
 * Parses loosely formatted date and number text and tidies strings for display. ToDateTime walks
 * an ordered list of format settings and tries each through convertStringToDateTime; for date-only
 * entries, getDateOnly first cuts a date substring out of the text. The first success wins, and if
 * every entry fails the result is DateTime.MinValue, not an exception. NormalizeDecimalInput
 * rewrites comma- or dot-separated numbers into invariant dot-decimal text, which
 * FormatDecimalWithoutTrailingZeros can then read. The other helpers are independent text
 * utilities.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace ERP_Frontend.Shared.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Callers must treat DateTime.MinValue as "not a date". A null value gets past the three
        /// exact formats but then reaches Regex.Match in the first date-only entry, which throws
        /// ArgumentNullException.
        /// </summary>
        public static DateTime ToDateTime(this string value)
        {
            // Order matters: whole-string exact formats come before the date-only entries, which
            // ignore surrounding text. getDateOnly tries both the dash and the slash pattern, so
            // the fourth entry can already pick up a slash date and hand it to culture-dependent
            // parsing. Example: "15-03-2024" matches the first entry, while "Fecha 15-03-2024"
            // falls through to the fourth.
            var dateTimeSettings = new List<DateTimeSettings>
            {
                new DateTimeSettings { dateFormat = "dd-MM-yyyy", dateOnly = false},
                new DateTimeSettings { dateFormat = "dd-MM-yyyy hh:mm:ss tt", dateOnly = false },
                new DateTimeSettings { dateFormat = "dd/MM/yyyy", dateOnly = false},
                new DateTimeSettings { dateFormat = "dd-MM-yyyy", dateOnly = true },
                new DateTimeSettings { dateFormat = "dd/MM/yyyy", dateOnly = true }
            };

            DateTime? result = DateTime.MinValue;

            foreach (DateTimeSettings item in dateTimeSettings)
            {
                result = convertStringToDateTime(value, item.dateFormat, item.dateOnly);

                if (result != null) break;
            }

            return result ?? DateTime.MinValue;
        }

        /// <summary>
        /// Returns null rather than throwing, so the caller can move on to the next format.
        /// </summary>
        private static DateTime? convertStringToDateTime(string value, string inputFormat, bool dateOnly)
        {
            if (dateOnly)
            {
                value = getDateOnly(value);

                if (string.IsNullOrEmpty(value))
                    return null;
            }


            // hh with tt reads a 12-hour clock with an AM or PM marker, so "15-03-2024 02:30:00
            // PM" parses to 14:30.
            if (DateTime.TryParseExact(value, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
                return result;
            else
            {
                if (dateOnly)
                {
                    // This fallback runs only for extracted dates and uses the current culture. A
                    // one-digit day or month such as "5-3-2024" fails the two-digit exact format
                    // and is read here by local conventions.
                    if (DateTime.TryParse(value, out result))
                        return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the first dash-shaped date, else the first slash-shaped date, else an empty
        /// string. Day and month may have one or two digits, and the match is not checked for being
        /// a real date.
        /// </summary>
        private static string getDateOnly(string value)
        {
            string[] dateFormats = new[]
            {
                @"(\d{1,2}-\d{1,2}-\d{4})",  // Para fechas dd-MM-yyyy
                @"(\d{1,2}/\d{1,2}/\d{4})"   // Para fechas dd/MM/yyyy
            };

            foreach (string format in dateFormats)
            {
                var match = Regex.Match(value, format);
                if (match.Success) return match.Groups[1].Value;
            }

            return string.Empty;
        }

        #region Clases
        class DateTimeSettings
        {
            public string dateFormat { get; set; }
            public bool dateOnly { get; set; }
        }
        #endregion

        /// <summary>
        /// Formats a decimal number as a string with no trailing zeros, up to a specified maximum number of decimal places.
        /// </summary>
        /// <param name="number">The number to format, as a string.</param>
        /// <param name="maxDecimalPlaces">The maximum number of decimal places to display; defaults to 2 if not specified.</param>
        /// <returns>The formatted number as a string with no trailing zeros, or the original string if parsing fails.</returns>
        public static string FormatDecimalWithoutTrailingZeros(this string number, int maxDecimalPlaces = 2)
        {
            // NumberStyles.Any under the invariant culture takes the comma as a group separator,
            // so "1,5" reads as 15. Comma-decimal text needs NormalizeDecimalInput first.
            if (decimal.TryParse(number, NumberStyles.Any, CultureInfo.InvariantCulture, out var decimalValue))
            {
                // With the default of 2 the format is "0.##": "12.3400" gives "12.34" and "5.000"
                // gives "5".
                var format = "0." + new string('#', maxDecimalPlaces);
                return decimalValue.ToString(format, CultureInfo.InvariantCulture);
            }

            return number;
        }

        /// <summary>
        /// Extracts a numeric code from text matching the pattern "Código [number]".
        /// </summary>
        /// <param name="input">The input text to extract the code from.</param>
        /// <returns>The extracted code as a string, or an empty string if no code is found.</returns>
        public static string ExtractCodigo(this string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return string.Empty;

            try
            {
                // IgnoreCase also accepts forms such as "CÓDIGO", and only the first match counts.
                // The digits must end at a word boundary, so "Código 12a" yields nothing, while
                // "Producto Código 4521 agotado" yields "4521".
                var match = Regex.Match(input, @"\b[Cc]ódigo\s+(\d+)\b",
                                         RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                return match.Success ? match.Groups[1].Value : string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Truncates a string to the specified maximum length, adding ellipsis if needed.
        /// </summary>
        /// <param name="value">The string to truncate.</param>
        /// <param name="maxLength">The maximum length of the resulting string.</param>
        /// <returns>Returns the truncated string with ellipsis, or an empty string if the input is empty.</returns>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value) || maxLength <= 0)
            {
                return string.Empty;
            }

            if (value.Length <= maxLength)
            {
                return value;
            }

            // Up to a limit of 10 the text is cut without an ellipsis. Longer limits keep
            // maxLength - 3 characters plus "...", so the result never exceeds maxLength. Example:
            // 15 characters with a limit of 12 gives 9 characters plus "...".
            if (maxLength <= 10)
            {
                // Para longitudes muy cortas, no añadimos puntos suspensivos
                return value.Substring(0, maxLength);
            }

            // Para textos más largos, añadimos los puntos suspensivos
            return value.Substring(0, maxLength - 3) + "...";
        }
        
        /// <summary>
        /// Returns NULL if string is empty or has only white space, otherwise same string
        /// </summary>
        /// <param name="value">String evalueted</param>
        public static string? NullIfWhiteSpace(this string value) => String.IsNullOrWhiteSpace(value) ? null : value;
        
        /// <summary>
        /// Appends a value to the current string if the value is not null or whitespace.
        /// </summary>
        /// <remarks>
        /// This method allows for the optional insertion of a separator between the existing string and the appended value. 
        /// If both the source and value are provided, the value will be appended to the source, separated by the specified 
        /// separator if it is provided.
        /// </remarks>
        /// <param name="source">The original string to which the value may be appended.</param>
        /// <param name="value">The string value to append; if this value is null or whitespace, it will not be appended.</param>
        /// <param name="separator">An optional string separator to insert between the source and the value.</param>
        /// <returns>
        /// Returns the original string with the specified value appended if it is not null or whitespace. 
        /// If the value is null or whitespace, the original string is returned unchanged. If the original string is 
        /// null, an empty string is returned.
        /// </returns>
        public static string AppendIfNotNullOrWhiteSpace(this string source, string value, string separator = null)
        {
            if (String.IsNullOrWhiteSpace(value)) return source ?? string.Empty;
            // An empty source returns only the value, so no leading separator appears: ("", "Apto
            // 2", ", ") gives "Apto 2", while ("Calle 1", "Apto 2", ", ") gives "Calle 1, Apto 2".
            if (string.IsNullOrEmpty(source)) return value;
            if (!string.IsNullOrEmpty(separator)) return $"{source}{separator}{value}";

            return source + value;
        }
        
        /// <summary>
        /// Normaliza un string de número para parsearse a decimal con CultureInfo.InvariantCulture.
        /// - Limpia los espacios (incluyendo NBSP)
        /// - Detecta si usa coma como decimal o como separador de miles y se ajusta preferentemente
        /// </summary>
        /// <param name="inputRaw">El texto</param>
        public static string NormalizeDecimalInput(this string inputRaw)
        {
            string input = (inputRaw ?? string.Empty).Trim();

            if (string.IsNullOrWhiteSpace(input))
                return string.Empty;

            // Quitar NBSP y espacios regulares usados como separador de miles
            input = input.Replace("\u00A0", " ");
            // Every space is removed, not only group separators: "1 234,56" becomes "1234,56".
            input = input.Replace(" ", "");

            bool hasComma = input.Contains(',');
            bool hasDot = input.Contains('.');

            // Caso 1: Tiene ambos separadores: uno es decimal, el otro es de miles
            if (hasComma && hasDot)
            {
                // Whichever separator appears last is taken as the decimal point. "1.234,56" loses
                // its dots and its comma becomes a dot, giving "1234.56"; "1,234.56" loses its
                // commas.
                if (input.LastIndexOf(',') > input.LastIndexOf('.'))
                {
                    // Coma al final -> coma es decimal
                    input = input.Replace(".", ""); // quitar miles
                    var lastComma = input.LastIndexOf(',');
                    input = input.Remove(lastComma, 1).Insert(lastComma, ".");
                }
                else
                {
                    // Punto al final -> punto es decimal
                    input = input.Replace(",", ""); // quitar miles
                }
            }
            // Caso 2: Solo tiene coma
            else if (hasComma)
            {
                // Formato americano (ej: 5,080,000) -> coma como miles
                var partesComa = input.Split(',');
                // Commas count as thousands separators only when every part is all digits and
                // every part after the first has exactly three digits. So "5,080,000" gives
                // "5080000", and "1,234" gives "1234", not 1.234. "12,5" gives "12.5". A leading
                // minus is allowed on the first part, so "-1,234" gives "-1234".
                if (partesComa.Length > 1 && partesComa.Skip(1).All(p => p.Length == 3) && partesComa[0].TrimStart('-').All(char.IsDigit) && partesComa.Skip(1).All(p => p.All(char.IsDigit)))
                {
                    // Asumir que son separadores de miles
                    input = input.Replace(",", "");
                }
                else
                {
                    // Caso normal -> tratar como decimal
                    if (partesComa.Length == 1)
                    {
                        return input;
                    }

                    // All commas but the last are dropped, and the last becomes the point: "1,2,3"
                    // gives "12.3".
                    string intPart = string.Join("", partesComa.Take(partesComa.Length - 1));
                    string decPart = partesComa.Last();
                    input = intPart + "." + decPart;
                }

                return input;

            }

            return input;
        }
    }
}
