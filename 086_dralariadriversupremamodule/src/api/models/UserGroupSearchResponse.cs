/*
 * User group search reply: the inherited "Response" envelope plus the UserGroupCollection from
 * "UserGroupCollection".
 */
using dralaria.driver.suprema.module.api.models.users;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class UserGroupSearchResponse : BioStarApiResponse
{
    [JsonPropertyName("UserGroupCollection")]
    public UserGroupCollection UserGroupCollection { get; set; }
}
