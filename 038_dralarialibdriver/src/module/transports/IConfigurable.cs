/*
 * Lets a component accept and report its settings as a string-keyed dictionary.
 */
namespace dralaria.lib.driver.module.transports;

public interface IConfigurable
{
    ValueTask SetConfiguration(IDictionary<string, object> config, CancellationToken token);

    ValueTask<IDictionary<string, object>> GetConfiguration(CancellationToken token);
}
