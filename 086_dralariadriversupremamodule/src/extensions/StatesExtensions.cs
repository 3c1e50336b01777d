/*
 * Turns connection state and polled device and door status into state and event models for the
 * unit tree. Only units whose states actually changed contribute, and each one adds its states
 * followed by its events.
 */
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.service;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.suprema.module.extensions;

internal static class StatesExtensions
{
    internal static IIxrarenModel[] GetConnectionModels(
        this SupremaConnection connection,
        IUnit root,
        IStringLocalizer localizer,
        IFactory factory)
    {
        // While disconnected, nothing is updated and an empty array is returned.
        if (!connection.IsConnected)
            return [];

        // The root is marked CONNECTED; when this changes nothing, no models are produced.
        var upd = root.UpdateAllStates(localizer, "CONNECTED");
        return !upd.Changed
            ? []
            : [upd.States, factory.CreateEvents(upd.Events)];
    }

    internal static IIxrarenModel[] CreateStates(
        this SupremaStatus status,
        IUnit root,
        IStringLocalizer localizer,
        IFactory factory)
    {
        var result = new List<IIxrarenModel>();

        // Children of the root are matched to devices and their children to doors, both by
        // suprema_id; a missing id reads as 0.
        foreach (var childUnit in root.GetChildren())
        {
            var devId  = childUnit.Settings.GetSupremaId();
            var device = status.Devices.Find(d => d.Id == devId);
            // A unit with no matching device or door in the status is set to "UNKNOWN".
            var upd    = childUnit.UpdateAllStates(localizer, device?.GetStates().ToArray() ?? ["UNKNOWN"]);

            if (upd.Changed)
            {
                result.Add(upd.States);
                result.Add(factory.CreateEvents(upd.Events));
            }

            foreach (var door in childUnit.GetChildren())
            {
                var doorId     = door.Settings.GetSupremaId();
                var doorStatus = status.Doors.Find(d => d.Id == doorId);

                var doorUpd = door.UpdateAllStates(
                    localizer,
                    (doorStatus?.GetStates() ?? ["UNKNOWN"]).ToArray());

                if (doorUpd.Changed)
                {
                    result.Add(doorUpd.States);
                    result.Add(factory.CreateEvents(doorUpd.Events));
                }
            }
        }

        return [.. result];
    }
}
