/*
 * Builds an IUnit from an Aurora node. The caller must supply the parent unit in
 * ResolutionContext.Items under the key "parent". The node type selects the unit type from Objects
 * and provides the name. The uid is derived from the parent. The node's settings come from mapping
 * the same node to a dictionary through the injected mapper, which runs NodeParmsConverter. A
 * missing parent, or a parent that is not an IUnit, ends in an ArgumentException.
 */
using AutoMapper;
using dralaria.driver.aurora.module.domain.infrastructure;
using dralaria.driver.aurora.module.domain;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.aurora.module.domain.map;

public class NodeUnitConverter : ITypeConverter<IAuroraNode, IUnit>
{
    private readonly IMapper _mapper;
    private readonly IFactory _factory;
    private readonly IUidGenerator<IUnit> _uidGen;

    public NodeUnitConverter(IMapper mapper, IFactory factory, IUidGenerator<IUnit> uidGen)
    {
        (_mapper, _factory, _uidGen) = (mapper, factory, uidGen);
    }

    public IUnit Convert(IAuroraNode source, IUnit? destination, ResolutionContext context)
    {
        if (context.Items.TryGetValue("parent", out object? obj))
        {
            if (obj is IUnit parent)
            {
                // For example, an AuroraDoor node produces ("AURORA_DOOR", door.Name).
                var (type, name) = source.Value switch
                {
                    AuroraSite site => (Objects.SITE, site.Name),
                    AuroraControlUnit controlUnit => (Objects.CONTROL_UNIT, controlUnit.Name),
                    AuroraDoor door => (Objects.DOOR, door.Name),
                    AuroraReader reader => (Objects.READER, reader.Name),
                    _ => throw new NotSupportedException("Unrecognized node type " + source.Value.GetType().Name),
                };

                // The id is generated from the parent's uid, the new unit's type string and the
                // parent itself.
                string sid = _uidGen.CreateId(parent.Uid, type, parent);
                IDictionary<string, object> sparms = _mapper.Map<IDictionary<string, object>>(source);
                ISettings sconf = _factory.CreateSettings(sparms);
                // The first argument is the same string as Objects.SERVER, and the type string
                // doubles as the internal type.
                IUnit result = _factory.CreateUnit("AURORA_SERVER", sid, name, type, sconf);

                return result;
            }
        }

        // This exception is reached both when the "parent" entry is absent and when it holds
        // something other than an IUnit.
        throw new ArgumentException("Parent is unknown", nameof(context));
    }
}
