/*
 * Turns upper-case, underscore-separated names into space-separated title case.
 */
using System.Globalization;

namespace dralaria.driver.vauban_verso.module.impl.ExtensionMethods
{
    internal static class StringExtensions
    {
        public static string ConvertToTitleCase(this string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }
            // For example LINK_LOST becomes "link lost", then "Link Lost"; null or blank input is
            // returned unchanged.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input.ToLower().Replace("_", " "));
        }
    }
}
