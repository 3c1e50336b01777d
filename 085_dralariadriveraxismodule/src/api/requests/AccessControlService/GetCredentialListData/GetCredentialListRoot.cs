/*
 * Wraps the request under the "pacsaxis:GetCredentialList" key, with an empty object as its
 * parameters.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData;

public record GetCredentialListRoot
{
    [JsonPropertyName("pacsaxis:GetCredentialList")]
    public PacsaxisGetCredentialList pacsaxisGetCredentialList { get; set; } = new();

    public GetCredentialListRoot()
    {
    }
}
