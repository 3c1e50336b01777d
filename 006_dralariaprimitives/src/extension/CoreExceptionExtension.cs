/*
 * Turns core errors into localized text. A CoreException is reduced to its error code, with its
 * own message as the fallback text. A raw description string is first split by
 * CoreException.TryParse into prefix, code and message, and only the code part is replaced by
 * localized text.
 */
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;

namespace dralaria.primitives.extension;

public static class CoreExceptionExtension
{
    public static string GetDescription(this CoreException ex, IStringLocalizer localizer)
    {
        // The exception's CoreMessage becomes the fallback, so a code with no localization arm
        // still yields the exception's own text.
        return ex.ExceptionName.GetDescription(localizer, ex.CoreMessage);
    }
    /// <summary>
    /// Each listed CoreError reads its own localization key. Any value without an arm returns
    /// fallback, which is an empty string unless the caller passes one.
    /// </summary>
    public static string GetDescription(this CoreError error, IStringLocalizer localizer, string fallback = "")
    {
        return error switch
        {
            CoreError.Lynx => localizer[Localizations.CORE_ERROR_LYNX]!,
            CoreError.Eridanus => localizer[Localizations.CORE_ERROR_ERIDANUS]!,
            CoreError.Cassiopeia => localizer[Localizations.CORE_ERROR_CASSIOPEIA]!,
            CoreError.Leo => localizer[Localizations.CORE_ERROR_LEO]!,
            CoreError.Scorpius => localizer[Localizations.CORE_ERROR_SCORPIUS]!,
            CoreError.Crux => localizer[Localizations.CORE_ERROR_CRUX]!,
            CoreError.Cancer => localizer[Localizations.CORE_ERROR_CANCER]!,
            CoreError.Andromeda => localizer[Localizations.CORE_ERROR_ANDROMEDA]!,
            CoreError.Taurus => localizer[Localizations.CORE_ERROR_TAURUS]!,
            CoreError.Sagittarius => localizer[Localizations.CORE_ERROR_SAGITTARIUS]!,
            CoreError.Lyra => localizer[Localizations.CORE_ERROR_LYRA]!,
            CoreError.Serpens => localizer[Localizations.CORE_ERROR_SERPENS]!,
            CoreError.Aquarius => localizer[Localizations.CORE_ERROR_AQUARIUS]!,
            CoreError.Corvus => localizer[Localizations.CORE_ERROR_CORVUS]!,
            CoreError.Draco => localizer[Localizations.CORE_ERROR_DRACO]!,
            CoreError.Perseus => localizer[Localizations.CORE_ERROR_PERSEUS]!,
            CoreError.Pegasus => localizer[Localizations.CORE_ERROR_PEGASUS]!,
            CoreError.Orion => localizer[Localizations.CORE_ERROR_ORION]!,
            CoreError.Hydra => localizer[Localizations.CORE_ERROR_HYDRA]!,
            CoreError.Vela => localizer[Localizations.CORE_ERROR_VELA]!,
            CoreError.Aquila => localizer[Localizations.CORE_ERROR_AQUILA]!,
            CoreError.Capricornus => localizer[Localizations.CORE_ERROR_CAPRICORNUS]!,
            _ => fallback,
        };
    }
    public static string LocalizeCoreError(this string description, IStringLocalizer coreLocalizer)
    {
        // A string that does not parse as a core error is passed through as it is.
        if (!CoreException.TryParse(description, out CoreError error, out string prefix, out string message))
        {
            return description;
        }
        // The prefix is kept verbatim in front of the localized text. For a code with no arm, the
        // parsed message takes its place, so the result is prefix plus message.
        return prefix + error.GetDescription(coreLocalizer, message);
    }
}
