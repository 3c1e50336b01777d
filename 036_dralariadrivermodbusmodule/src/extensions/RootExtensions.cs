/*
 * Reads the root unit's settings into a RootSettings value. Connection type is a top-level key,
 * while configuration, ethernet and COM values sit in nested settings sections. A missing section
 * is replaced by an empty one, so each key inside it falls back to its default.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.modbus.module.extensions;

internal static class RootExtensions
{
    /// <summary>
    /// A missing connection_type falls back to 2 before the cast to ConnectionType; all three
    /// sections are read whichever type is chosen.
    /// </summary>
    internal static RootSettings GetRootSettings(this IUnit root) =>
        new RootSettings
        {
            ConnectionType = (ConnectionType)root.Settings.Get("connection_type", 2),
            ConfigurationSettings = root.GetRootConfigurationSettings(),
            EthernetSettings = root.GetRootEthernetSettings(),
            ComSettings = root.GetRootComSettings()
        };

    internal static ConfigurationSettings GetRootConfigurationSettings(this IUnit root)
    {
        ISettings settings = root.Settings.Get("configuration_settings", new IxrarenSettings<object>() as ISettings);

        return new ConfigurationSettings
        {
            DeviceCount = settings.Get<byte>("device_count", 0)
        };
    }

    internal static EthernetSettings GetRootEthernetSettings(this IUnit root)
    {
        ISettings settings = root.Settings.Get("ethernet_settings", new IxrarenSettings<object>() as ISettings);

        return new EthernetSettings
        {
            IpAddress = settings.Get("ip_address", "127.0.0.1"),
            Port = settings.Get("port", 502)
        };
    }

    internal static ComSettings GetRootComSettings(this IUnit root)
    {
        ISettings settings = root.Settings.Get("com_settings", new IxrarenSettings<object>() as ISettings);

        return new ComSettings
        {
            ComPort = settings.Get("com_port", "COM1"),
            ComTransportType = (TransportType)settings.Get("transport_type", 0),
            ComBaudRate = settings.Get("baud_rate", 9600)
        };
    }
}
