/*
 * Converts a configuration tree, attached under a given parent unit, into platform units through
 * the unit factory. Each config node becomes a unit with a generated uid, and a localized name
 * when it has none. Its children are built recursively beneath it. The single-result conversion
 * returns the root with the whole subtree attached. The sequence conversion yields the top-level
 * pairs and attaches each deeper unit to its parent as the sequence is read.
 */
using AutoMapper;

using dralaria.driver.rubezh_08.module.extensions;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using System.Collections.Generic;
using dralaria.driver.rubezh_08.module.services.api.models;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.rubezh_08.module.map;

internal class
    ConfigConverter : ITypeConverter<ConfigIn, IEnumerable<ConfigOut>>, ITypeConverter<ConfigIn, ConfigOut>
{
    private IFactory _unitFactory;

    private IUidGenerator<IUnit> _uidGenerator;

    private readonly IStringLocalizer<ConfigConverter> _localizer;

    public ConfigConverter(IFactory unitFactory, IUidGenerator<IUnit> uidGenerator,
        IStringLocalizer<ConfigConverter> localizer)
    {
        _unitFactory = unitFactory;
        _uidGenerator = uidGenerator;
        _localizer = localizer;
    }

    public ConfigOut Convert(ConfigIn source, ConfigOut destination, ResolutionContext context)
    {
        var config = source.Config;

        var rootUnit = createNode(source.Parent, config);

        return rootUnit;
    }

    /// <summary>
    /// An iterator: no unit is created or attached until the caller enumerates the result, and
    /// enumerating twice builds the units again.
    /// </summary>
    public IEnumerable<ConfigOut> Convert(ConfigIn source, IEnumerable<ConfigOut> destination,
        ResolutionContext context)
    {
        var config = source.Config;

        var nodes = createNodes(source.Parent, config);

        foreach (var node in nodes)
            if (node.Parent.Uid == source.Parent.Uid)
                yield return node;
            else
                node.Parent.AddChild(node.Unit);
    }

    private IUnit createUnit(IUnit parent, Config config)
    {
        var settings = _unitFactory.CreateSettings<object>(config.Settings);

        // The uid is derived from the parent's uid and the config's internal type.
        var uid = _uidGenerator.CreateId(parent.Uid, config.InternalType, parent);
        var name = config.Name;
        if (string.IsNullOrEmpty(name))
        {
            name = _localizer.GetUnitLocalization(config.InternalType);
        }

        var unit = _unitFactory.CreateUnit("AX_RUBEZH_08_ROOT", uid, name,config.InternalType, settings);
        return unit;
    }
    /// <summary>
    /// Yields depth first, with each node's descendants before the node itself, pairing every
    /// created unit with the unit it belongs under.
    /// </summary>
    private IEnumerable<ConfigOut> createNodes(IUnit parent, Config config)
    {
        var grandParent = createUnit(parent, config);

        foreach (var child in config.Children)
        foreach (var node in createNodes(grandParent, child)) yield return node;

        yield return new ConfigOut(parent, grandParent);
    }

    private ConfigOut createNode(IUnit parent, Config config)
    {
        var grandParent = createUnit(parent, config);

        foreach (var child in config.Children)
        foreach (var node in createNodes(grandParent, child))
            node.Parent.AddChild(node.Unit);

        return new ConfigOut(parent, grandParent);
    }
}
