/*
 * Serializes any model to indented JSON, using the driver's own converters for BitArray and byte
 * array values, with new options built on each call.
 */
using System.Text.Json;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class JsonSerializerExtension
{
    public static string Serialize<T>(this T model)
    {
        return JsonSerializer.Serialize(model, new  JsonSerializerOptions { Converters = { new serializer.BitArrayConverter(), new serializer.ByteArrayConverter() }, WriteIndented = true});
    }
}
