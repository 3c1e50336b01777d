/*
 * Turns a configuration tree under a given parent unit into units and returns the top-level ones.
 * A recursive walk creates each unit through the factory, using an id generated from the parent's
 * uid and the config's internal type. It emits (parent, unit) pairs with children before their
 * parent. Convert attaches nested units to their parents and yields only the units whose parent
 * has the source parent's uid. Nothing is created until the result is enumerated.
 */
using AutoMapper;
using dralaria.driver.opc.da.module.api.models;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.opc.da.module.map;

internal class ConfigConverter(
    IFactory unitFactory,
    IUidGenerator<IUnit> uidGenerator
) : ITypeConverter<ConfigIn, IEnumerable<ConfigOut>>
{
    public IEnumerable<ConfigOut> Convert(
        ConfigIn source,
        IEnumerable<ConfigOut> destination,
        ResolutionContext context
    )
    {
        foreach (var x in createNodes(source.Parent, source.Config))
        {
            // For example, config A with child B under P gives (a, b) first, so b is added to a;
            // then (P, a) comes and a is returned.
            if (x.Parent.Uid == source.Parent.Uid)
                yield return x;
            else
                ((IMutableNode<IUnit>)x.Parent).AddChild(x.Child);
        }
    }

    private IUnit createUnit(IUnit parent, Config config)
    {
        var settings = unitFactory.CreateSettings<object>(config.Settings);
        var uid = uidGenerator.CreateId(parent.Uid, config.InternalType, parent);
        return unitFactory.CreateUnit("DRALARIA_OPC_DA", uid, config.Name, config.InternalType, settings);
    }

    private IEnumerable<ConfigOut> createNodes(IUnit parent, Config config)
    {
        var unit = createUnit(parent, config);
        foreach (var child in config.Children)
        {
            foreach (var node in createNodes(unit, child))
                yield return node;
        }
        yield return new ConfigOut(parent, unit);
    }
}
