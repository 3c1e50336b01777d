/*
 * Turns reference-typed Param values into uid strings. Value is used first, then DefaultValue, and
 * a hosts/<name>/ path segment is stripped from each uid.
 */
using dralaria.primitives.dto.meta;
using System.Text.RegularExpressions;

namespace dralaria.ixraren.driver.extensions;

internal static class PropertyExtensions
{
    public static bool TryGetSingleReferenceValue(this Param param, out string uid)
    {
        if (param.SingleReference == null)
        {
            uid = "";
            return false;
        }
        uid = (param.Value ?? param.DefaultValue) is string temp
            ? ShrunkReferenceValue(temp) : "";
        return true;
    }

    public static bool TryGetMultipleReferenceValues(this Param param, out string[] uids)
    {
        if (param.MultipleReference == null)
        {
            uids = [];
            return false;
        }

        // The value is split on commas and each entry is trimmed before shrinking. A non-string
        // value gives an empty array but still returns true.
        uids = (param.Value ?? param.DefaultValue) is string temp
            ? temp.Split(',').Select(x => ShrunkReferenceValue(x.Trim())).ToArray()
            : [];
        return true;
    }

    /// <summary>
    /// With NGP_NODE_NAME set, only that host's prefix is removed. Otherwise the regex removes
    /// every hosts/&lt;segment&gt;/, so "a/hosts/n1/b" becomes "a/b".
    /// </summary>
    internal static string ShrunkReferenceValue(string value)
    {
        var hostName = Environment.GetEnvironmentVariable("NGP_NODE_NAME");
        if (hostName is not null) return value.Replace($"hosts/{hostName}/", "");

        return Regex.Replace(value, @"hosts\/[^\/]+\/", "");
    }
}
