using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents an update user rEquest, with its specifiec message body content
/// </summary>
public record UpdateUserRoot
{
    /// <summary>
    /// Starts as an empty body so the parameterless constructor never serialises a null
    /// "axudb:SetUser".
    /// </summary>
    private AxudbUpdateUser _axudbSetUser = new();

    public UpdateUserRoot()
        : base()
    {
    }

    public UpdateUserRoot(List<UpdateUserData>? users)
        : this()
    {
        // A null list is handed to AxudbUpdateUser as it stands, which stores it in Users and
        // would then serialise "User" as null.
        axudbSetUser = new(users);
    }

    public UpdateUserRoot(UpdateUserData user)
        : this()
    {
        // Wraps the single user in a one-element list, so the body shape matches the list
        // constructor.
        axudbSetUser = new(new() { user });
    }

    /// <summary>
    ///     Represents the update user request body content
    /// </summary>
    [JsonPropertyName("axudb:SetUser")]
    public AxudbUpdateUser axudbSetUser { get => _axudbSetUser; set => _axudbSetUser = value; }
}
