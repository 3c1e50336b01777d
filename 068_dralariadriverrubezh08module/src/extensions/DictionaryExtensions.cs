/*
 * Returns a new dictionary holding only the entries whose key is among the given keys; keys not
 * present are skipped.
 */
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class DictionaryExtensions
{
    public static IDictionary<string, object> Slice(this IDictionary<string, object> properties, params string[] keys)
    {
        return properties.Where(x => keys.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
    }
}
