/*
 * Turns text such as DEA_SECURITY_FUSION_INPUT into "Dea Security Fusion Input" using the current
 * culture, and returns null or whitespace input unchanged.
 */
using System.Globalization;

namespace dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods
{
    public static class StringExtensions
    {
        public static string ConvertToTitleCase(this string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }
               
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input.ToLower().Replace("_"," "));
        }
    }
}
