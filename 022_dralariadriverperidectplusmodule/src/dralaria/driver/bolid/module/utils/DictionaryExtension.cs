/*
 * Reports whether any listed key is present with base and database values that differ when both
 * are compared as strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.bolid.module.utils;

internal static class DictionaryExtension
{
    internal static bool AnyChanges(this IDictionary<string, (object? fromBase, object? fromDb)> dic, params string[] parameters)
    {
        return parameters.Any(x => dic.ContainsKey(x) && (dic[x].fromBase?.ToString() != dic[x].fromDb?.ToString()));
    }
}
