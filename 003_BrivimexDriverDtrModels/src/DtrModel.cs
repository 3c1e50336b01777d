using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Protocol.Dtr;

namespace Brivimex.Driver.Dtr.Models
{
    /// <summary>
    /// Registration record for a DTR device.
    /// </summary>
    [Name("dtr")]
    public class DtrModel : IEquatable<DtrModel>, ICloneable
    {
        /// <summary>
        /// The registration name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// The device identifier.
        /// </summary>
        [JsonProperty(PropertyName = "signature")]
        [JsonRequired]
        public DeviceSignature Signature { get; set; }

        /// <summary>
        /// The signature for telemetry and communication with the DTR device.
        /// </summary>
        [JsonProperty(PropertyName = "dtr_signature")]
        [JsonRequired]
        public DtrSignature DtrSignature { get; set; }

        /// <summary>
        /// The registration date and time.
        /// </summary>
        [JsonProperty(PropertyName = "registered_at")]
        public DateTimeOffset RegisteredAt { get; set; }

        /// <summary>
        /// The registrar.
        /// </summary>
        [JsonProperty(PropertyName = "registered_by")]
        public string RegisteredBy { get; set; }

        /// <summary>
        /// True to enable device connectivity.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The title.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public LocalizedString Title { get; set; }

        /// <summary>
        /// The description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }

        /// <summary>
        /// The device categories.
        /// </summary>
        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// The correlation data. Can store any json-convertible object.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        /// <summary>
        /// The configuration as json-object, defining device connectivity.
        /// </summary>
        [JsonProperty(PropertyName = "configuration")]
        public JObject Configuration { get; set; }

        /// <summary>
        /// The primary key equals to the registration name.
        /// </summary>
        [JsonIgnore]
        public string PrimaryKey => Name;

        /// <summary>
        /// Indicates whether this object is equal to <paramref name="other"/>.
        /// </summary>
        public bool Equals(DtrModel other) => !other.IsNull() &&
            (ReferenceEquals(this, other) ||
                Name == other.Name &&
                Signature == other.Signature &&
                DtrSignature == other.DtrSignature &&
                RegisteredAt == other.RegisteredAt &&
                RegisteredBy == other.RegisteredBy &&
                object.Equals(Title, other.Title) &&
                object.Equals(Description, other.Description) &&
                object.Equals(Categories, other.Categories) &&
                Enabled == other.Enabled &&
                JToken.DeepEquals(CorrelationData, other.CorrelationData) &&
                JToken.DeepEquals(Configuration, other.Configuration));

        /// <summary>
        /// Indicates whether this object is equal to <paramref name="obj"/>.
        /// </summary>
        public override bool Equals(object obj) => obj is DtrModel other && Equals(other);

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode() =>
            HashCodeStable.Builder
                .With(Name)
                .With(Signature)
                .With(DtrSignature)
                .With(RegisteredAt)
                .With(RegisteredBy)
                .With(Title)
                .With(Description)
                .With(Categories)
                .With(Enabled)
                .With(CorrelationData)
                .With(Configuration);

        /// <summary>
        /// Returns a deep copy of this instance.
        /// </summary>
        public DtrModel Clone() => new DtrModel
        {
            Name = Name,
            Signature = Signature,
            DtrSignature = DtrSignature,
            RegisteredAt = RegisteredAt,
            RegisteredBy = RegisteredBy,
            Title = Title?.Clone(),
            Description = Description?.Clone(),
            Categories = Categories?.Clone(),
            Enabled = Enabled,
            CorrelationData = CorrelationData?.DeepClone(),
            Configuration = Configuration?.DeepClone().As<JObject>()
        };

        /// <summary>
        /// Explicit ICloneable implementation so callers through the interface get the same copy as
        /// Clone(); the typed Clone() stays the public entry point and avoids a cast at call sites.
        /// </summary>
        object ICloneable.Clone() => Clone();
    }
}
