/*
 * Answers two request kinds from the meta provider for a URI. The first converts a unit, and
 * optionally its whole child hierarchy, into meta Unit nodes. The second returns the node
 * factories for the unit's internal type. For the conversion, the device tree is loaded once. Each
 * unit's template node is then found by internal type and copied with the unit's name, uid, type
 * and merged settings.
 */
using dralaria.primitives;
using dralaria.primitives.dto.meta;
using dralaria.primitives.dto.option;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.lib.driver.services.impl.mediator;

public class UnitHandler(IMetaProviderFactory metaProvider) : IRequestHandler<
        GenericRequest<IUnit, string, bool, Unit>,
        Unit>,
    IRequestHandler<GenericRequest<IUnit, string, Unit[]>, Unit[]>
{
    private readonly IMetaProviderFactory _metaProvider = metaProvider;

    public async Task<Unit> Handle(GenericRequest<IUnit, string, bool, Unit> request, CancellationToken token)
    {
        var (unit, uri, needTree) = request;
        // The same tree is shared by every recursive handleUnit call.
        var device = await _metaProvider.Create(uri).GetTree(token);
        // Status (1 if active, 2 otherwise) is set only on the top-level result. Child nodes keep
        // the template's status.
        return (await handleUnit(unit, needTree, device, token)) with
            { Status = unit.IsActive ? 1 : 2 };
    }

    public async Task<Unit[]> Handle(GenericRequest<IUnit, string, Unit[]> request, CancellationToken token)
    {
        var (unit, uri) = request;
        return await _metaProvider.Create(uri).GetNodeFactories(unit.InternalType, token);
    }

    private async Task<Unit> handleUnit(IUnit unit, bool needTree, MetaDevice device, CancellationToken token)
    {
        // A unit whose internal type is absent from the tree fails with UnknownUnit, and the
        // message includes its name and internal type.
        var node = getUnit(unit.InternalType, device.Root)
                   ?? throw new CoreException("Unit is not found " + unit.Name + ", " + unit.InternalType,
                       CoreError.UnknownUnit);
        var units = new List<Unit>();
        // Without needTree the result has an empty Units array. Otherwise children are converted
        // one at a time, in GetChildren order.
        if (needTree)
            foreach (var child in unit.GetChildren())
                units.Add(await handleUnit(child, needTree, device, token));

        return node with
        {
            DisplayName = string.IsNullOrEmpty(unit.Name) ? node.DisplayName : unit.Name,
            Uid = unit.Uid,
            Type = unit.Type.GetUnitType(),
            Units = units.ToArray(),
            Properties = unit.Settings.ToParameters().MergeMetaParams(node.Properties).ToArray()
        };
    }

    /// <summary>
    /// Depth-first pre-order search in which the first match wins and null means no match. The
    /// match's own Units are cleared so the template's children never reach the output.
    /// </summary>
    private Unit getUnit(string internalType, Unit unit)
    {
        if (unit.InternalType == internalType)
            return unit with
            {
                Units = []
            };

        foreach (var node in unit.Units)
        {
            var result = getUnit(internalType, node);
            if (result is not null)
                return result;
        }

        return null;
    }
}
