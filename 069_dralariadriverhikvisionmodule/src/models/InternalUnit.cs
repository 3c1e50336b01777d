/*
 * Recursive tree node carrying name, type, property map and child units.
 */
using System.Collections.Generic;

namespace dralaria.driver.hikvision.module.models
{
    public record InternalUnit(string Name, string Type, IReadOnlyDictionary<string, object> Properties, IReadOnlyCollection<InternalUnit> Devices)
    {
    }
}
