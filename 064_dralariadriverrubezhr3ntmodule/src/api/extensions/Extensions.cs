/*
 * Converts a Rubezh configuration response into the platform's InternalDevice trees.
 * ToInternalConfiguration picks the root devices, those with no parent id, and hands each one to
 * ToInternalDevice. ToInternalDevice then gathers children recursively by matching parentDeviceId
 * against the same flat list. Each node's platform type comes from ToInternalType, which maps a
 * category string and an address level to a DriverConstants type. ToInternalRegion separately
 * turns regions into flat, childless area devices.
 */
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.models;

namespace dralaria.driver.rubezh_r3_nt.module.api.extensions
{
    public static class Extensions
    {
        /// <summary>
        /// Конвертирует конфигурацию исполнительного устройства в формат
        /// конфигурации платформы.
        /// </summary>
        /// <param name="config">
        /// Конфигурация исполнительного устройства в формате модели конфигурации.
        /// </param>
        /// <returns>
        /// Конфигурация устройства в формате конфигурации платформы.
        /// </returns>
        public static IReadOnlyCollection<InternalDevice> ToInternalConfiguration(this GetConfigurationResponse config)
        {
            // A null response throws instead of producing an empty collection.
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            // Only parentless devices start a tree, and every other device is reached through its
            // parent. A device whose parent id matches no device in the list is therefore left
            // out. For A (no parent) and B (parent A), the result is one entry A holding B as its
            // child.
            return config.devices
                    .Where(d => d.parentDeviceId == null)
                    .Select(d =>
                    {
                        return d.ToInternalDevice(config.devices);
                    })
                    .ToList();
        }

        /// <summary>
        /// Builds one node and, through recursion, its whole subtree. The devices argument is
        /// always the full flat list, so every level can search it for children.
        /// </summary>
        internal static InternalDevice ToInternalDevice(this Device device, IReadOnlyList<Device> devices)
        {
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            // Each call scans the entire list for direct children, so building the tree makes one
            // full pass over the list per device.
            var children = devices
                       .Where(d => d.parentDeviceId == device.id)
                       .Select(d =>
                       {
                           return d.ToInternalDevice(devices);
                       })
                       .ToList();

            // A missing name becomes an empty string. The parameter map stores the device id under
            // PARAM_GUID and the parent id under PARAM_PARENT_ID, which is an empty string for
            // roots.
            return new InternalDevice(device.id,
                                      device.name ?? "",
                                      device.deviceCategory.ToInternalType(device.addressLevel),
                                      new Dictionary<string, object>() { { DriverConstants.PARAM_GUID, device.id }, { DriverConstants.PARAM_PARENT_ID, device.parentDeviceId ?? "" } },
                                      children);
        }

        /// <summary>
        /// Maps each region one to one, in input order, to an area device with no children.
        /// </summary>
        internal static IReadOnlyCollection<InternalDevice> ToInternalRegion(this IReadOnlyCollection<Region> regionsResponse)
        {
            if (regionsResponse == null)
            {
                throw new ArgumentNullException(nameof(regionsResponse));
            }

            return regionsResponse
                    .Select(region =>
                    {
                        // Regions store their id under PARAM_ID, whereas devices use PARAM_GUID
                        // and PARAM_PARENT_ID.
                        return new InternalDevice(region.id,
                                                 region.name ?? "",
                                                DriverConstants.TYPE_AX_RUBEZH_R3_NT_AREA,
                                                new Dictionary<string, object>() { { DriverConstants.PARAM_ID, region.id } },
                                                Array.Empty<InternalDevice>());
                    })
                    .ToList();
        }

        /// <summary>
        /// Returns the DriverConstants type for a category and address level and is called by
        /// ToInternalDevice with the device's own fields.
        /// </summary>
        internal static string ToInternalType(this string deviceCategory, int addressLevel)
        {
            // Category matching is exact and case-sensitive, and any category or level not listed
            // yields an empty string rather than an error. For example, SENSOR at level 3 gives
            // the SENSOR type and at level 2 gives LOOP_SENSOR. TRUNK at any level except 1 gives
            // LOOP_LOOP, and OTHER gives the controller type whatever the level.
            return deviceCategory switch
            {
                "TRUNK" => addressLevel switch
                {
                    1 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP,
                    _ => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP,
                },
                "TRANSPORT" => addressLevel switch
                {
                    1 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP,
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP,
                    _ => ""
                },
                "CONTROL" => addressLevel switch
                {
                    1 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP,
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP,
                    _ => ""
                },
                "CONTAINER" => addressLevel switch
                {
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP,
                    _ => ""
                },
                "ADDRESSED_CONTAINER" => addressLevel switch
                {
                    1 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP,
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_LOOP,
                    _ => ""
                },
                "SENSOR" => addressLevel switch
                {
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_SENSOR,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_SENSOR,
                    4 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_SENSOR,
                    _ => ""
                },
                "EXECUTIVE" => addressLevel switch
                {
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_RELAY,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_RELAY,
                    4 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_LOOP_RELAY,
                    _ => ""
                },
                "VIRTUAL_CONTAINER" => addressLevel switch
                {
                    2 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_LOOP_RELAY,
                    3 => DriverConstants.TYPE_AX_RUBEZH_R3_NT_RELAY,
                    _ => ""
                },
                "OTHER" => DriverConstants.TYPE_AX_RUBEZH_R3_NT_CONTROLLER,
                _ => ""
            };
        }
    }
}
