/*
 * Exposes named ConfigProperty entries as a read-only, string-keyed dictionary.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.properties;

interface IPropertyProvider
{
    IReadOnlyDictionary<string, ConfigProperty> GetProperties();
}
