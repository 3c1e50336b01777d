/*
 * Reads a zone unit's config, name, name pointer and status from Settings, with zero or
 * empty-string fallbacks.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class ZoneHardwarePropertyExtensions
{
    public static byte GetConfig(this IZoneUnit unit)
    {
        return unit.Settings.Get("config", (byte)0);
    }    
    
    public static string GetName(this IZoneUnit unit)
    {
        // The name is read from the key rubezh_name, not from a key called name.
        return unit.Settings.Get("rubezh_name", "");
    }    
    
    public static byte GetNamePtr(this IZoneUnit unit)
    {
        return unit.Settings.Get("name_ptr", (byte)0);
    }    
    
    public static byte GetStatus(this IZoneUnit unit)
    {
        return unit.Settings.Get("status", (byte)0);
    }
}
