/*
 * Turns a device configuration tree into a flat sequence of (uid, unit) pairs for the mapper. The
 * root unit comes from the resolution context, gets the config's settings copied in, and is
 * yielded first with an empty uid. Each nested child config becomes a new unit. Deeper units are
 * attached to their parent unit, while direct children of the root are yielded paired with the
 * root's uid. Convert is an iterator, so nothing runs until the result is enumerated, not even the
 * missing-unit check, and each enumeration repeats the work and creates new units.
 */
using System.Collections.Generic;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using AutoMapper;

namespace dralaria.driver.peridect_plus.module.map;

using Destination = IEnumerable<(string, IUnit)>;

public class ConfigResponseConverter : ITypeConverter<PeridectConfig, Destination>
{
    private readonly IUidGenerator<IUnit> uidGenerator;
    private readonly IFactory unitFactory;

    public ConfigResponseConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        this.uidGenerator = uidGenerator;
        this.unitFactory = unitFactory;
    }

    public Destination Convert(PeridectConfig source, Destination destination, ResolutionContext context)
    {
        if (!(context.Items.TryGetValue("unit", out var item) && item is IUnit unit))
            throw new CoreException("Unit is required", CoreError.MissingAction);

        foreach (var setting in source.Settings)
            unit.Settings.Set(setting.Key, setting.Value);
        yield return ("", unit);

        foreach (var (oldUnit, newUnit) in fillChildren(unit, source))
        {
            if (oldUnit.Uid == unit.Uid)
                yield return (oldUnit.Uid, newUnit);
            else
                oldUnit.AddChild(newUnit);
        }
    }

    private IUnit createUnit(IUnit unit, PeridectConfig internalDevice)
    {
        string newUid = uidGenerator.CreateId(unit.Uid, internalDevice.Type, unit);

        return unitFactory.CreateUnit("DRALARIA_PERIDECT_PLUS", newUid, internalDevice.Name, internalDevice.Type,
            unitFactory.CreateSettings(internalDevice.Settings));
    }

    /// <summary>
    /// Walks the tree depth-first and post-order: a child's whole subtree is yielded, and so
    /// attached by Convert, before the (parent, child) pair itself.
    /// </summary>
    private IEnumerable<(IUnit, IUnit)> fillChildren(IUnit unit, PeridectConfig config)
    {
        foreach (var child in config.Children)
        {
            var newUnit = createUnit(unit, child);
            foreach (var item in fillChildren(newUnit, child))
                yield return item;

            yield return (unit, newUnit);
        }
    }
}
