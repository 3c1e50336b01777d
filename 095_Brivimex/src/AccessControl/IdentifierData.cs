/*
 * Holds the PIN carried in an identifier's "data" JSON object.
 */
using Newtonsoft.Json;

namespace Brivimex.AccessControl
{
    public class IdentifierData
    {
        [JsonProperty(PropertyName = "pin")]
        public string Pin { get; set; }
    }
}
