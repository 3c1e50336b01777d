/*
 * Reads the number setting of a right unit, passing zero as the default value.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class RightPropertyExtensions
{
    internal static int GetNumber(this IRightUnit unit)
    {
        return unit.Settings.Get("number", 0);
    }
}
