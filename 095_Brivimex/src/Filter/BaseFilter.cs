/*
 * Base for filters with a free-text search string sent as JSON "search".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Brivimex.Filter
{
    public abstract class BaseFilter
    {
        [JsonProperty(PropertyName = "search")]
        public string Search { get; set; }
    }
 }
