/*
 * Reads per-person card options from a string-keyed dictionary of loosely typed values, with each
 * getter looking up one fixed key through TryGet. When the key is missing, or its value is not
 * exactly the requested type, a getter returns false or 0 instead of failing. Values stored as the
 * string "true" or as a boxed long are therefore treated as absent rather than converted.
 * DataExtensions calls these getters when it fills the options of an ApiAddCard.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.elsys.module.api.extensions;



internal static class AdditionalParamsExtensions
{
    public static bool GetPinAccess(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_pin_access", out var result))
        {
            return false;
        }

        return result;
    }

    public static bool GetCardAccess(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_card_access", out var result))
        {
            return false;
        }
        return result;
    }

    public static bool GetPassageOnRestriction(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_passage_on_restriction", out var result))
        {
            return false;
        }
        return result;
    }

    public static bool GetRuleForArm(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_rule_for_arm", out var result))
        {
            return false;
        }
        return result;
    }

    public static bool GetRuleForDisarm(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_rule_for_disarm", out var result))
        {
            return false;
        }
        return result;
    }

    public static bool GetDenyPassage(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_deny_passage", out var result))
        {
            return false;
        }
        return result;
    }

    /// <summary>
    /// A missing key and an explicit 0 both yield 0, so callers cannot tell the two apart.
    /// </summary>
    public static int GetPriv(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<int>("elsys_priv", out var result))
        {
            return 0;
        }
        return result;
    }

    public static int GetCardAction(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<int>("elsys_card_action", out var result))
        {
            return 0;
        }
        return result;
    }

    public static bool GetIsTempCard(this IReadOnlyDictionary<string, object> parameters)
    {
        if (!parameters.TryGet<bool>("elsys_is_temp_card", out var result))
        {
            return false;
        }
        return result;
    }
    /// <summary>
    /// Matches with a type pattern, not a conversion: a boxed long 5 read as int fails, and so does
    /// a null value. On every failure result is set to default before returning false.
    /// </summary>
    internal static bool TryGet<T>(this IReadOnlyDictionary<string, object> parameters, string key, [NotNullWhen(true)] out T? result)
    {
        if (!parameters.TryGetValue(key, out var value))
        {
            result = default;
            return false;
        }
        if (value is not T r)
        {
            result = default;
            return false;
        }
        result = r;
        return true;
    }
}
