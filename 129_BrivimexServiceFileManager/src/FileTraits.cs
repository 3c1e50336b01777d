/*
 * Per-file flags serialized as file_traits. The two requirement flags, for HTTPS and
 * authentication, default to true, and the two visibility flags, hidden and system, default to
 * false. Equality, the hash code and the clone cover all four flags, so traits compare by value.
 */
using System;

using Newtonsoft.Json;

namespace Brivimex.Service.FileManager
{
    [Name("file_traits")]
    public class FileTraits : IEquatable<FileTraits>, ICloneable
    {
        /* Requirement Traits
         * ------------------------------------------ */
        #region Requirement Traits

        [JsonProperty(PropertyName = "is_required_https")]
        public Boolean IsRequiredHttps { get; set; } = true;


        /// <summary>
        /// As with IsRequiredHttps, the initializer makes an omitted key come out as true; a
        /// payload must send false explicitly to turn it off.
        /// </summary>
        [JsonProperty(PropertyName = "is_required_auth")]
        public Boolean IsRequiredAuth { get; set; } = true;

        #endregion /* Requirement Traits */


        /* Visibilities Traits
         * ------------------------------------------ */
        #region Visibility Traits

        [JsonProperty(PropertyName = "is_hidden")]
        public Boolean IsHidden { get; set; }


        /// <summary>
        /// IsHidden and IsSystem have no initializer, so a missing key leaves them false.
        /// </summary>
        [JsonProperty(PropertyName = "is_system")]
        public Boolean IsSystem { get; set; }

        #endregion /* Visibility Traits */


        /* IEquatable */
        #region IEquatable

        public Boolean Equals(FileTraits other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;

            // Two instances are equal only when all four flags match.
            return IsRequiredHttps == other.IsRequiredHttps &&
                   IsRequiredAuth == other.IsRequiredAuth &&
                   IsHidden == other.IsHidden &&
                   IsSystem == other.IsSystem;
        }

        public override Boolean Equals(Object obj)
        {
            return Equals(obj as FileTraits);
        }

        public override Int32 GetHashCode()
        {
            // Hashes the same four flags that Equals compares, so equal traits produce equal
            // hashes.
            return HashCodeStable.Builder.With(IsRequiredHttps).With(IsRequiredAuth).With(IsHidden).With(IsSystem);
        }

        #endregion /* IEquatable */


        /* ICloneable */
        #region ICloneable

        public FileTraits Clone()
        {
            // All four members are Booleans, so the copy is fully independent of its source.
            return new FileTraits
            {
                IsRequiredHttps = IsRequiredHttps,
                IsRequiredAuth = IsRequiredAuth,
                IsHidden = IsHidden,
                IsSystem = IsSystem
            };
        }

        Object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion /* ICloneable */
    }
}
