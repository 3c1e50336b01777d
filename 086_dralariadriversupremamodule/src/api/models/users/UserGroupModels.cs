/*
 * Shapes for creating a BioStar user group. The request wraps the new group's input under
 * "UserGroup". The reply returns the created UserGroup under the same key, alongside the inherited
 * status envelope.
 */
using dralaria.driver.suprema.module.api.client;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.users
{
    public class CreateUserGroupRequest
    {
        [JsonPropertyName("UserGroup")]
        public CreateUserGroupInput UserGroup { get; set; }
    }

    public class UserGroupParentRef
    {
        /// <summary>User_group_id.id in BioStar is Int32 — send as number.</summary>
        [JsonPropertyName("id")]
        public int Id { get; set; }
    }

    public class CreateUserGroupResponse : BioStarApiResponse
    {
        [JsonPropertyName("UserGroup")]
        public UserGroup UserGroup { get; set; }
    }
}
