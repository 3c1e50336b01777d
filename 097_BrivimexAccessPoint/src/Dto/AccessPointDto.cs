/*
 * Carries the full record of one access point, including its current configuration and
 * configuration schema as JSON objects, and gives it value semantics for comparison and copying.
 * Equals and GetHashCode walk the same fifteen properties in the same order, and Clone sets each
 * of them. A property added to the class has to be added to all three methods, or equal objects
 * could hash differently and clones could drop data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Json.Serialization;
using System.Linq;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Data;

namespace Brivimex.AccessPoint.Dto
{
    /// <summary>
    /// Punkt przejścia.
    /// </summary>
    [Name("access_point")]
    [PublicAPI]
    public class AccessPointDto: ICloneable, IEquatable<AccessPointDto>
    {
        /// <summary>
        /// Unikalna w skali systemu nazwa punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// Typ urządzenia.
        /// </summary>
        [JsonProperty(PropertyName = "type"), JsonRequired]
        public AccessPointType Type { get; set; }

        /// <summary>
        /// Czas rejestracji punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "registered_at")]
        [JsonConverter(typeof(System.Json.Serialization.ISO8601.DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset RegisteredAt { get; set; }

        /// <summary>
        /// PnP Device który zarejestrował punkt przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "registered_by")]
        public EntityNameTitle RegisteredBy { get; set; }

        /// <summary>
        /// Punkt dostępu do punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "endpoint"), JsonRequired]
        public EndpointSignature Endpoint { get; set; }

        /// <summary>
        /// Punkt dostępu do urządzenia kontroli dostępu obsługującego punkt przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "device_endpoint")]
        public EndpointSignature DeviceEndpoint { get; set; }

        /// <summary>
        /// Punkt dostępu do usługodawcy zdefiniowanego przez punkt przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "provider_endpoint"), JsonRequired]
        public EndpointSignature ProviderEndpoint { get; set; }

        /// <summary>
        /// Wyświetlana nazwa punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Opis punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Zestaw kategorii punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Stan aktywności punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Informacja o konfiguracji i bieżącym stanie punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public List<DataItem> Data { get; set; }

        /// <summary>
        /// Pomocnicze dane punktu przejścia wewnętrznego usługodawcy
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        /// <summary>
        /// Bieżąca konfiguracja punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "configuration")]
        public JObject Configuration { get; set; }

        /// <summary>
        /// Schemat konfigracji punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "configuration_schema")]
        public JObject ConfigurationSchema { get; set; }

        /// <summary>
        /// Compares property by property joined with &amp;&amp;, so the first mismatch ends the
        /// check; strings use ordinal ==, Data goes through Enumerator.SequenceEqual, and the three
        /// JSON trees through JToken.DeepEquals, which counts two nulls as equal and a null against
        /// a non-null as different.
        /// </summary>
        public bool Equals(AccessPointDto other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
            // RegisteredAt uses DateTimeOffset equality, which compares instants: 12:00 at +01:00
            // equals 11:00 at +00:00 even though the two serialize differently.
            return Name == other.Name && Type == other.Type && RegisteredAt == other.RegisteredAt && Equals(RegisteredBy, other.RegisteredBy) && Endpoint == other.Endpoint && DeviceEndpoint == other.DeviceEndpoint && ProviderEndpoint == other.ProviderEndpoint && Title == other.Title && Description == other.Description && Equals(Categories, other.Categories) && Enabled == other.Enabled && Enumerator.SequenceEqual(Data, other.Data) && JToken.DeepEquals(CorrelationData, other.CorrelationData) && JToken.DeepEquals(Configuration, other.Configuration) && JToken.DeepEquals(ConfigurationSchema, other.ConfigurationSchema);
        }

        /// <summary>
        /// The type pattern fails for null and for any other type, so an AccessPointDigestDto or
        /// AccessPointSnapshotDto holding the same values never equals this object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AccessPointDto u && Equals(u);
        }

        /// <summary>
        /// Hashes the same properties Equals compares, in the same order; all of them are settable,
        /// so changing one after the object is placed in a hash-based collection leaves it filed
        /// under a stale hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)HashCodeStable.Builder
                .With(Name)
                .With(Type)
                .With(RegisteredAt)
                .With(RegisteredBy)
                .With(Endpoint)
                .With(DeviceEndpoint)
                .With(ProviderEndpoint)
                .With(Title)
                .With(Description)
                .With(Categories)
                .With(Enabled)
                .With(HashCodeStable.GetHashCode(Data))
                .With(CorrelationData)
                .With(Configuration)
                .With(ConfigurationSchema);
        }

        /// <summary>
        /// Returns a new object whose RegisteredBy, Data items and JSON trees are copied through
        /// their own Clone or DeepClone, while Endpoint, DeviceEndpoint, ProviderEndpoint and
        /// Categories are assigned as they stand; a null in any copied property stays null thanks
        /// to the ?. calls.
        /// </summary>
        public AccessPointDto Clone()
        {
            // JToken.DeepClone returns JToken, so Configuration and ConfigurationSchema are
            // narrowed back to JObject with As; a null Data list stays null in the copy rather
            // than becoming empty.
            return new AccessPointDto()
            {
                Name = Name,
                Type = Type,
                RegisteredAt = RegisteredAt,
                RegisteredBy = RegisteredBy?.Clone(),
                Endpoint = Endpoint,
                DeviceEndpoint = DeviceEndpoint,
                ProviderEndpoint = ProviderEndpoint,
                Title = Title,
                Description = Description,
                Categories = Categories,
                Enabled = Enabled,
                Data = Data?.Select((item) => item.Clone()).ToList(),
                CorrelationData = CorrelationData?.DeepClone(),
                Configuration = Configuration?.DeepClone().As<JObject>(),
                ConfigurationSchema = ConfigurationSchema?.DeepClone().As<JObject>()
            };
        }
        
        /// <summary>
        /// Explicit ICloneable implementation, so callers using the non-generic interface get the
        /// same copy as the typed Clone, typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
