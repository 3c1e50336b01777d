using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents an add user rEquest, with its specifiec message body content
/// </summary>
public record AddUserRoot
{
    /// <summary>
    /// Starts as an empty body so the parameterless constructor never serialises a null
    /// "axudb:SetUser".
    /// </summary>
    private AxudbAddUser _axudbSetUser = new();

    public AddUserRoot()
        : base()
    {
    }

    public AddUserRoot(List<AddUserData>? users)
        : this()
    {
        // Passing null here leaves the user list up to AxudbAddUser, whose handling is not settled
        // in this file.
        axudbSetUser = new(users);
    }

    public AddUserRoot(AddUserData user)
        : this()
    {
        // Wraps the single user in a one-element list, so the body shape matches the list
        // constructor.
        axudbSetUser = new(new() { user });
    }

    /// <summary>
    ///     Represents the add user request body content
    /// </summary>
    [JsonPropertyName("axudb:SetUser")]
    public AxudbAddUser axudbSetUser { get => _axudbSetUser; set => _axudbSetUser = value; }
}
