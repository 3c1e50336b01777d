/*
 * Reads a collection property tolerantly: a token that is not an array, such as a string or
 * object, is skipped and yields an empty list, while a real array deserializes normally with the
 * same options. On write the collection is serialized as a plain sequence.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.client;

public class SkipCorruptedArrayJsonConverter<T> : JsonConverter<ICollection<T>>
{
    public override ICollection<T>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartArray) {
            reader.Skip();
            return new List<T>();
        }

        var result = JsonSerializer.Deserialize<ICollection<T>>(ref reader, options);
        return result ?? new List<T>();
    }

    public override void Write(Utf8JsonWriter writer, ICollection<T>? value, JsonSerializerOptions options) =>
        JsonSerializer.Serialize<IEnumerable<T>?>(writer, value, options);
}
