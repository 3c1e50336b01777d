/*
 * Builds a tree of internal configurations from a flat, depth-first list of devices, each of which
 * carries a tree level. GetApiInternalConfigurations starts a recursive walk in fillConfig that
 * shares one enumerator. Each node is built from a device's fields and labelled with a type string
 * chosen from its option, type and level. The level-0 nodes are then dropped from the result.
 */
using dralaria.driver.start7.module.api.models;
using dralaria.driver.start7.module.transport.models;

namespace dralaria.driver.start7.module.api.extensions;

public static class ApiExtensions
{
    public static List<ApiInternalConfiguration> GetApiInternalConfigurations(this List<Device> devices)
    {
        // This root has an empty address, and the level-0 devices become its children.
        ApiInternalConfiguration treeRoot = new(new DeviceAddress(), [], "");

        IEnumerator<Device> enumerator = devices.GetEnumerator();
        enumerator.MoveNext();
        fillConfig(treeRoot, 0, ref enumerator);

        // Skips the root and the level-0 nodes. For levels [0,1,2,1], this returns the two level-1
        // nodes, and the first of them holds the level-2 node.
        return treeRoot.Children.SelectMany(x => x.Children).ToList();
    }

    /// <summary>
    /// All recursive calls advance the same enumerator. When a deeper call returns, Current is the
    /// first device outside that subtree, and the caller checks it again against its own level.
    /// </summary>
    private static void fillConfig(ApiInternalConfiguration config, int level, ref IEnumerator<Device> enumerator)
    {
        if(enumerator.Current == null)
        {
            return;
        }
        if (enumerator.Current.Level == level)
        {
            ApiInternalConfiguration newConfig = CreateApiInternalConfiguration(enumerator.Current);
            config.Children.Add(newConfig);
            if (!enumerator.MoveNext())
            {
                return;
            }
        }
        else if (enumerator.Current.Level > level)
        {
            // A deeper device nests under the child most recently added at this level.
            fillConfig(config.Children.Last(), level + 1, ref enumerator);
        }
        else
        {
            // A shallower device belongs to an ancestor, so control returns upward until a level
            // matches.
            return;
        }
        fillConfig(config, level, ref enumerator);
    }

    private static ApiInternalConfiguration CreateApiInternalConfiguration(Device device) => new(new DeviceAddress(device.Option, device.Id, device.Level, device.Type, device.Num1, device.Num2, device.Num3, device.Name ?? "UNKNOWN", device.Ip ?? string.Empty), [], GetInternalType(device.Option, device.Type, device.Level));

    /// <summary>
    /// The checks run in order, so type 12 gives FLANK_EXECUTOR at level 2 and DETECTOR_EXECUTOR at
    /// level 5 before the general executor case. Type 11 gives RADIO_DEVICE under option 0 but
    /// MONOLIT under option 1.
    /// </summary>
    private static string GetInternalType(Int32 option, Int32 type, Int32 level)
    {
        if (option == 0)
        {
            if (type == 0 && level == 0)
            {
                return "AX_START7_SYSTEM";
            }

            if (type == 0 && level >= 1 && level <= 5)
            {
                return "AX_START7_FLANK";
            }

            if ((type == 27 || type == 30) && level >= 1 && level <= 5)
            {
                return "AX_START7_AREA";
            }

            if (((type == 1 || type == 3) || (type == 10 || type == 11) || (type == 44 || type == 99) || type == 255) && level >= 1 && level <= 5)
            {
                return "AX_START7_RADIO_DEVICE";
            }

            if ((type == 12 || type == 4 || type == 7 || type == 43 || type == 45) && level == 2)
            {
                return "AX_START7_FLANK_EXECUTOR";
            }

            if (type == 12 && level == 5)
            {
                return "AX_START7_DETECTOR_EXECUTOR";
            }

            if ((type == 12 || type == 4 || type == 7 || type == 43 || type == 45) && (level == 1 || level == 3 || level == 4))
            {
                return "AX_START7_EXECUTOR";
            }

            if ((type == 26 && level >= 1 && level <= 5) || (type == 29 && level >= 1 && level <= 5))
            {
                return "AX_START7_LINE_CONTROLLER";
            }

            if ((type == 28 && level >= 1 && level <= 5) || (type == 31 && level >= 1 && level <= 5))
            {
                return "AX_START7_DETECTOR";
            }

            if (((type == 24 || type == 25) || type == 200) && level >= 1 && level <= 5)
            {
                return "AX_START7_DEVICE";
            }

            return "UNDEFINED";
        }

        if ((option == 1 && (type == 11 || type == 44) && level >= 1 && level <= 5))
        {
            return "AX_START7_MONOLIT";
        }

        return "UNDEFINED";
    }
}
