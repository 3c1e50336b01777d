/*
 * Result with a success flag and a description text.
 */
namespace dralaria.driver.bacnet_server.module.api.models
{
    public record struct ApiResult(bool Success, string Description);
}
