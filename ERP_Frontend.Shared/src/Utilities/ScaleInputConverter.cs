using System.Globalization;

namespace ERP_Frontend.Shared.Utilities
{
    public class ScaleInputConverter
    {
        /// <summary>
        /// Blank input reads as weight 0 instead of an error.
        /// </summary>
        public static decimal getDecimalValue(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return 0;

            // Limpia espacios o caracteres como \r\n si tu balanza los envía al final
            var cleaned = input.Trim().Replace("\r", "").Replace("\n", "");

            // Intenta convertir
            if (decimal.TryParse(cleaned, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal value))
            {
                return value;
            }
            else
            {
                // Any text that is not a number throws instead of returning 0.
                throw new FormatException($"El string '{input}' | {cleaned} no tiene un formato válido para un número decimal.");
            }
        }
    }
}
