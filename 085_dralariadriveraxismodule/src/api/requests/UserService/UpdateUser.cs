using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents an update user endpoint call
/// </summary>
public record UpdateUser : UserRequest
{
    /// <summary>
    /// Starts empty so a request built without users still produces a body.
    /// </summary>
    private List<UpdateUserData> _users = new();

    private UpdateUser()
        : base()
    {
    }


    /// <summary>
    ///     Creates a new update user request, with the defined users
    /// </summary>
    public static UpdateUser Create(List<UpdateUserData> users)
    #pragma warning disable IDE0025
    {
        // Stores the caller's list as is; Content reads it each time it is built.
        return new()
        {
            _users = users,
        };
    }
    #pragma warning restore IDE0025

    /// <summary>
    ///     Creates a new update user request, with the defined user
    /// </summary>
    public static UpdateUser Create(UpdateUserData user)
    #pragma warning disable IDE0025
    {
        return new()
        {
            _users = [user],
        };
    }
    #pragma warning restore IDE0025

    /// <summary>
    /// Builds a new root on every read, so changes to the user list show up in the next body.
    /// </summary>
    public override object Content
    {
        get => new UpdateUserRoot(_users);
    }
}
