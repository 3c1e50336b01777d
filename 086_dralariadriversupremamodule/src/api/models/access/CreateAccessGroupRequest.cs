/*
 * Request body that wraps the new access group under "AccessGroup", plus an integer id reference
 * type.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.access;

public class CreateAccessGroupRequest
{
    [JsonPropertyName("AccessGroup")]
    public CreateAccessGroupInput? AccessGroup { get; set; }
}

public class CreateAccessLevelIdRef
{
    [JsonPropertyName("id")]
    public int Id { get; set; }
}
