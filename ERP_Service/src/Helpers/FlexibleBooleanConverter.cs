/*
 * Reads JSON booleans that may arrive as true/false literals, strings or numbers, and always
 * writes a plain JSON boolean.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ERP_Service.Helpers
{
    public class FlexibleBooleanConverter : JsonConverter<bool>
    {
        public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                // bool.TryParse takes strings like "True" or " false ". "1" falls through to true
                // and "0" to false. "yes" or an empty string throws JsonException.
                case JsonTokenType.String:
                    string stringValue = reader.GetString();
                    if (bool.TryParse(stringValue, out bool result))
                    {
                        return result;
                    }
                    else if (stringValue == "1" || stringValue?.ToLower() == "true")
                    {
                        return true;
                    }
                    else if (stringValue == "0" || stringValue?.ToLower() == "false")
                    {
                        return false;
                    }
                    throw new JsonException($"Unable to convert \"{stringValue}\" to Boolean.");
                case JsonTokenType.Number:
                    // Any nonzero integer is true, e.g. 2 or -1. A fractional or out-of-range
                    // number makes GetInt32 throw.
                    int intValue = reader.GetInt32();
                    return intValue != 0;
                // Null, arrays and objects land here, so a JSON null cannot become a non-nullable
                // bool.
                default:
                    throw new JsonException($"Unable to convert {reader.TokenType} to Boolean.");
            }
        }

        public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options)
        {
            writer.WriteBooleanValue(value);
        }
    }
}
