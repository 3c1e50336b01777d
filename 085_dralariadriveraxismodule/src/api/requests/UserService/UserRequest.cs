using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.UserService;

/// <summary>
///     Represents encapsulates all the requests dealing with user management
/// </summary>
public record UserRequest : IAxisBaseRequest
{
    private readonly object _content;

    public UserRequest()
        : base()
    {
        // Left null; derived requests supply their body by overriding Content.
        _content = null!;
    }

    /// <summary>
    /// Every user request goes to this same service path.
    /// </summary>
    public string Service => "/vapix/pacs";

    public virtual object Content => _content;
}
