/*
 * Describes an identifier as a code plus optional media, PACS and holder parts, serialized to JSON
 * under lowercase keys. Two instances are equal when the codes match by == and each part matches
 * by its own Equals. The hash is built from the same four values, so equal instances hash alike.
 * Clone calls each part's own Clone and assigns Code as is.
 */
using Newtonsoft.Json;
using Brivimex.AccessControl;
using System;

namespace Brivimex.Dtr
{
    public class DtrIdentifierCode : IEquatable<DtrIdentifierCode>, ICloneable
    {
        public DtrIdentifierCode() { }

        public DtrIdentifierCode(IdentifierCode code, IdentifierMediaType mediaType)
        {
            Code = code;
            // Only the media type is set here, so PACS and Holder stay null.
            Media = new IdentifierMedia { Type = mediaType };
        }

        /// <summary>
        /// Identifier code.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public IdentifierCode Code { get; set; }

        /// <summary>
        /// Identifier media.
        /// </summary>
        [JsonProperty(PropertyName = "media")]
        public IdentifierMedia Media { get; set; }

        /// <summary>
        /// Identifier PACS.
        /// </summary>
        [JsonProperty(PropertyName = "pacs")]
        public IdentifierPACS PACS { get; set; }

        /// <summary>
        /// Identifier holder.
        /// </summary>
        [JsonProperty(PropertyName = "holder")]
        public IdentifierHolder Holder { get; set; }

        #region Comparable

        public bool Equals(DtrIdentifierCode other)
        {
            // A null argument returns false before other.Code is read.
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
            return Code == other.Code &&
                Equals(Media, other.Media) &&
                Equals(PACS, other.PACS) &&
                Equals(Holder, other.Holder);
        }
        public override bool Equals(object obj) => Equals(obj as DtrIdentifierCode);
        public override int GetHashCode() => (int)HashCodeStable.Builder
            .With(Code)
            .With(Media)
            .With(PACS)
            .With(Holder);

        #endregion

        #region Cloneable

        /// <summary>
        /// Parts that are null stay null through the ?. calls.
        /// </summary>
        public DtrIdentifierCode Clone() => new DtrIdentifierCode
        {
            Code = Code,
            Media = Media?.Clone(),
            PACS = PACS?.Clone(),
            Holder = Holder?.Clone(),
        };
        object ICloneable.Clone() => Clone();

        #endregion
    }
}
