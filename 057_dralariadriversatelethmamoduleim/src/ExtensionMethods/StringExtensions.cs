using System.Globalization;

namespace dralaria.driver.satel_ethma.module.impl.ExtensionMethods;

internal static class StringExtensions
{
    /// <summary>
    /// Converts a string to title case.
    /// </summary>
    /// <param name="input">The input string.</param>
    /// <returns>The input string converted to title case. If the input string is null, empty, or consists only of whitespace, the same input string is returned.</returns>
    public static string? ConvertToTitleCase(this string? input)
    {
        // Null, empty and whitespace input are returned unchanged.
        if (string.IsNullOrWhiteSpace(input))
        {
            return input;
        }

        // Underscores become spaces, and the text is lowercased before title casing, so all-caps
        // words are converted too. Example: "LINK_LOST" becomes "Link Lost".
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input.ToLower().Replace("_", " "));
    }
}
