/*
 * Same shape as CreateAccessLevelRequest: one required TAccessLevel on RequestWithToken.
 */
namespace dralaria.driver.bolid.module.api.models;

public record DeleteAccessLevelRequest : RequestWithToken
{
    public required TAccessLevel AccessLevel { get; set; }
}
