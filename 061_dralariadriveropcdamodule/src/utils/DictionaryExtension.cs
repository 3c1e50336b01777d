/*
 * Reports whether a tracked parameter's new and old values differ by comparing their string forms.
 */
using System.Collections.Generic;

namespace dralaria.driver.opc.da.module.utils
{
    internal static class DictionaryExtension
    {
        internal static bool Changed(this IDictionary<string, (object new_value, object old_value)> dic, string param)
        {
            // A missing key gives false, two nulls count as equal, and 5 against "5" counts as
            // unchanged.
            if (dic.ContainsKey(param))
                return dic[param].new_value?.ToString() != dic[param].old_value?.ToString();

            return false;
        }
    }
}
