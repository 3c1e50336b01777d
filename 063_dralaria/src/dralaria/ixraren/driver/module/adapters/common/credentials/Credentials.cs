/*
 * Options object BaseClient receives through IOptions, grouping the auth and channel sections.
 */
namespace dralaria.ixraren.driver.module.adapters.common.credentials;

public class Credentials
{
    public Auth Auth { get; set; }
    public Channel Channel { get; set; }
}
