/*
 * Gives a data item a typed Value over its raw JSON: a read deserializes ValueRaw once and caches
 * it, and a write serializes back, storing null in place of a JSON null token.
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Data
{
    public class DataItem<TValue> : DataItem
    {
        private OptionalValue<TValue> _value;

        public override JToken ValueRaw
        {
            get => base.ValueRaw;
            set
            {
                base.ValueRaw = value;
                _value = default;
            }
        }

        [JsonIgnore]
        public TValue Value
        {
            get => _value.HasValue
                ? _value
                : _value = ValueRaw.FromJson<TValue>();
            set
            {
                _value = value;
                var json = (_value = value).ToJson();
                // Assigning ValueRaw runs the override above, which clears the cache just set, so
                // the next read deserializes again.
                ValueRaw = json.Type != JTokenType.Null
                    ? json
                    : null;
            }
        }
    }
}
