/*
 * Lets a JSON-serialized object expose its Guid under the objectGuid key.
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    public interface IObjectToken
    {
        [JsonPropertyName("objectGuid")]
        System.Guid ObjectGuid { get; set; }
    }
}
