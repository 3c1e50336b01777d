/*
 * Declares user JSON shapes: groups with a nested parent reference, the create-group input, list
 * items, the advanced-search request body, face input and a custom field reference. Each property
 * maps one-to-one to its snake_case JSON name.
 */
using dralaria.driver.suprema.module.api.client;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.users;

public class UserGroup
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("parent_id")]
    public UserGroupIdRef? Parent_id { get; set; }
}

public class UserGroupIdRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class CreateUserGroupInput
{
    [JsonPropertyName("parent_id")]
    public UserGroupParentRef? Parent_id { get; set; }

    [JsonPropertyName("depth")]
    public int Depth { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class UserListItem
{
    /// <summary>
    /// Starts as an empty string, so a user read from JSON without user_id has an empty id rather
    /// than null.
    /// </summary>
    [JsonPropertyName("user_id")]
    public string User_id { get; set; } = "";

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class UserAdvanceSearchRequest
{
    [JsonPropertyName("limit")]
    public int Limit { get; set; }

    [JsonPropertyName("offset")]
    public int Offset { get; set; }

    [JsonPropertyName("order_by")]
    public string? Order_by { get; set; }

    /// <summary>
    /// The int fields carry no converter and hold 0 until they are set.
    /// </summary>
    [JsonPropertyName("user_operator_level_id")]
    public int User_operator_level_id { get; set; }

    [JsonPropertyName("user_group_ids")]
    public int[]? User_group_ids { get; set; }
}

public class FaceInput
{
    [JsonPropertyName("raw_image")]
    public string? Raw_image { get; set; }

    [JsonPropertyName("flag")]
    public string? Flag { get; set; }
}

public class CustomFieldRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }
}
