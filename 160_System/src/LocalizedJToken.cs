/*
 * Holds one JSON value per culture, with SetValue mapping a missing culture to the invariant one
 * and a null value to removal. LocalizedJObject adds a fluent builder and a deep Clone, and its
 * attributes route JSON handling to dedicated converter and should-serialize classes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Json.Serialization;
using System.Json.Serialization.Converters;

namespace System
{
    /// <summary>
    /// A JSON value per culture; a value set without a culture stands under the invariant culture.
    /// </summary>
    public class LocalizedJToken<T> where T : JToken
    {
        public IDictionary<CultureInfo, T> Values { get; } = new Dictionary<CultureInfo, T>();

        public void SetValue(T value, CultureInfo culture = null)
        {
            culture ??= CultureInfo.InvariantCulture;
            // For example, SetValue(x) stores x under the invariant culture, and a later
            // SetValue(null) removes that entry again.
            if (value.IsNotNull()) Values[culture] = value;
            else Values.Remove(culture);
        }
    }

    [JsonConverter(typeof(LocalizedJObjectJsonConverter))]
    [JsonShouldSerialize(typeof(LocalizedJTokenJsonShouldSerialize<JObject>))]
    public class LocalizedJObject : LocalizedJToken<JObject>
    {
        /// <summary>
        /// Each access returns a new, empty builder.
        /// </summary>
        public static LocalizedJObjectBuilder Builder => new LocalizedJObjectBuilder();

        public class LocalizedJObjectBuilder
        {
            private readonly LocalizedJObject _value = new LocalizedJObject();

            /// <summary>
            /// Returns the builder's own instance rather than a copy, so later WithValue calls on
            /// the same builder also change an object already built.
            /// </summary>
            public LocalizedJObject Build() => _value;

            public LocalizedJObjectBuilder WithValue(JObject value, CultureInfo culture)
            {
                _value.SetValue(value, culture);
                return this;
            }
        }

        /// <summary>
        /// A copy whose values are deep copies of these.
        /// </summary>
        public LocalizedJObject Clone()
        {
            var result = new LocalizedJObject();
            // The copy goes through SetValue, so a culture keeps its key and each JObject is
            // cloned deeply and no longer shared with the original.
            foreach (var (culture, value) in Values) result.SetValue((JObject)value.DeepClone(), culture);
            return result;
        }
    }
}
