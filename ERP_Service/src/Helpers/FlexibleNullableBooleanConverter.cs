/*
 * Reads booleans as leniently as the non-nullable converter and also handles null. A JSON null or
 * an empty string gives null, and a null value is written back as JSON null rather than false.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ERP_Service.Helpers
{
    public class FlexibleNullableBooleanConverter : JsonConverter<bool?>
    {
        public override bool? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // This check runs before the switch, so a null token never reaches the default branch
            // that throws.
            if (reader.TokenType == JsonTokenType.Null)
            {
                return null;
            }

            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                case JsonTokenType.String:
                    string stringValue = reader.GetString();
                    // An empty string maps to null here, whereas the non-nullable converter
                    // throws. A whitespace-only string is not empty, fails every test below and
                    // throws.
                    if (string.IsNullOrEmpty(stringValue))
                    {
                        return null;
                    }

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
                    // As with bool, 0 is false and any other integer is true; for example, 5 gives
                    // true.
                    int intValue = reader.GetInt32();
                    return intValue != 0;
                default:
                    throw new JsonException($"Unable to convert {reader.TokenType} to Boolean.");
            }
        }

        public override void Write(Utf8JsonWriter writer, bool? value, JsonSerializerOptions options)
        {
            if (value.HasValue)
            {
                writer.WriteBooleanValue(value.Value);
            }
            else
            {
                writer.WriteNullValue();
            }
        }
    }
}
