/*
 * Same shape as the add response: the base fields plus a level ID.
 */
namespace dralaria.driver.ixdalin.module.api.responses.access_level;

public record UpdateAccessLevelResponse : AddAccessLevelResponse
{
}
