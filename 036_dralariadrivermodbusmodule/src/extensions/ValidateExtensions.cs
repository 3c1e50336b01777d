using System.Collections.Generic;
using System.Linq;
using System.Net;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.modbus.module.extensions;

internal static class ValidateExtensions
{
    internal static IEnumerable<InvalidSetting> ValidateSettings(this IUnit unit) => unit switch
    {
        RootNode<IModbusApiFactory> root => root.ValidateSettings(),
        _ => Enumerable.Empty<InvalidSetting>()
    };

    internal static IEnumerable<InvalidSetting> ValidateSettings(this RootNode<IModbusApiFactory> root)
    {
        // Reads ip_address straight from the root settings, not from the ethernet_settings
        // section.
        string ip = root.Settings.Get<string>("ip_address");
        // A missing or unparseable value is reported with the value as found, which may be null.
        if (!IPAddress.TryParse(ip, out _))
            yield return new InvalidSetting("ip_address", ip);
    }
}
