/*
 * Reads a script unit's config, number, name pointer and mrun level from fixed Settings keys, each
 * with a zero fallback of its own type.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class ScriptHardwarePropertyExtensions
{
    public static byte GetConfig(this IScriptUnit unit)
    {
        return unit.Settings.Get("config", (byte)0);
    }    
    
    public static ushort GetNumber(this IScriptUnit unit)
    {
        return unit.Settings.Get("number", (ushort)0);
    } 
    
    /// <summary>
    /// name_ptr is read as ushort here but as byte for group and zone units, so the same key yields
    /// different widths depending on the unit type.
    /// </summary>
    public static ushort GetNamePtr(this IScriptUnit unit)
    {
        return unit.Settings.Get("name_ptr", (ushort)0);
    }    
    
    public static byte GetMRunLevel(this IScriptUnit unit)
    {
        return unit.Settings.Get("mrun_level", (byte)0);
    }
}
