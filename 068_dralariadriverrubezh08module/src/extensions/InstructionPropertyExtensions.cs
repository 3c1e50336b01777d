/*
 * Reads the command description from a unit's settings, passing an empty string as the default
 * value.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class InstructionPropertyExtensions
{
    internal static string GetCommandDescription(this IInstructionUnit unit)
    {
        return unit.Settings.Get("command_description", "");
    }
}
