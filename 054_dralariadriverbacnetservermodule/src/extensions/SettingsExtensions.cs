/*
 * Reads the BACnet server's port, device id and device name from the root node's settings and
 * packs them into one ServerSettings value.
 */
using dralaria.driver.bacnet_server.module.api.interfaces;
using dralaria.driver.bacnet_server.module.models;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.bacnet_server.module.extensions
{
    internal static class SettingsExtensions
    {
        internal static ServerSettings GetServerSettings(this RootNode<IBacnetServerApi> root)
        {
            // Each Get passes a default as its second argument, for example 47808 for the port and
            // 1 for the device id.
            var port = root.Settings.Get<int>("port", 47808);
            var deviceId = root.Settings.Get<int>("device_id", 1);
            var deviceName = root.Settings.Get<string>("device_name", "BACnet DEVICE OBJECT");
            return new ServerSettings(port, deviceId, deviceName);
        }
    }
}
