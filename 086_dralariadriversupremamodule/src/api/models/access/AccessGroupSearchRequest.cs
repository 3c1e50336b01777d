/*
 * Request body for an access group search. Values left unset send a limit of 50 and the order
 * "name:false".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class AccessGroupSearchRequest
{
    [JsonPropertyName("limit")]
    public int Limit { get; set; } = 50;

    // Format: "name:false" or "name:true".
    [JsonPropertyName("order_by")]
    public string Order_by { get; set; } = "name:false";
}
