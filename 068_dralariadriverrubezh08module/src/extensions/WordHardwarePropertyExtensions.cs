/*
 * Reads a word unit's byte number and its text, passing an empty string as the fallback for the
 * text.
 */
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class WordHardwarePropertyExtensions
{
    public static byte GetNumber(this IWordUnit unit)
    {
        return unit.Settings.Get("number", (byte)0);
    }
    
    public static string GetText(this IWordUnit unit)
    {
        return unit.Settings.Get("text", "");
    }
}
