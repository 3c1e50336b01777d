/*
 * Reads a group unit's number and name pointer from its Settings, each as a byte, with 0 passed as
 * the fallback value.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class GroupHardwarePropertyExtensions
{
    public static byte GetNumber(this IGroupUnit unit)
    {
        return unit.Settings.Get("number", (byte)0);
    }
    
    public static byte GetNamePtr(this IGroupUnit unit)
    {
        return unit.Settings.Get("name_ptr", (byte)0);
    }
}
