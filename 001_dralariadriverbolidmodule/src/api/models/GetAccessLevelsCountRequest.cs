/*
 * Adds no members, so it carries only the inherited, ToString-masked token.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetAccessLevelsCountRequest : RequestWithToken
{
}
