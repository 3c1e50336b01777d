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
    /// Uproszczony opis punktu przejścia.
    /// </summary>
    [Name("access_point")]
    [PublicAPI]
    public class AccessPointDigestDto: ICloneable, IEquatable<AccessPointDigestDto>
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
        /// Equality covers every serialized field, so two digests match only if all of them agree,
        /// including the data list and the correlation payload.
        /// </summary>
        public bool Equals(AccessPointDigestDto other)
        {
            // A null argument is never equal to an existing instance; this check must come before
            // any member of the argument is read.
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
            // The data list is compared element by element in order, so the same items in a
            // different order do not match. The correlation data is compared by JSON structure
            // rather than by reference.
            return Name == other.Name && Type == other.Type && RegisteredAt == other.RegisteredAt && Equals(RegisteredBy, other.RegisteredBy) && Endpoint == other.Endpoint && DeviceEndpoint == other.DeviceEndpoint && ProviderEndpoint == other.ProviderEndpoint && Title == other.Title && Description == other.Description && Equals(Categories, other.Categories) && Enabled == other.Enabled && Enumerator.SequenceEqual(Data, other.Data) && JToken.DeepEquals(CorrelationData, other.CorrelationData);
        }

        /// <summary>
        /// Only another digest can be equal. A full or snapshot access point with the same name is
        /// a different type and never matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AccessPointDigestDto u && Equals(u);
        }

        /// <summary>
        /// Hashes the same fields that equality compares. Any field added to or removed from the
        /// comparison must also change here, or equal digests could get different hashes.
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
                .With(CorrelationData);
        }

        /// <summary>
        /// The registrar, the data items and the correlation JSON are copied deeply, so editing
        /// them on the copy leaves the source untouched. Endpoints, strings and categories are
        /// assigned as they are, so the copy shares any mutable state they hold.
        /// </summary>
        public AccessPointDigestDto Clone()
        {
            return new AccessPointDigestDto()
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
                CorrelationData = CorrelationData?.DeepClone()
            };
        }
        
        /// <summary>
        /// The untyped clone goes through the typed clone, so both kinds of copy stay the same.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
