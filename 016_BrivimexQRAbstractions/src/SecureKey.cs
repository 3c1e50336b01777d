/*
 * Wraps one key string serialized as the JSON property "key"; the empty constructor leaves it
 * null.
 */
using Newtonsoft.Json;

namespace Brivimex.QR.Abstractions
{
    public class SecureKey
    {
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }

        public SecureKey()
        { }

        public SecureKey(string key)
        {
            Key = key;
        }
    }
}
