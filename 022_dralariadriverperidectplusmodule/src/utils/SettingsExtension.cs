/*
 * Reads a setting and, when a string ip_address is not a dotted IPv4 address or a string rtu_key
 * does not match its key pattern, throws a CoreException with INVALID_SETTINGS_VALUE, using the
 * localized property name as the message; every other property or non-string value is returned as
 * read.
 */
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using System.Text.RegularExpressions;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class SettingsExtension
{
    internal static T GetValidated<T>(this ISettings settings, string propertyName, IStringLocalizer localizer)
    {
        var value = settings.Get<T>(propertyName);
        var valid = value switch
        {
            string stringValue => propertyName switch
            {
                "ip_address" => Regex.IsMatch(stringValue, @"^(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$"),
                "rtu_key" => Regex.IsMatch(stringValue, @"^[0-9A-Z]{4}(-[0-9A-Z]{4}){7}$"),
                _ => true
            },
            _ => true
        };

        if (!valid)
        {
            throw new CoreException(localizer[propertyName], CoreError.INVALID_SETTINGS_VALUE);
        }
        
        return value;
    }
}
