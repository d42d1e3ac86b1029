/*
 * Reads int? from a JSON number, a numeric string, a blank string or null, and writes either a
 * number or null.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.Extensions;

public class NullableIntConverter : JsonConverter<int?>
{
    public override int? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.String)
        {
            var s = reader.GetString();
            // Empty or whitespace strings read as null; "12" reads as 12; "abc" throws
            // JsonException.
            if (string.IsNullOrWhiteSpace(s)) return null;
            if (int.TryParse(s, out var i)) return i;
            throw new JsonException($"Cannot convert \"{s}\" to int.");
        }
        // Numbers with a fraction, such as 1.5, throw from GetInt32 instead of being rounded.
        if (reader.TokenType == JsonTokenType.Number) return reader.GetInt32();
        if (reader.TokenType == JsonTokenType.Null) return null;
        throw new JsonException($"Unexpected token parsing int?. Token: {reader.TokenType}");
    }

    public override void Write(Utf8JsonWriter writer, int? value, JsonSerializerOptions options)
    {
        if (value.HasValue) writer.WriteNumberValue(value.Value);
        else writer.WriteNullValue();
    }
}
