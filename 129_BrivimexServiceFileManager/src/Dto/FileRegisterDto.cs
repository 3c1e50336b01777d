/*
 * Input record for registering a file by path. Only path is required; name, description, expiry,
 * ttl, categories and correlation data are optional.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Json.Serialization.ISO8601;

namespace Brivimex.Service.FileManager.Dto
{
    public class FileRegisterDto
    {
        [JsonProperty(PropertyName = "path", Required = Required.Always)]
        public String Path
        {
            get; set;
        }

        [JsonProperty(PropertyName = "name")]
        public String Name
        {
            get; set;
        }

        [JsonProperty(PropertyName = "description")]
        public String Description
        {
            get; set;
        }

        /// <summary>
        /// The initializer makes an omitted traits key give the FileTraits defaults: HTTPS and auth
        /// required, neither hidden nor system. An explicit JSON null still replaces it with null.
        /// </summary>
        [JsonProperty(PropertyName = "traits")]
        public FileTraits Traits
        {
            get; set;
        } = new FileTraits();


        [JsonProperty(PropertyName = "expires_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset? ExpiresAt
        {
            get; set;
        }

        /// <summary>
        /// Has no converter, unlike ExpiresAt, so Json.NET uses its default TimeSpan string form,
        /// for example 01:30:00 for ninety minutes.
        /// </summary>
        [JsonProperty(PropertyName = "ttl")]
        public TimeSpan? Ttl
        {
            get; set;
        }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories
        {
            get; set;
        }

        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData
        {
            get;
            set;
        }
    }
}
