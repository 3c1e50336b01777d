/*
 * Builds localizer keys for units, states, events, reactions, parameters and hardware commands,
 * and returns the first key the localizer resolves to non-empty text. Generic lookups try the bare
 * name, then a prefixed name, then a type-specific name, all lowercased. Hardware lookups build a
 * key from the object kind, the criteria word and the command as four hex digits, and fall back to
 * a generic TCO or SU key when the specific one yields nothing.
 */
using Microsoft.Extensions.Localization;

namespace dralaria.driver.rubezh_08.module.extensions;

using static dralaria.driver.rubezh_08.module.transport.Protocol;

internal static class LocalizerExtensions
{
    /// <summary>
    /// Single key, e.g. internal type AX_RUBEZH_08_ZONE looks up object_ax_rubezh_08_zone; empty
    /// when it resolves to empty text.
    /// </summary>
    internal static string GetUnitLocalization(this IStringLocalizer localizer, string internalType) => localizer.FirstLocalizedString("object_" + internalType);

    /// <summary>
    /// For type AX_RUBEZH_08_ZONE and state ALARM the keys are alarm, state_alarm, then
    /// state_ax_rubezh_08_zone_alarm; the general keys win over the type-specific one when both
    /// exist.
    /// </summary>
    internal static string GetStateLocalization(this IStringLocalizer localizer, string internalType, string state) =>
        localizer.FirstLocalizedString(state, "state_" + state, "state_" + internalType + "_" + state);

    internal static string GetEventLocalization(this IStringLocalizer localizer, string internalType, string @event) =>
        localizer.FirstLocalizedString(@event, "event_" + @event, "event_" + internalType + "_" + @event);

    internal static string GetReactLocalization(this IStringLocalizer localizer, string internalType, string react) =>
        localizer.FirstLocalizedString(react, "react_" + react, "react_" + internalType + "_" + react);

    internal static string GetParamLocalization(this IStringLocalizer localizer, string internalType, string param) =>
        localizer.FirstLocalizedString(param, "param_" + param, "param_" + internalType + "_" + param);

    /// <summary>
    /// Keys are lowercased before lookup and tried in the given order; returns an empty string when
    /// every key resolves to empty text or no keys are passed.
    /// </summary>
    internal static string FirstLocalizedString(this IStringLocalizer localizer, params string[] keys)
    {
        foreach (var key in keys)
        {
            var localized = localizer[key.ToLower()];
            if (!string.IsNullOrEmpty(localized)) return localized;
        }

        return "";
    }

    internal static string GetHardwareEventLocalization(this IStringLocalizer localizer, ushort command,
        RubegObjectTypes rubehObjectType, TCOTypes tcoType = TCOTypes.ANY,
        RubegHardwareTypes suType = RubegHardwareTypes.NOT) =>
        getHardwareLocalizationByCriteria(localizer, "event", command, rubehObjectType, tcoType, suType);

    internal static string GetHardwareActionLocalization(this IStringLocalizer localizer, ushort command,
        RubegObjectTypes rubehObjectType, TCOTypes tcoType = TCOTypes.ANY,
        RubegHardwareTypes suType = RubegHardwareTypes.NOT) =>
        getHardwareLocalizationByCriteria(localizer, "action", command, rubehObjectType, tcoType, suType);

    internal static string GetHardwareConditionLocalization(this IStringLocalizer localizer, ushort command,
        RubegObjectTypes rubehObjectType, TCOTypes tcoType = TCOTypes.ANY,
        RubegHardwareTypes suType = RubegHardwareTypes.NOT) =>
        getHardwareLocalizationByCriteria(localizer, "condition", command, rubehObjectType, tcoType, suType);

    /// <summary>
    /// Shared by the event, action and condition lookups, which differ only in the criteria word.
    /// </summary>
    private static string getHardwareLocalizationByCriteria(IStringLocalizer localizer, string criteria,
        ushort command,
        RubegObjectTypes rubehObjectType, TCOTypes tcoType = TCOTypes.ANY,
        RubegHardwareTypes suType = RubegHardwareTypes.NOT)
    {
        var key = getHardwareKey(stringifyRubezhObjectType(rubehObjectType, tcoType, suType), criteria, command);
        var result = localizer[key];
        // Stops here when the specific key resolved, or when neither a TCO nor an SU subtype was
        // given, since there is no generic fallback to try.
        if (!string.IsNullOrEmpty(result) || tcoType == TCOTypes.ANY && suType == RubegHardwareTypes.NOT) return result;

        // The specific key depends on the object type, but which fallback runs depends only on
        // which subtype arguments differ from their defaults.
        if (tcoType != TCOTypes.ANY)
        {
            key = getHardwareKey("tco", criteria, command);
            result = localizer[key];
        }

        // Runs after the TCO fallback, so when both subtypes are set the SU key's value is the one
        // returned.
        if (suType != RubegHardwareTypes.NOT)
        {
            key = getHardwareKey("su", criteria, command);
            result = localizer[key];
        }

        return result;
    }

