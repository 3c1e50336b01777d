/*
 * Serialises a BitArray one way, as a JSON string of 0/1 digits; reading is not supported and
 * throws.
 */
using System.Collections;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.peridect_plus.module.serializer;

public class BitArrayConverter : JsonConverter<BitArray>
{
    public override BitArray Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        throw new NotSupportedException();
    }

    public override void Write(Utf8JsonWriter writer, BitArray value, JsonSerializerOptions options)
    {
        var str = new char[value.Count];
        for (var i = 0; i < value.Count; i++)
            str[i] = value[i] ? '1' : '0';
        // Bits true, false, true become the string "[1,0,1]", not a JSON array, and an empty
        // BitArray gives "[]".
        writer.WriteStringValue("[" + string.Join(',', str) + "]");
    }
}
