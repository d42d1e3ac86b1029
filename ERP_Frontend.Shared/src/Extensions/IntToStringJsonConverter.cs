/*
 * Reads a JSON string or integer into a string property and always writes the value back as a JSON
 * string.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.Extensions;

public class IntToStringJsonConverter : JsonConverter<string>
{
    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => reader.TokenType switch
        {
            JsonTokenType.String => reader.GetString(),
            JsonTokenType.Number => reader.GetInt32().ToString(),
            _ => throw new JsonException($"Unexpected token parsing string. Token: {reader.TokenType}")
        };

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        => writer.WriteStringValue(value);
}
