/*
 * Holds a name, gender and free-text data for an identifier holder. It provides field-wise value
 * equality, a matching stable hash, and a Clone that copies all four fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Brivimex.AccessControl
{
    public class IdentifierHolder : IEquatable<IdentifierHolder>, ICloneable
    {
        public enum GenderType
        {
            /// <summary>
            /// Each EnumMember value gives the lowercase text name of its member.
            /// </summary>
            [EnumMember(Value = "undefined")] Undefined,
            [EnumMember(Value = "female")] Female,
            [EnumMember(Value = "male")] Male,
        }

        [JsonProperty(PropertyName = "last_name")]
        public string LastName { get; set; }

        [JsonProperty(PropertyName = "first_name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Undefined is omitted when writing, and a missing gender reads back as Undefined.
        /// </summary>
        [JsonProperty(PropertyName = "gender", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(GenderType.Undefined)]
        public GenderType Gender { get; set; }

        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        #region IEquatable<>

        public bool Equals(IdentifierHolder other)
        {
            // Null is never equal, and the same instance short-circuits to true before the four
            // fields are compared ordinally.
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;

            return LastName == other.LastName &&
                   FirstName == other.FirstName &&
                   Gender == other.Gender &&
                   Data == other.Data;
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return (obj is IdentifierHolder identifierHolder) && Equals(identifierHolder);
        }

        /// <inheritdoc />
        public override int GetHashCode() => ((int)HashCodeStable.Builder
            .With(LastName)
            .With(FirstName)
            .With(Gender)
            .With(Data));

        #endregion

        #region ICloneable

        /// <summary>
        /// A shallow copy suffices because every field is a string or an enum, and neither can be
        /// changed in place.
        /// </summary>
        public IdentifierHolder Clone() => new IdentifierHolder
        {
            LastName = LastName,
            FirstName = FirstName,
            Gender = Gender,
            Data = Data
        };

        object ICloneable.Clone() => Clone();

        #endregion
    }
}
