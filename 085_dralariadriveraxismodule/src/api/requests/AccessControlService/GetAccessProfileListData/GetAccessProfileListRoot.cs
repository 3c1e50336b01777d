/*
 * With its default value this serializes to {"pacsaxis:GetAccessProfileList":{}}, an empty payload
 * under the prefixed key.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessProfileListData;

using System.Text.Json.Serialization;


public record GetAccessProfileListRoot
{
    [JsonPropertyName("pacsaxis:GetAccessProfileList")]
    public PacsaxisGetAccessProfileList? pacsaxisGetAccessProfileList { get; set; } = new PacsaxisGetAccessProfileList();
}
