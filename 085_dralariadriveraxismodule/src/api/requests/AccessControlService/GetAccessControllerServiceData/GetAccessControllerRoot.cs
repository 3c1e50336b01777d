/*
 * Request body that serializes to a single key, "pacsaxis:GetAccessControllerList", whose value is
 * an empty object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessControllerServiceData;

public record PacsaxisGetAccessControllerList;

public record GetAccessControllerRoot
{
    [JsonPropertyName("pacsaxis:GetAccessControllerList")]
    public PacsaxisGetAccessControllerList pacsaxisGetAccessControllerList { get; set; } = new();
}
