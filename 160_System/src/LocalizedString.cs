/*
 * Holds text that is either one plain string for every language or a JSON object mapping
 * two-letter language codes to strings, stored in ValueRaw. GetValue, HasValue and Equals read
 * ValueRaw directly, while Values builds a dictionary from it. SetValue, which the builder also
 * uses, is the writer and sets ValueRaw to null once nothing is left. Lookups default to the
 * current UI culture, and implicit conversions let it stand in for a string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Json.Serialization;
using System.Linq;

namespace System
{
    [JsonConverter(typeof(LocalizedStringJsonConverter))]
    [JsonShouldSerialize(typeof(LocalizedStringJsonShouldSerialize))]
    public class LocalizedString : IEquatable<LocalizedString>, IEquatable<string>, ICloneable
    {
        public static LocalizedStringBuilder Builder => new LocalizedStringBuilder();

        /// <summary>
        /// Null, a JSON string, or a JObject keyed by language code; other token types read as
        /// having no value.
        /// </summary>
        public JToken ValueRaw { get; set; }

        public bool IsLocalized => ValueRaw.Is<JObject>();

        public IDictionary<string, string> Values
        {
            get
            {
                switch (ValueRaw?.Type)
                {
                    case JTokenType.String:
                        // A plain string is reported under the invariant culture's two-letter
                        // name.
                        return new Dictionary<string, string>
                        {
                            { CultureInfo.InvariantCulture.TwoLetterISOLanguageName, ValueRaw.Value<string>() }
                        };
                    case JTokenType.Object:
                        return ValueRaw.FromJson<SortedDictionary<string, string>>();
                    default:
                        return null;
                }
            }
        }

        public IReadOnlyList<CultureInfo> Cultures => Values?.Select(pair => CultureInfo.GetCultureInfo(pair.Key)).ToList();

        public string GetValue(string twoLetterISOLanguageName)
        {
            switch (ValueRaw?.Type)
            {
                case JTokenType.String:
                    return ValueRaw.Value<string>();
                case JTokenType.Object:
                    // The fallback order is the requested code, then the invariant culture's code,
                    // then the first stored entry; a null code is looked up as the empty string.
                    twoLetterISOLanguageName ??= string.Empty;
                    var values = ValueRaw.As<IDictionary<string, JToken>>();
                    var token = values[twoLetterISOLanguageName];
                    if (token.IsNull()) token = values[CultureInfo.InvariantCulture.TwoLetterISOLanguageName];
                    if (token.IsNull()) token = values.FirstOrDefault().Value;
                    return token?.Value<string>();
                default:
                    return null;
            }
        }

        public string GetValue(CultureInfo culture = null) => GetValue((culture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName);

        public void SetValue(string value, string twoLetterISOLanguageName)
        {
            // Without a language, the whole value is replaced by the plain string, discarding any
            // per-language entries; a null value clears it.
            if (twoLetterISOLanguageName.IsNullOrWhitespace())
            {
                ValueRaw = value.IsNotNull() ? (JToken)value : null;
            }
            else
            {
                // When ValueRaw is not a JObject, a new object is started; a null value removes
                // that language, and an object left empty sets ValueRaw back to null.
                var values = ValueRaw.As<JObject>() ?? new JObject();
                if (value.IsNotNull()) values[twoLetterISOLanguageName] = value;
                else values.TryRemove<string, JToken>(twoLetterISOLanguageName, out _);

                ValueRaw = values.HasValues ? values : null;
            }
        }

        public void SetValue(string value, CultureInfo culture = null) => SetValue(value, culture?.TwoLetterISOLanguageName);

        public static bool operator ==(LocalizedString lhs, object rhs)
        {
            // A null left side equals only a null right side; otherwise Equals(object) decides,
            // and it accepts either another LocalizedString or a string.
            if (lhs.IsNull() && rhs.IsNull()) return true;
            if (lhs.IsNull() && rhs.IsNotNull()) return false;
            return lhs.Equals(rhs);
        }

        public static bool operator !=(LocalizedString lhs, object rhs)
        {
            if (lhs.IsNull() && rhs.IsNull()) return false;
            if (lhs.IsNull() && rhs.IsNotNull()) return true;
            return lhs.Equals(rhs).IsFalse();
        }

        public static implicit operator string(LocalizedString value) => value.GetValue(CultureInfo.CurrentUICulture);

        public static implicit operator LocalizedString(string value)
        {
            var result = new LocalizedString();
            result.SetValue(value, (CultureInfo)null);
            return result;
        }

        public override string ToString() => GetValue(CultureInfo.CurrentUICulture);

        public bool Equals(LocalizedString other)
        {
            if (ReferenceEquals(this, other)) return true;
            // Compares the JSON trees deeply, so two instances with the same language entries are
            // equal.
            return JToken.EqualityComparer.Equals(ValueRaw, other?.ValueRaw);
        }

        public bool Equals(string value)
        {
            if (value.IsNull() && ValueRaw.IsNull()) return true;

            switch (ValueRaw?.Type)
            {
                case JTokenType.String:
                    return ValueRaw.Value<string>().Equals(value);
                case JTokenType.Object:
                    // A string matches if any language holds it, so {"en":"Hi","de":"Hallo"}
                    // equals "Hallo".
                    return ValueRaw.As<IDictionary<string, JToken>>().Any(pair => pair.Value.Value<string>().Equals(value));
                default:
                    return false;
            }
        }

        public override bool Equals(object obj)
            => (obj is LocalizedString localized && Equals(localized))
            || (obj is string text && Equals(text));

        public override int GetHashCode() => ValueRaw?.GetHashCodeStable() ?? 0;

        public LocalizedString Clone() => new LocalizedString { ValueRaw = ValueRaw?.DeepClone() };

        object ICloneable.Clone() => Clone();

        public bool HasValue(string twoLetterISOLanguageName)
        {
            if (ValueRaw.IsNull()) return false;

            switch (ValueRaw?.Type)
            {
                case JTokenType.String:
                    return true;
                case JTokenType.Object:
                    // Unlike GetValue, there is no fallback here: the exact code must be a key,
                    // while a plain string counts for every language.
                    return ValueRaw.As<JObject>().ContainsKey(twoLetterISOLanguageName);
                default:
                    return false;
            }
        }

        public bool HasValue(CultureInfo culture = null) => HasValue((culture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName);

        public LocalizedString Format(params object[] args)
        {
            var values = Values;
            // Each language's text is formatted with the same args into a new instance; with no
            // values the result is null.
            if (values.IsNull()) return null;

            var builder = Builder;
            foreach (var pair in values)
                builder.WithValue(Xtensions.Format(pair.Value, args), pair.Key);
            return builder.Build();
        }

        public class LocalizedStringBuilder
        {
            /// <summary>
            /// Build returns this same instance every time, so WithValue calls made after Build
            /// still change the built object.
            /// </summary>
            private readonly LocalizedString _value = new LocalizedString();

            public static implicit operator LocalizedString(LocalizedStringBuilder value) => value.Build();

            public LocalizedString Build() => _value;

            public LocalizedStringBuilder WithValue(string value, string twoLetterISOLanguageName)
            {
                _value.SetValue(value, twoLetterISOLanguageName);
                return this;
            }

            public LocalizedStringBuilder WithValue(string value, CultureInfo culture = null)
            {
                _value.SetValue(value, culture);
                return this;
            }
        }
    }
}
