/*
 * Builds the root meta node for a unit from the device meta tree that the provider returns for a
 * URI. Every unit type found below the tree root is given an entry in the caller's filter
 * dictionary, and that dictionary is then turned into a read-only parameter group. The result is a
 * copy of the tree root that carries the unit's name, uid, type, settings and active state, with
 * its child list emptied. The filter dictionary passed in is changed in place.
 */
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.lib.driver.services.impl.mediator;

public class RootHandler(IStringLocalizer<RootHandler> localizer, IMetaProviderFactory metaProvider) :
    IRequestHandler<GenericRequest<IUnit, string, IDictionary<UnitType, int>, Unit>, Unit>
{
    private readonly IMetaProviderFactory _metaProvider = metaProvider;
    private readonly IStringLocalizer _localizer = localizer;

    public async Task<Unit> Handle(GenericRequest<IUnit, string, IDictionary<UnitType, int>, Unit> request,
        CancellationToken token)
    {
        // The request order is unit, meta provider URI, then the filter counts keyed by unit type.
        var (unit, uri, filters) = request;
        // A null tree is reported as a NotFound CoreException.
        var node = await _metaProvider.Create(uri).GetTree(token)
                   ?? throw new CoreException("Node is not found", CoreError.NotFound);
        // TryAdd leaves existing counts alone, and repeated types are ignored. For example,
        // filters {Reader: 3} with a tree holding Reader and Lock units becomes {Reader: 3, Lock:
        // 0}.
        foreach (var type in getUnitTypes(node.Root))
            filters.TryAdd(type, 0);
        // The group holds one int32 entry per filter. Each entry's Id is the lowercased enum name,
        // which also serves as its localization key.
        var param = new Param()
        {
            Id = "type_group",
            Name = _localizer["type_group"],
            ValuePropertiesGroup = filters.Select(x => new Param()
            {
                Id = x.Key.ToString().ToLower(),
                Name = _localizer[x.Key.ToString().ToLower()],
                Value = x.Value,
                Readonly = true,
                Type = "int32",
                DefaultValue = 0,
                Internal = false
            }).ToArray()
        };
        // Properties are the unit's settings merged with the root's meta params, with the type
        // group appended last. Status is 1 for an active unit and 2 otherwise. An empty unit name
        // falls back to the template's display name.
        return node.Root with
        {
            DisplayName = string.IsNullOrEmpty(unit.Name) ? node.Root.DisplayName : unit.Name,
            Uid = unit.Uid,
            Type = unit.Type.GetUnitType(),
            Units = [],
            Properties = unit.Settings.ToParameters().MergeMetaParams(node.Root.Properties).Append(param).ToArray(),
            Status = unit.IsActive ? 1 : 2
        };
    }

    /// <summary>
    /// This is a depth-first pre-order walk that yields every descendant's type but not the type of
    /// the node passed in.
    /// </summary>
    private static IEnumerable<UnitType> getUnitTypes(Unit node)
    {
        foreach (var unit in node.Units)
        {
            yield return getType(unit.Type);
            foreach (var type in getUnitTypes(unit))
                yield return type;
        }
    }

    private static UnitType getType(string unitType)
    {
        // Exact, case-sensitive match; any other string maps to UnitType.Undefined, which then also
        // gets a zero entry in the filters.
        return unitType switch
        {
            "IXRAREN" => UnitType.Root,
            "IXRARENController" => UnitType.Controller,
            "IXRARENLoop" => UnitType.Loop,
            "IXRARENReader" => UnitType.Reader,
            "IXRARENSensor" => UnitType.Sensor,
            "IXRARENRelay" => UnitType.Relay,
            "IXRARENLock" => UnitType.Lock,
            "IXRARENArea" => UnitType.Area,
            "IXRARENGroupArea" => UnitType.GroupArea,
            "IXRARENFence" => UnitType.Fence,
            "IXRARENRadar" => UnitType.Radar,
            "IXRARENVerifier" => UnitType.Verifier,
            _ => UnitType.Undefined
        };
    }
}
