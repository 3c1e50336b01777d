/*
 * Writes byte arrays as a JSON string of decimal values, so {1, 255} becomes "[1,255]" instead of
 * the serializer's default base64; reading throws NotSupportedException.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.peridect_plus.module.serializer;

public class ByteArrayConverter : JsonConverter<byte[]>
{
    public override byte[] Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        throw new NotSupportedException();
    }

    public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
    {
        writer.WriteStringValue("[" + string.Join(',', value.Select(x => x)) + "]");
    }
}
