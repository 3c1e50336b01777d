/*
 * Carries the default culture name, "iv" unless set when the options are built.
 */
namespace dralaria.lib.core.module.services;

public class IxrarenLocalizationOptions
{
    public string DefaultCulture { get; init; } = "iv";
}
