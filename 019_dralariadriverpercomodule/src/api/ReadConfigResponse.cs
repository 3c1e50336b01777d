/*
 * Immutable record carrying a configuration read result: base uid, type, settings dictionary and
 * internal device list.
 */
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api
{
    public record ReadConfigResponse(
        string BaseUid,
        string Type,
        IDictionary<string, object> Settings,
        IEnumerable<IInternalDevice> InternalConfiguration
    );
}
