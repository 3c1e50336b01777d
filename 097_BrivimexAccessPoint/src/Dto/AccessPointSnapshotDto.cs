/*
 * Carries a snapshot of one access point in which title and description are LocalizedString values
 * and the configuration schema is a LocalizedJObject instead of plain strings and a raw JObject,
 * and gives it value semantics. Equals, GetHashCode and Clone cover the same fifteen properties in
 * the same order, so any property added must go into all three to keep equal objects hashing alike
 * and clones complete.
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
    /// Migawka punktu przejścia.
    /// </summary>
    [Name("access_point")]
    [PublicAPI]
    public class AccessPointSnapshotDto: ICloneable, IEquatable<AccessPointSnapshotDto>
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
        public LocalizedString Title { get; set; }

        /// <summary>
        /// Opis punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }

        /// <summary>
        /// Zestaw kategorii punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Czy punkt przejścia jest aktywny.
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
        public LocalizedJObject ConfigurationSchema { get; set; }

        /// <summary>
        /// Each check is joined with &amp;&amp; so evaluation stops at the first mismatch;
        /// RegisteredBy, Title, Description, Categories and ConfigurationSchema go through the
        /// static object.Equals, which returns true for two nulls, false when only one side is null
        /// and otherwise calls the left value's own Equals.
        /// </summary>
        public bool Equals(AccessPointSnapshotDto other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
            // Strings compare ordinally, so names that differ only in letter case count as
            // different; RegisteredAt compares instants, so 12:00 at +01:00 matches 11:00 at
            // +00:00.
            return Name == other.Name && 
                   Type == other.Type && 
                   RegisteredAt == other.RegisteredAt &&
                   Equals(RegisteredBy, other.RegisteredBy) &&
                   Endpoint == other.Endpoint &&
                   DeviceEndpoint == other.DeviceEndpoint &&
                   ProviderEndpoint == other.ProviderEndpoint &&
                   Equals(Title, other.Title) &&
                   Equals(Description, other.Description) &&
                   Equals(Categories, other.Categories) &&
                   Enabled == other.Enabled &&
                   Enumerator.SequenceEqual(Data, other.Data) &&
                   JToken.DeepEquals(CorrelationData, other.CorrelationData) &&
                   JToken.DeepEquals(Configuration, other.Configuration) &&
                   Equals(ConfigurationSchema, other.ConfigurationSchema);
        }

        /// <summary>
        /// The pattern match rejects null and every other type, including an AccessPointDto
        /// carrying identical fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AccessPointSnapshotDto u && Equals(u);
        }

        /// <summary>
        /// Data passes through HashCodeStable.GetHashCode before With, while the other properties
        /// go to With directly; the order mirrors Equals, and since every property is settable,
        /// mutating one while the object sits in a hash-based collection strands it under its old
        /// hash.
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
        /// Copies RegisteredBy, each Data item, CorrelationData, Configuration and
        /// ConfigurationSchema through their own Clone or DeepClone; Title, Description, Endpoint,
        /// DeviceEndpoint, ProviderEndpoint and Categories are assigned as they stand, so any of
        /// those that are reference types end up shared between source and copy.
        /// </summary>
        public AccessPointSnapshotDto Clone()
        {
            // The ?. calls keep a null property null in the copy, so a snapshot without Data,
            // configuration or schema yields a copy with null there as well; Configuration is
            // narrowed back to JObject with As because DeepClone returns JToken.
            return new AccessPointSnapshotDto()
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
                ConfigurationSchema = ConfigurationSchema?.Clone()
            };
        }
        
        /// <summary>
        /// Explicit interface implementation so code holding only an ICloneable reaches the typed
        /// Clone and receives the same copy, typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
