/*
 * Helpers for checking a password's characters and for choosing the localized text shown after a
 * driver action.
 */
using dralaria.driver.st_perimetr.module.api.models;
using Microsoft.Extensions.Localization;
using System.Text.RegularExpressions;

namespace dralaria.driver.st_perimetr.module.extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// Returns true for any non-empty run of ASCII digits, such as "0123". An empty string
        /// returns false.
        /// </summary>
        public static bool IsDigitString(this string str)
        {
            Regex regex = new Regex("^[0-9]+$");
            return regex.IsMatch(str);
        }

        /// <summary>
        /// Connection loss on the loop takes precedence over the action's outcome. A completed
        /// action formats the ACTION_COMPLETED text with the localized action name. A failed one
        /// uses the result's Message as the localizer key, without lowercasing it.
        /// </summary>
        public static string GetMessageDescription(
            this string actionId,
            ApiResult result,
            bool isLoopConnectionLoss,
            IStringLocalizer localizer)
        {
            if (isLoopConnectionLoss)
            {
                return localizer["ALARM_RESET_IMPOSSIBLE".ToLower()];
            }

            return result.IsCompleted
                       ? localizer["ACTION_COMPLETED".ToLower(), localizer[actionId.ToLower()]]
                       : localizer[result.Message];
        }
    }
}
