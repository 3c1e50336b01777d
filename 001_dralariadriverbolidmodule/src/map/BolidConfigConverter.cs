/*
 * Converts a BolidConfig tree into parent-child ConfigNode pairs for AutoMapper. A unit of type
 * Bolid built from the IUnit passed as the "root" mapping option parents the top-level configs,
 * and each child gets a uid generated from its parent's uid and its own internal type. The
 * recursive walk yields a child's descendants before the pair linking that child to its parent;
 * Convert attaches every child to its parent but yields only pairs whose parent has type Bolid,
 * which always includes the root's direct children.
 */
namespace dralaria.driver.bolid.module.map;

using AutoMapper;
using primitives.consts;
using primitives.poco.interfaces;
using primitives.poco.interfaces.nodes;
using primitives.server.exceptions;
using primitives.service.interfaces;
using api.models;

public class BolidConfigConverter : ITypeConverter<BolidConfig, IEnumerable<ConfigNode>>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public BolidConfigConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        this._uidGenerator = uidGenerator;
        this._unitFactory = unitFactory;
    }

    public IEnumerable<ConfigNode> Convert(BolidConfig source, IEnumerable<ConfigNode> destination, ResolutionContext context)
    {
        // A missing "root" item, or one that is not an IUnit, throws a CoreException with
        // NullParameter.
        if (!context.Options.Items.TryGetValue("root", out var obj) || obj as IUnit is not IUnit root)
            throw new CoreException("Root uid is required", CoreError.NullParameter);
        var unit = _unitFactory.CreateUnit(root.Uid, root.InternalType, root.Name, UnitType.Bolid, root.Settings);
        foreach (var node in fillChildren(unit, source))
        {
            var (fst, snd) = node;
            fst.AddChild(snd.Uid, snd);
            if (fst.Type == UnitType.Bolid)
                yield return node;
        }
    }

    private IUnit createUnit(IUnit unit, BolidConfig config)
    {
        var bUid = _uidGenerator.CreateId(unit.Uid, config.InternalType, unit);
        return _unitFactory.CreateUnit("AX_BOLID_ROOT", bUid, config.Name,
            config.InternalType,
        _unitFactory.CreateSettings<object>(config.Settings));
    }

    private IEnumerable<ConfigNode> fillChildren(IUnit unit, BolidConfig config)
    {
        foreach (var child in config.Children)
        {
            var cUnit = createUnit(unit, child);
            foreach (var fst in fillChildren(cUnit, child))
                yield return fst;
            yield return new ConfigNode(unit, cUnit);
        }
    }
}
