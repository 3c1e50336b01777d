/*
 * Serializes to a JSON body whose only key is "pacsaxis:GetAuthenticationProfileList", holding an
 * empty object because the nested record has no members.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAuthenticationProfileListData;

public record GetAuthenticationProfileListRoot
{
    [JsonPropertyName("pacsaxis:GetAuthenticationProfileList")]
    public PacsaxisGetAuthenticationProfileList pacsaxisGetAuthenticationProfileList { get; set; } = new();

    public GetAuthenticationProfileListRoot()
    {
    }
}
