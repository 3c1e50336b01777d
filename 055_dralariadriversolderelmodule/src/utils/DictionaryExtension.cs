/*
 * True when any listed key is present and its pair's two values differ in string form; null equals
 * null.
 */
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.solderel.module.utils;

internal static class DictionaryExtension
{
    internal static bool AnyChanges(this IDictionary<string, (object, object)> dic, params string[] parameters)
    {
        return parameters.Any(x => dic.ContainsKey(x) && dic[x].Item1?.ToString() != dic[x].Item2?.ToString());
    }
}
