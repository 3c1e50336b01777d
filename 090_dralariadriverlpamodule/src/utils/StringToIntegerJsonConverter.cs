/*
 * Maps int values to and from JSON strings: reading accepts only a string token holding an
 * integer, and writing emits the number quoted, e.g. 7 becomes "7".
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.utils;

internal class StringToIntegerJsonConverter : JsonConverter<int>
{
    public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.String)
        {
            var stringValue = reader.GetString();

            if (string.IsNullOrEmpty(stringValue))
                throw new ArgumentException("Can not to convert null or empty string to integer");

            // Text that is not an integer or is out of range, such as "3000000000", falls through
            // to InvalidOperationException.
            if (Int32.TryParse(stringValue, out var integer))
                return integer;

            throw new InvalidOperationException($"Can not to convert string = {stringValue} to integer");
        }

        // A plain JSON number token, e.g. 5, is rejected too.
        throw new ArgumentException($"Can not convert token with type = {reader.TokenType}");   
    }

    public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString());  
    }
}
