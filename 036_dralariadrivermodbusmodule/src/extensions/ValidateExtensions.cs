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
        RootNode<IModbusApi> root => root.ValidateSettings(),
        _ => Enumerable.Empty<InvalidSetting>()
    };

    internal static IEnumerable<InvalidSetting> ValidateSettings(this RootNode<IModbusApi> root)
    {
        // Reads ip_address from the ethernet_settings section, as the connection does.
        string ip = root.GetRootEthernetSettings().IpAddress;
        // An unparseable value is reported with the value as found.
        if (!IPAddress.TryParse(ip, out _))
            yield return new InvalidSetting("ip_address", ip);
    }
}
