/*
 * Value object for a file's size, content type and creation timestamp, serialized as
 * file_metadata. Equality, the hash code and cloning all use these same three properties, so
 * instances with matching values compare equal and a clone equals its source.
 */
using System;

using Newtonsoft.Json;

namespace Brivimex.Service.FileManager
{
    [Name("file_metadata")]
    public class FileMetadata : IEquatable<FileMetadata>, ICloneable
    {
        /* Properties
         * ------------------------------------------ */
        #region Properties

        [JsonProperty(PropertyName = "size")]
        public Int64 Size
        {
            get; set;
        }

        [JsonProperty(PropertyName = "content_type")]
        public String ContentType
        {
            get; set;
        }

        [JsonProperty(PropertyName = "created_timestamp")]
        public DateTimeOffset CreatedTimestamp
        {
            get; set;
        }

        #endregion /* Properties */



        /* IEquatable */
        #region IEquatable

        public Boolean Equals(FileMetadata other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;

            // Compares by value. DateTimeOffset equality compares instants, so 10:00+02:00 and
            // 08:00+00:00 count as the same CreatedTimestamp.
            return Size == other.Size &&
                   ContentType == other.ContentType &&
                   CreatedTimestamp == other.CreatedTimestamp;
        }

        public override Boolean Equals(Object obj)
        {
            // The as cast turns any argument that is not a FileMetadata into null before it
            // reaches the typed overload.
            return Equals(obj as FileMetadata);
        }

        public override Int32 GetHashCode()
        {
            // Built from the same three properties that Equals compares, so values that are equal
            // also produce equal hashes.
            return HashCodeStable.Builder.With(Size).With(ContentType).With(CreatedTimestamp);
        }

        #endregion /* IEquatable */


        /* ICloneable */
        #region ICloneable

        public FileMetadata Clone()
        {
            // Every property is a value type or an immutable string, so the copy shares no mutable
            // state with its source.
            return new FileMetadata
            {
                Size = Size,
                ContentType = ContentType,
                CreatedTimestamp = CreatedTimestamp
            };
        }

        Object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion /* ICloneable */
    }
}
