/*
 * One command for a port: a required byte code and optional payload bytes serialized through
 * ByteArrayAsHexJsonConverter.
 */
using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.Service.NCPort.Dto
{
    [Name("nc_port_command")]
    public class NCPortCommandDto
    {
        [JsonProperty(PropertyName = "code"), JsonRequired]
        public byte Code { get; set; }

        [JsonProperty(PropertyName = "data"), JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] Data { get; set; }
    }
}
