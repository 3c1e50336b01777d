/*
 * With its default value this serializes to {"pacsaxis:GetAccessPointList":{}}, an empty payload
 * under the prefixed key.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;

using System.Text.Json.Serialization;


public record GetAccessPointListRoot
{
    [JsonPropertyName("pacsaxis:GetAccessPointList")]
    public PacsaxisGetAccessPointList? pacsaxisGetAccessPointList { get; set; } = new PacsaxisGetAccessPointList();
}
