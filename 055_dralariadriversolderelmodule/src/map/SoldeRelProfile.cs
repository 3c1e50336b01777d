using AutoMapper;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.solderel.module.map;

/// <summary>
/// AutoMapper profile: the site tree the grubber reads becomes the (parent, child) pairs the driver
/// downloads.
/// </summary>
public class SoldeRelProfile : Profile
{
    public SoldeRelProfile()
    {
        CreateMap<ReadConfigResponse, IEnumerable<(IUnit, IUnit)>>().ConvertUsing<ReadConfigConverter>();
    }
}

/// <summary>
/// Yields each unit with its parent, a parent before its children, so that the parent of every pair
/// is already known to the download; the tree's top parent has the response's BaseUid. A child is
/// attached to its parent only once its pair has been taken: the uid generator then numbers its
/// siblings apart, while the download does not walk it again below its parent.
/// </summary>
public class ReadConfigConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    : ITypeConverter<ReadConfigResponse, IEnumerable<(IUnit, IUnit)>>
{
    public IEnumerable<(IUnit, IUnit)> Convert(ReadConfigResponse source, IEnumerable<(IUnit, IUnit)> destination, ResolutionContext context) =>
        fillChildren(unitFactory.CreateUnit(source.BaseUid, source.Type, "", UnitType.Config, unitFactory.CreateSettings(source.Settings)),
            source.InternalConfiguration);

    private IEnumerable<(IUnit, IUnit)> fillChildren(IUnit parent, IEnumerable<INode> nodes)
    {
        foreach (var node in nodes)
        {
            var child = unitFactory.CreateUnit(Driver.INTERNAL_TYPE, uidGenerator.CreateId(parent.Uid, node.InternalType, parent),
                node.Head.Name, node.InternalType, unitFactory.CreateSettings(node.Settings));
            yield return (parent, child);
            parent.AddChild(child.Uid, child);
            foreach (var pair in fillChildren(child, node.Children))
            {
                yield return pair;
            }
        }
    }
}
