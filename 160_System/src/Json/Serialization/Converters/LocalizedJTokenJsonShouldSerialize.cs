/*
 * Returns false when a LocalizedJToken holds no values, marking it as empty for serialization.
 */
using Newtonsoft.Json.Linq;

namespace System.Json.Serialization.Converters
{
    internal class LocalizedJTokenJsonShouldSerialize<T> : JsonShouldSerialize<LocalizedJToken<T>> where T : JToken
    {
        public override bool ShouldSerialize(LocalizedJToken<T> value) => value.Values.IsNotEmpty();
    }
}
