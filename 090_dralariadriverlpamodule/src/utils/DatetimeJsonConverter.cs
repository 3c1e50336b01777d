/*
 * Reads and writes DateTime as JSON strings in the fixed form yyyy-MM-dd HH:mm:ss with invariant
 * culture, so the text does not depend on the machine locale.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.utils;

public class DatetimeJsonConverter : JsonConverter<DateTime>
{
    private const string _format = "yyyy-MM-dd HH:mm:ss";
    
    public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        try
        {
            if (reader.TokenType == JsonTokenType.String)
            {
                string? dateStr = reader.GetString();
            
                return DateTime.ParseExact(
                    dateStr,
                    _format,
                    System.Globalization.CultureInfo.InvariantCulture
                );
            }
            
            // Any non-string token, such as a number or null, is rejected here; this JsonException
            // is not a FormatException, so it passes the catch below unchanged.
            throw new JsonException($"Expected string token for DateTime, got {reader.TokenType}");
        }
        catch (FormatException ex)
        {
            throw new JsonException($"Invalid date format. Expected: yyyy-MM-dd HH:mm:ss", ex);
        }
    }

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        // Fractional seconds are dropped, so 12:30:45.678 is written as 12:30:45.
        writer.WriteStringValue(value.ToString(_format, System.Globalization.CultureInfo.InvariantCulture));
    }
}
