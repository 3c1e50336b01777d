using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.api.models.doors;
using dralaria.driver.suprema.module.api.models.devices;
using dralaria.driver.suprema.module.models;

namespace dralaria.driver.suprema.module.extensions;

/// <summary>
/// Separate extension file for configuration mapping to keep extension classes coherent.
/// </summary>
public static class ConfigExtensions
{
    /// <summary>
    /// Converts BioStar GetDevice and GetDoor responses to dralaria config format.
    /// </summary>
    /// <param name="deviceResponse">Response from GetDevice API call</param>
    /// <param name="doorResponse">Response from GetDoor API call</param>
    /// <returns>SupremaConfig containing devices and their associated doors</returns>
    public static SupremaConfig ToSupremaConfig(
        this DeviceSearchResponse deviceResponse,
        DoorSearchResponse doorResponse)
    {
        var result = new SupremaConfig();
        var deviceMap = new Dictionary<long, SupremaDevice>();

        // Process devices
        foreach (var row in deviceResponse.DeviceCollection?.Rows ?? [])
        {
            var supremaDevice = new SupremaDevice
            {
                Id = row.Id,
                Name = row.Name ?? "",
                Status = row.Status
            };

            result.Devices.Add(supremaDevice);
            // If ids repeat, the later row wins in the map while both stay in Devices, so doors
            // attach only to the last one.
            deviceMap[supremaDevice.Id] = supremaDevice;
        }

        // Process doors and assign to devices
        foreach (var row in doorResponse.DoorCollection?.Rows ?? [])
        {
            // Doors are linked only by entry device. Doors with no entry device, or whose device
            // is not in the device list, are dropped from the config.
            if (row.Entry_device_id != null && deviceMap.TryGetValue(row.Entry_device_id.Id, out var device))
            {
                device.Doors.Add(new SupremaDoor
                {
                    Id = row.Id,
                    Name = row.Name ?? "",
                    Status = row.Status
                });
            }
        }

        return result;
    }
}
