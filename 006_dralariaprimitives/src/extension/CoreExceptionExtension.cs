using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;

namespace dralaria.primitives.extension;

public static class CoreExceptionExtension
{
    /// <summary>
    /// The exception's CoreMessage is the text returned when its ExceptionName has no mapping
    /// below.
    /// </summary>
    public static string GetDescription(this CoreException ex, IStringLocalizer localizer)
    {
        return ex.ExceptionName.GetDescription(localizer, ex.CoreMessage);
    }
    /// <summary>
    /// Only the listed codes are localized. Any other value, including undefined enum numbers,
    /// returns fallback, which is an empty string by default.
    /// </summary>
    public static string GetDescription(this CoreError error, IStringLocalizer localizer, string fallback = "")
    {
        return error switch
        {
            CoreError.Lynx => localizer["core_error_lynx"]!,
            CoreError.Eridanus => localizer["core_error_eridanus"]!,
            CoreError.Cassiopeia => localizer["core_error_cassiopeia"]!,
            CoreError.Leo => localizer["core_error_leo"]!,
            CoreError.Scorpius => localizer["core_error_scorpius"]!,
            CoreError.Crux => localizer["core_error_crux"]!,
            CoreError.Cancer => localizer["core_error_cancer"]!,
            CoreError.Andromeda => localizer["core_error_andromeda"]!,
            CoreError.Taurus => localizer["core_error_taurus"]!,
            CoreError.Sagittarius => localizer["core_error_sagittarius"]!,
            CoreError.Lyra => localizer["core_error_lyra"]!,
            CoreError.Serpens => localizer["core_error_serpens"]!,
            CoreError.Aquarius => localizer["core_error_aquarius"]!,
            CoreError.Corvus => localizer["core_error_corvus"]!,
            CoreError.Draco => localizer["core_error_draco"]!,
            CoreError.Perseus => localizer["core_error_perseus"]!,
            CoreError.Pegasus => localizer["core_error_pegasus"]!,
            CoreError.Orion => localizer["core_error_orion"]!,
            CoreError.Hydra => localizer["core_error_hydra"]!,
            CoreError.Vela => localizer["core_error_vela"]!,
            CoreError.Aquila => localizer["core_error_aquila"]!,
            CoreError.Capricornus => localizer["core_error_capricornus"]!,
            _ => fallback,
        };
    }
    public static string LocalizeCoreError(this string description, IStringLocalizer coreLocalizer)
    {
        // Text that CoreException.TryParse cannot read is returned unchanged.
        if (!CoreException.TryParse(description, out CoreError error, out string prefix, out string message))
        {
            return description;
        }
        // The parsed prefix stays in front. The parsed message is used when the code has no
        // localized description.
        return prefix + error.GetDescription(coreLocalizer, message);
    }
}
