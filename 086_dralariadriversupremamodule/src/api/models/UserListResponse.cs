/*
 * User list reply: the inherited "Response" envelope plus the UserCollection read from
 * "UserCollection".
 */
using dralaria.driver.suprema.module.api.models.users;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class UserListResponse : BioStarApiResponse
{
    [JsonPropertyName("UserCollection")]
    public UserCollection UserCollection { get; set; }
}
