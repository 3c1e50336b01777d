/*
 * Wraps an AxtdcGetDoorList object under the JSON key "axtdc:GetDoorList".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;

public record GetDoorListRoot
{
    [JsonPropertyName("axtdc:GetDoorList")]
    public AxtdcGetDoorList axtdcGetDoorList { get; set; } = new AxtdcGetDoorList();
}
