/*
 * Reads the unit tree for Suprema devices and the doors beneath them and links each door to its
 * Suprema id and its parent device. The resulting list of door records is then used to collect
 * every access point uid and to test whether a given uid belongs to a door or to its device.
 */
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.suprema.module.extensions;

internal static class UnitExtensions
{
    internal static IReadOnlyList<SupremaDoorAccess> ToDoorAccess(this RootNode<ISupremaApi> root)
    {
        var data = new List<SupremaDoorAccess>();

        // A door is found only as a child of a device node. Each record stores the door's uid
        // together with the uid of the device it was found under.
        foreach (var device in root.GetNodes(u => u.InternalType == "AX_SUPREMA_DEVICE"))
        {
            foreach (var door in device.GetNodes(u => u.InternalType == "AX_SUPREMA_DOOR"))
            {
                data.Add(new SupremaDoorAccess(door.Settings.GetSupremaId(), door.Uid, device.Uid));
            }
        }

        return data;
    }

    internal static HashSet<string> GetAccessPointUids(this IReadOnlyList<SupremaDoorAccess> doors)
    {
        // Device and door uids go into a single set. A device with several doors is therefore
        // added once, and blank uids are skipped.
        var uids = new HashSet<string>();

        foreach (var door in doors)
        {
            if (!string.IsNullOrWhiteSpace(door.DeviceIxrarenUid))
            {
                uids.Add(door.DeviceIxrarenUid);
            }

            if (!string.IsNullOrWhiteSpace(door.IxrarenUid))
            {
                uids.Add(door.IxrarenUid);
            }
        }

        return uids;
    }

    internal static bool MatchesAccessPointUid(this SupremaDoorAccess door, string accessPointUid)
    {
        // A door matches on its own uid or on its device's uid, using an exact, case-sensitive
        // comparison.
        return door.DeviceIxrarenUid == accessPointUid || door.IxrarenUid == accessPointUid;
    }

    internal static IEnumerable<IUnit> GetDoorUnits(this RootNode<ISupremaApi> root)
    {
        return root.GetNodes().Where(u => u.InternalType == "AX_SUPREMA_DOOR");
    }
}
