/*
 * Turns an action name into a device command code: two names map to fixed codes, and any other
 * name must contain REACT followed by four hex digits.
 */
namespace dralaria.driver.rubezh_08.module.extensions;

using System.Globalization;
using System.Text.RegularExpressions;

internal static class ActionExtensions
{
    internal static bool TryGetCommandCode(this string action, out ushort command)
    {
        command = 0;

        switch (action)
        {
            case "REMOTE_TEST":
                command = 0x02;
                break;
            case "SOUND_OFF":
                command = 0x8B;
                break;
            default:
                // The match is unanchored, e.g. "XREACT008B" yields 0x8B; no match or a failed
                // parse returns false.
                var match = Regex.Match(action, "REACT(?<command>[0-9,A-F]{4})");
                if (!match.Success || !ushort.TryParse(match.Groups["command"].Value, NumberStyles.HexNumber, null, out command))
                    return false;

                break;
        }

        return true;
    }
}
