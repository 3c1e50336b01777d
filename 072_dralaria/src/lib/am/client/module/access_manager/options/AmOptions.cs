/*
 * Root options record; RequestFactory reads the person include flags from
 * ListRequestConfiguration.
 */
namespace dralaria.lib.am.client.module.access_manager.options;

public record AmOptions
{
    public AmListRequestOptions ListRequestConfiguration { get; init; }
}
