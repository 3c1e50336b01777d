/*
 * Reports whether any listed key exists and its pair's two values differ when compared as strings.
 */
namespace dralaria.driver.bolid.module.utils;
internal static class DictionaryExtension
{
    internal static bool AnyChanges(this IDictionary<string, (object?, object?)> dic, params string[] parameters)
    {
        return parameters.Any(x => dic.ContainsKey(x) && dic[x].Item1?.ToString() != dic[x].Item2?.ToString());
    }
}
