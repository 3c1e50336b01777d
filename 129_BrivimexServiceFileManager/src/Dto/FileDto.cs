/*
 * Full file record carried by the files_delete response and by the registered, unregistered,
 * deleted and uploaded events. Compared with FileDigestDto it adds the storage path, an optional
 * expiry, FileTraits and free-form correlation data. Required.Always makes name, path,
 * registered_by, url and metadata mandatory when Json.NET reads it.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Json.Serialization.ISO8601;

namespace Brivimex.Service.FileManager.Dto
{
    [Name("file")]
    public class FileDto
    {
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public String Name
        {
            get; set;
        }

        [JsonProperty(PropertyName = "description")]
        public String Description
        {
            get; set;
        }


        [JsonProperty(PropertyName = "path", Required = Required.Always)]
        public String Path
        {
            get; set;
        }

        [JsonProperty(PropertyName = "registered_by", Required = Required.Always)]
        public EntityNameTitle RegisteredBy
        {
            get; set;
        }



        [JsonProperty(PropertyName = "url", Required = Required.Always)]
        public String Url
        {
            get; set;
        }



        /// <summary>
        /// Nullable, so the key may be absent or null; when it is set, it is written through
        /// DateTimeOffsetWithMillisecondsConverter rather than the default Json.NET date format.
        /// </summary>
        [JsonProperty(PropertyName = "expires_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset? ExpiresAt
        {
            get; set;
        }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories
        {
            get; set;
        }


        [JsonProperty(PropertyName = "metadata", Required = Required.Always)]
        public FileMetadata Metadata
        {
            get; set;
        }

        [JsonProperty(PropertyName = "traits")]
        public FileTraits Traits
        {
            get; set;
        }

        /// <summary>
        /// Kept as a raw JToken, so any object, array or scalar passes through unchanged without a
        /// fixed schema.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData
        {
            get;
            set;
        }
    }
}
