/*
 * Builds unit trees from a configuration, depth first. Each top-level device is constructed under
 * the given root, and its whole subtree is built and attached before the device is yielded.
 * Devices are awaited one at a time, in collection order.
 */
using System.Collections.Generic;
using dralaria.driver.punktir_a.module.api.interfaces;
using dralaria.driver.punktir_a.module.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.punktir_a.module.services;

internal static class ConfigReader
{
    internal static async IAsyncEnumerable<(string root, IUnit unit)> ConstructUnits(
        this InternalConfiguration config, IUnit root, IUnitConstructor constructor)
    {
        foreach (var device in config.Devices)
        {
            var unit = await CreateUnitFromInternalConfiguration(root, device, constructor);
            // Every yielded tuple carries the same root uid, not the uid of the created unit.
            yield return (root.Uid, unit);
        }
    }

    private static async ValueTask<IUnit> CreateUnitFromInternalConfiguration(
        IUnit parent, InternalDevice device, IUnitConstructor constructor)
    {
        // The constructor receives the parent's Uid and the parent itself, not an identifier of
        // the device.
        var unit = await constructor.Construct(parent.Uid,
            device.InternalType, device.Name, device.Settings, parent);

        // A null or empty Devices collection ends the recursion for this branch.
        if (device.Devices is not { Count: > 0 }) return unit;
        foreach (var subDevice in device.Devices)
        {
            var subUnit = await CreateUnitFromInternalConfiguration(unit, subDevice, constructor);
            unit.AddChild(subUnit);
        }

        return unit;
    }
}
