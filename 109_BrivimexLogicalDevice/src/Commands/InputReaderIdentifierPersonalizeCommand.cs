using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.AccessControl;
using System.ComponentModel;

namespace Brivimex.LogicalDevice.Commands
{
    /// <summary>
    /// Arguments.
    /// </summary>
    [Name("identifier_personalize")]
    public class InputReaderIdentifierPersonalizeArguments
    {
        /// <summary>
        /// The party that fill-in the field.
        /// </summary>
        [JsonProperty(PropertyName = "issuer")]
        public string Issuer { get; set; }

        /// <summary>
        /// The identifier PACS.
        /// </summary>
        [JsonProperty(PropertyName = "pacs")]
        public IdentifierPACS PACS { get; set; }

        /// <summary>
        /// The holder of identifier.
        /// </summary>
        [JsonProperty(PropertyName = "holder")]
        public IdentifierHolder Holder { get; set; }
    }

    /// <summary>
    /// Response.
    /// </summary>
    [Name("identifier_personalize")]
    public class InputReaderIdentifierPersonalizeResponse
    {
        /// <summary>
        /// The data that have been received.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        [JsonRequired]
        public IdentifierCode Code { get; set; }

        /// <summary>
        /// The valid count of bits.
        /// </summary>
        [DefaultValue(0L)]
        [JsonProperty(PropertyName = "bit_count", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public uint BitCount { get; set; }

        /// <summary>
        /// The format of data.
        /// </summary>
        [DefaultValue(InputReaderDataFormatType.Undefined)]
        [JsonProperty(PropertyName = "format", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public InputReaderDataFormatType Format { get; set; }

        /// <summary>
        /// The media type.
        /// </summary>
        [JsonProperty(PropertyName = "media")]
        public IdentifierMedia Media { get; set; }

        /// <summary>
        /// The name of PACS where is the source device registered.
        /// </summary>
        [JsonProperty(PropertyName = "pacs")]
        public IdentifierPACS PACS { get; set; }

        /// <summary>
        /// The object to which identifier is assigned.
        /// </summary>
        [JsonProperty(PropertyName = "holder")]
        public IdentifierHolder Holder { get; set; }
    }
}
