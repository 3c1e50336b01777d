/*
 * Builds a device display name from a naming template in which {1}, {2} and {3} stand for the
 * device index, the name and the title-cased type. Any character that is not a word character,
 * hyphen, dot or space is then replaced with an underscore.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using dralaria.driver.vauban_verso.module.impl.ExtensionMethods;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

namespace dralaria.driver.vauban_verso.module.impl.Helpers;

internal class CustomNameHelper : ICustomNameHelper
{
    private readonly ILogger _logger;
    
    public CustomNameHelper(ILogger logger)
    {
        _logger = logger;
    }
    
    public string CreateCustomName(string objDeviceIndex, string objName, string objType, string nameConvention)
    {
        // An empty type gives an empty name. An empty template falls back to the title-cased type,
        // which is also what is returned when formatting throws.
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
            var placeholders = new Dictionary<string, string>
            {
                { "{1}", objDeviceIndex ?? string.Empty },
                { "{2}", objName ?? string.Empty },
                { "{3}", objType.ConvertToTitleCase() }
            };

            // Replace each placeholder in the nameConvention
            var formattedString = Regex.Replace(nameConvention, @"\{\d\}", match =>
            {
                var key = match.Value;
                // Only a single digit in braces matches, so {4} becomes "_" while {12} is left
                // alone and its braces are turned into underscores in the next step. For example,
                // "{1}/{9}" with index "5" becomes "5/_" and then "5__".
                return placeholders.ContainsKey(key) ? placeholders[key] : "_";
            });

            // Remove invalid characters
            var sanitizedName = Regex.Replace(formattedString, @"[^\w\-. ]", "_");

            return sanitizedName;
        }
        catch (System.Exception e)
        {
            _logger.LogError($"CreateCustomName error: {e.Message} || {e.InnerException}");
            return objType.ConvertToTitleCase();
        }
    }
}
