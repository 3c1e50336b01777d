using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents the body content of a update user request
/// </summary>
public record AxudbUpdateUser
{
    /// <summary>
    /// Starts empty so a bare body serialises "User" as an empty list rather than null.
    /// </summary>
    private List<UpdateUserData> _users = new();

    public AxudbUpdateUser()
        : base()
    {
    }

    public AxudbUpdateUser(List<UpdateUserData> users)
        : this()
    {
        // Stores the caller's list as is; a null argument is not replaced with an empty list.
        Users = users;
    }

    /// <summary>The user or users to update</summary>
    [JsonPropertyName("User")]
    public List<UpdateUserData> Users { get => _users; set => _users = value; }
}
