/*
 * Builds descriptive Unit DTOs for a live unit tree by pairing it with metadata fetched for the
 * owner. The first handler walks the unit recursively and finds each unit's metadata node by
 * internal type. It overlays the unit's name, uid, type, children and settings on that node. It
 * then appends a localized read-only group that counts each non-Root unit type in the unit's
 * nodes. The second handler returns the node factories the metadata offers for a unit's internal
 * type.
 */
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.dto.meta;
using dralaria.driver.adapter.abstractions;
using MediatR;
using Microsoft.Extensions.Localization;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.driver.adapter.handlers;

public class UnitHandler(
    IStringLocalizerFactory localizerFactory,
    IMetaProviderFactory metaProvider) :
 IRequestHandler<GenericRequest<IUnit, string, bool, Unit>, Unit>,
 IRequestHandler<GenericRequest<IUnit, string, Unit[]>, Unit[]>
{
    private readonly IMetaProviderFactory _metaProvider = metaProvider;
    private readonly IStringLocalizerFactory _localizerFactory = localizerFactory;


    public async Task<Unit> Handle(GenericRequest<IUnit, string, bool, Unit> request, CancellationToken token)
    {
        // The request's bool is ignored here.
        var (unit, owner, _) = request;
        var meta = _metaProvider.Create(owner);
        var tree = await meta.GetTree(token);
        var treeUnit = await handleUnit(unit, tree);
        // Counts come from the live unit's nodes, excluding Root.
        var typesCounter = countTypes(unit);

        // TryAdd only inserts missing keys, so real counts stay. Types found in the built tree
        // without a count are listed as zero, including NONE for unrecognised type strings.
        foreach (var type in getUnitTypes(treeUnit))
            typesCounter.TryAdd(type, 0);

        var localizer = _localizerFactory.Create("dralaria.lib.driver", "");
        // Each type becomes a read-only int32 parameter whose id and localization key are the
        // lowercased enum name; for example, UnitType.Sensor gives the id "sensor".
        var typesCounterParam = new Param
        {
            Id = "type_group",
            Name = localizer["type_group"],
            ValuePropertiesGroup = [.. typesCounter.Select(x => new Param
            {
                Id = $"{x.Key.ToString().ToLower()}",
                Name = localizer[$"{x.Key.ToString().ToLower()}"],
                Value = x.Value,
                Readonly = true,
                Type = "int32",
                DefaultValue = 0,
                Internal = false
            })]
        };


        // Status is 1 for an active unit and 2 otherwise. The counter group is placed after the
        // merged properties.
        return treeUnit with
        {
            Status = unit.IsActive ? 1 : 2,
            Properties = [.. treeUnit.Properties, typesCounterParam]
        };
    }

    public async Task<Unit[]> Handle(GenericRequest<IUnit, string, Unit[]> request, CancellationToken token)
    {
        var (unit, owner) = request;
        var meta = _metaProvider.Create(owner);
        
        return await meta.GetNodeFactories(unit.InternalType, token);
    }

    private async Task<Unit> handleUnit(IUnit unit, MetaDevice device)
    {
        // A missing metadata node for any unit in the subtree aborts the whole request with
        // CoreException.
        var node = device.Root.GetNode(unit.InternalType) ?? throw new CoreException("Unit is not found");
        var units = new List<Unit>();

        foreach (var child in unit.GetChildren())
            units.Add(await handleUnit(child, device));

        // An empty unit name falls back to the metadata display name.
        return node with
        {
            DisplayName = string.IsNullOrEmpty(unit.Name) ? node.DisplayName : unit.Name,
            Uid = unit.Uid,
            Type = unit.Type.GetUnitType(),
            Units = [.. units],

            Properties = [
                    .. unit.Settings
                        .ToParameters()
                        .MergeMetaParams(node.Properties)
                        .Select(x => {
                            // Parameters without a display name are forced internal; parameters
                            // already internal stay internal.
                            return x with { Internal = x.Internal || string.IsNullOrWhiteSpace(x.Name) };
                        })
                ]
        };
    }

    private IDictionary<UnitType, int> countTypes(IUnit unit)
    {
        // Example: nodes Root, Sensor, Sensor and Loop give {Sensor: 2, Loop: 1}, because Root is
        // skipped.
        var dict = new Dictionary<UnitType, int>();

        foreach (var node in unit.GetNodes())
        {
            if (node.Type != UnitType.Root)
            {
                if (dict.ContainsKey(node.Type))
                    dict[node.Type] = dict[node.Type] += 1;
                else
                    dict[node.Type] = 1;
            }
        }

        return dict;
    }

    /// <summary>
    /// Yields the types of all descendants depth-first, each parent before its children, excluding
    /// the node passed in. Repeated types are yielded every time they occur.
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
        // Only these exact strings map to a type; anything else, including a different letter
        // case, maps to NONE.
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
            _ => UnitType.NONE,
        };
    }
}
