/*
 * Builds a display name for a unit from a naming pattern with {1}, {2} and {3} placeholders for
 * index, name and title-cased type. It then replaces any character other than letters, digits,
 * underscore, hyphen, dot or space with an underscore.
 */
using dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods;
using dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace dralaria.driver.dea_security_fusion.module.impl.Helpers
{
    public class CustomNameHelper : ICustomNameHelper
    {
        private readonly ILogger _logger;

        public CustomNameHelper(ILogger logger)
        {
            _logger = logger;
        }

        public string CreateCustomName(string objDeviceIndex, string objName, string objType, string nameConvention)
        {
            // A missing type yields an empty name. A missing pattern yields just the title-cased
            // type, and so does any exception below, after it is logged.
            if (string.IsNullOrEmpty(objType))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(nameConvention))
            {
                return objType.ConvertToTitleCase();
            }

            try
            {
                // Create a dictionary to map placeholders to their values.
                var placeholders = new Dictionary<string, string>
                {
                    { "{1}", objDeviceIndex ?? string.Empty },
                    { "{2}", objName ?? string.Empty },
                    { "{3}", objType.ConvertToTitleCase() },
                };

                // Replace placeholders {n} with corresponding values from the dictionary.
                string renamedText = Regex.Replace(nameConvention, @"\{\d\}", match =>
                {
                    // The pattern matches exactly one digit in braces. With index "4", name
                    // "Door/A" and pattern "{2}-{1} {9}{12}", the first pass gives "Door/A-4
                    // _{12}" and the second gives "Door_A-4 __12_".
                    string key = match.Value;
                    return placeholders.ContainsKey(key) ? placeholders[key] : "_"; // If placeholder not found, replace with an underscore.
                });

                // Remove invalid characters
                renamedText = Regex.Replace(renamedText, @"[^\w\-. ]", "_");
                return renamedText;
            }
            catch (Exception ex)
            {
                _logger.LogError($"CreateCustomName error: {ex.Message} || {ex.InnerException}");
                return objType.ConvertToTitleCase();
            }
        }
    }
}
