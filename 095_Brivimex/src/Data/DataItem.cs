/*
 * Holds one typed, titled piece of data whose value is kept as raw JSON, with members mapped to
 * snake_case JSON fields. Equality and hashing cover all eight serialized members, Clone makes a
 * deep copy, and the IsOf helpers test the item's type and class against enum values by their
 * serialization strings.
 */
using System;
using System.ComponentModel;
using System.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Data
{
    public class DataItem : IEquatable<DataItem>, ICloneable
    {
        [JsonProperty(PropertyName = "type"), JsonRequired]
        public TypeClass Type { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "parent_id")]
        public string ParentID { get; set; }

        /// <summary>
        /// Traits is a flag set written through a flags converter and left out of the JSON when it
        /// equals Undefined.
        /// </summary>
        [JsonProperty(PropertyName = "traits", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonConverter(typeof(EnumFlagsJsonConverter<DataItemTraitType>))]
        [DefaultValue(DataItemTraitType.Undefined)]
        public DataItemTraitType Traits { get; set; }

        [JsonProperty(PropertyName = "type_title")]
        public LocalizedString TypeTitle { get; set; } = new LocalizedString();

        [JsonProperty(PropertyName = "value")]
        public virtual JToken ValueRaw { get; set; }

        [JsonProperty(PropertyName = "value_type")]
        public string ValueType { get; set; }

        [JsonProperty(PropertyName = "title")]
        public LocalizedString Title { get; set; } = new LocalizedString();

        public bool Equals(DataItem other)
        {
            // A null other gives false; otherwise ValueRaw is compared by JSON content through
            // JToken.EqualityComparer, not by reference.
            if (other.IsNull()) return false;
            else if (ReferenceEquals(this, other)) return true;
            else return Equals(Type, other.Type) &&
                        Equals(ID, other.ID) &&
                        Equals(ParentID, other.ParentID) &&
                        Equals(Traits, other.Traits) &&
                        JToken.EqualityComparer.Equals(ValueRaw, other.ValueRaw) &&
                        Equals(ValueType, other.ValueType) &&
                        Equals(TypeTitle, other.TypeTitle) &&
                        Equals(Title, other.Title);
        }

        public override bool Equals(object obj) => obj is DataItem other && Equals(other);

        /// <summary>
        /// Hashes the same members Equals compares, so items that are equal also hash equal.
        /// </summary>
        public override int GetHashCode() =>
            HashCodeStable.Builder
                .With(Type)
                .With(ID)
                .With(ParentID)
                .With(Traits)
                .With(ValueRaw)
                .With(ValueType)
                .With(TypeTitle)
                .With(Title);

        /// <summary>
        /// Copies the JSON value and both localized titles deeply; the result is a plain DataItem
        /// even when called on a DataItem&lt;TValue&gt;.
        /// </summary>
        public DataItem Clone() => new DataItem
        {
            Type = Type,
            ID = ID,
            ParentID = ParentID,
            Traits = Traits,
            ValueRaw = ValueRaw?.DeepClone(),
            ValueType = ValueType,
            TypeTitle = TypeTitle?.Clone(),
            Title = Title?.Clone(),
        };

        object ICloneable.Clone() => Clone();

        public bool IsOfType<TType>(TType type)
            where TType : Enum => Type.Type == type.ToSerializationString();

        public bool IsOfClass<TClass>(TClass @class)
            where TClass : Enum => Type.Class == @class.ToSerializationString();

        /// <summary>
        /// Unlike the two checks above, this compares the whole TypeClass with one built from both
        /// enums.
        /// </summary>
        public bool IsOfTypeClass<TType, TClass>(TType type, TClass @class)
            where TType : Enum
            where TClass : Enum => Type == TypeClass.Create(type, @class);
    }
}
