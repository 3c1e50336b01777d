/*
 * A registered node as it is sent over the wire. It holds its identity, type, address,
 * registration record, catalogue metadata and caller-supplied correlation data. Only name, type
 * and address must be present in the JSON. The other fields fall back to their defaults when they
 * are left out.
 */
using System;
using System.Json.Serialization.ISO8601;
using System.Net;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Hive.Dto
{
    [Name("node")]
    public class NodeDto
    {
        [JsonProperty("name")]
        [JsonRequired]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// This key is not required, so a payload without it gives Guid.Empty.
        /// </summary>
        [JsonProperty("id")]
        public Guid ID
        {
            get;
            set;
        }

        [JsonProperty("serial_number")]
        public string? SerialNumber
        {
            get;
            set;
        }

        [JsonProperty("type")]
        [JsonRequired]
        public Brivimex.Hive.NodeType Type
        {
            get;
            set;
        }

        /// <summary>
        /// The timestamp goes through DateTimeOffsetWithMillisecondsConverter. If the key is
        /// absent, the value stays default(DateTimeOffset), because the property is not nullable.
        /// </summary>
        [JsonProperty("registered_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset RegisteredAt
        {
            get;
            set;
        }

        [JsonProperty("registered_by")]
        public EntityNameTitle? RegisteredBy
        {
            get;
            set;
        }

        [JsonProperty("categories")]
        public LocalizedCategoriesSet? Categories
        {
            get;
            set;
        }

        /// <summary>
        /// This is kept as an untyped JSON tree, so any shape the caller sent is stored and
        /// returned without a fixed schema. Correlation lookups match against this value.
        /// </summary>
        [JsonProperty("correlation_data")]
        public JToken? CorrelationData
        {
            get;
            set;
        }

        [JsonProperty("address")]
        [JsonRequired]
        public IPAddress Address
        {
            get;
            set;
        }

        [JsonProperty("model_name")]
        public string? ModelName
        {
            get;
            set;
        }

        [JsonProperty("model_description")]
        public LocalizedString? ModelDescription
        {
            get;
            set;
        }

        [JsonProperty("model_url")]
        public string? ModelUrl
        {
            get;
            set;
        }

        [JsonProperty("presentation_url")]
        public string? PresentationUrl
        {
            get;
            set;
        }

        /// <summary>
        /// This uses the same converter as RegisteredAt, but a missing value stays null.
        /// </summary>
        [JsonProperty("manufactured")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset? Manufactured
        {
            get;
            set;
        }

        /// <summary>
        /// Payloads that leave out the version are read as 1.0.
        /// </summary>
        [JsonProperty("version")]
        public Version Version
        {
            get;
            set;
        } = new Version(1, 0);
    }
}