    /// <summary>
    /// The command is formatted as four uppercase hex digits before lowercasing, e.g. type fire,
    /// criteria event, command 0x8B gives fire_event008b.
    /// </summary>
    private static string getHardwareKey(string type, string criteria, ushort command) =>
        $"{type}_{criteria}{command:X4}".ToLower();

    /// <summary>
    /// Only TCO and HARDWARE use the subtype arguments; unlisted object types give an empty prefix,
    /// so the key starts with an underscore.
    /// </summary>
    private static string stringifyRubezhObjectType(RubegObjectTypes rubehObjectType, TCOTypes tcoType, RubegHardwareTypes suType)
    {
        switch (rubehObjectType)
        {
            case RubegObjectTypes.SYSTEMCLOCK:
                return "clock";
            case RubegObjectTypes.USER:
                return "user";
            case RubegObjectTypes.USER_MESSAGE:
                return "usermessage";
            case RubegObjectTypes.TCO:
                return stringifyRubezhTcoObjectType(tcoType);
            case RubegObjectTypes.HARDWARE:
                return stringifyRubezhSuObjectType(suType);
            case RubegObjectTypes.OWNERBCP:
                return "bcp";
                case RubegObjectTypes.RSPROGRAM:
                    return "program";
                case RubegObjectTypes.SOUND:
                    return "sound";
                case RubegObjectTypes.RSVARIABLE:
                    return "variable";
            default:
                return "";
        }
    }

    /// <summary>
    /// Unlisted values, including ANY, give the generic prefix tco, the same prefix the fallback
    /// lookup uses.
    /// </summary>
    private static string stringifyRubezhTcoObjectType(TCOTypes tcoType)
    {
        switch (tcoType)
        {
            case TCOTypes.ALARM:
                return "alarm";
            case TCOTypes.PANIC:
                return "panic";
            case TCOTypes.FIRE:
                return "fire";
            case TCOTypes.TECHNO:
                return "techno";
            case TCOTypes.ED:
                return "ed";
            case TCOTypes.AP:
                return "ap";
            case TCOTypes.TERMINAL:
                return "terminal";
            case TCOTypes.SLUICE:
                return "sluice";
            case TCOTypes.ASPT:
                return "aspt";
            default:
                return "tco";
        }
    }

    /// <summary>
    /// Unlisted values, including NOT, give su, the generic SU prefix.
    /// </summary>
    private static string stringifyRubezhSuObjectType(RubegHardwareTypes suType)
    {
        switch (suType)
        {
            case RubegHardwareTypes.SK01:
                return "sk01";
            case RubegHardwareTypes.UPS07:
                return "ups07";
            case RubegHardwareTypes.NCTRAIN02:
                return "nctrain02";
            case RubegHardwareTypes.NCLB01:
                return "nclb01";
            case RubegHardwareTypes.BIS01:
                return "bis01";
            case RubegHardwareTypes.CRD02:
                return "crd02";
            case RubegHardwareTypes.SKUSK01R:
                return "skusk01r";
            case RubegHardwareTypes.SKAU01:
                return "skau01";
            case RubegHardwareTypes.PPD01:
                return "ppd01";
            case RubegHardwareTypes.PPO01:
                return "ppo01";
            case RubegHardwareTypes.R020:
                return "r020";
            case RubegHardwareTypes.SKASH:
                return "skash";
            case RubegHardwareTypes.SKKB:
                return "skkb";
            case RubegHardwareTypes.BOS250:
                return "bos250";
            case RubegHardwareTypes.PUO03:
                return "puo03";
            case RubegHardwareTypes.SKU01:
                return "sku01";
            case RubegHardwareTypes.TENZOM:
                return "tenzom";
            case RubegHardwareTypes.NCTRAIN01:
                return "nctrain01";
            case RubegHardwareTypes.NCTRAIN03:
                return "nctrain03";
            default:
                return "su";
        }
    }
}
