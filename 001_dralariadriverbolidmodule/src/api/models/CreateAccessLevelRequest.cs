/*
 * Request record whose TAccessLevel is required, so every object initializer must set it.
 */
namespace dralaria.driver.bolid.module.api.models;

public record CreateAccessLevelRequest : RequestWithToken
{
    public required TAccessLevel AccessLevel { get; set; }
}
