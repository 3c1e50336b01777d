/*
 * Single-user reply: the inherited "Response" envelope plus the BioStarUser under "User".
 */
using dralaria.driver.suprema.module.api.models.users;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class UserResponse : BioStarApiResponse
{
    [JsonPropertyName("User")]
    public BioStarUser User { get; set; }
}
