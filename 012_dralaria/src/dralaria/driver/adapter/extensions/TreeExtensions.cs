/*
 * Deep-copies a unit tree through MediatR. Each unit's settings are copied name by name into a new
 * settings container. A request carrying owner, internal type, uid, name and settings is then
 * sent, so a registered handler builds the copy. CloneBranch recurses depth-first: it clones a
 * node first, then clones and attaches each child. Uids are carried over unchanged, so every clone
 * keeps the identity of its source unit.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using MediatR;

namespace dralaria.driver.adapter.extensions;

internal static class TreeExtensions
{
    internal static async ValueTask<IUnit> CloneUnit(this IUnit unit, string serviceOwner, IMediator mediator)
    {
        var cloneSettings = new IxrarenSettings<object>();
        var names = unit.Settings.Names;

        // Each named value is written into the new container, so the clone never holds the source
        // unit's settings object.
        foreach (var name in names)
        {
            cloneSettings.Set<object>(name, unit.Settings.Get(name));
        }

        try
        {
            return await constructUnit(
                mediator,
                serviceOwner,
                unit.InternalType,
                unit.Name,
                cloneSettings,
                unit.Uid
            );
        }
        catch
        {
            // Only a Root unit falls back to direct construction when the mediator
            // fails; any other type rethrows the original exception.
            if (unit.Type != UnitType.Root)
                throw;
            else
                return new IxrarenUnit(unit.Uid, unit.InternalType, unit.Name, unit.Type, cloneSettings);
        }
    }

    internal static async ValueTask<IUnit> CloneBranch(this IUnit unit, string serviceOwner, IMediator mediator)
    {
        var clone = await unit.CloneUnit(serviceOwner, mediator);

        foreach (var child in unit.GetChildren())
        {
            // The recursion returns a fully built child subtree before it is attached, so each
            // level is assembled from its deepest nodes upward.
            var childClone = await child.CloneBranch(serviceOwner, mediator);

            // Children are keyed by their own uid, which the clone kept from the source.
            clone.AddChild(childClone.Uid, childClone);
        }

        return clone;
    }

    private static async ValueTask<IUnit> constructUnit(IMediator mediator, string serviceOwner, string internalType, string name, ISettings settings, string uid)
    {
        // Request fields go in the order owner, internal type, uid, name, settings, which differs
        // from this method's parameter order. Handlers deconstruct them in the request order.
        var req = new GenericRequest<string, string, string, string, ISettings, IUnit>()
        {
            item1 = serviceOwner,
            item2 = internalType,
            item3 = uid,
            item4 = name,
            item5 = settings
        };

        return await mediator.Send(req);
    }

    private static async ValueTask<IUnit> constructUnit(IMediator mediator, string serviceOwner, string internalType, string name, IDictionary<string, object> settings, string uid)
    {
        // This variant sends raw values; its handler must turn the dictionary into settings before
        // it can build the unit.
        var req = new GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit>()
        {
            item1 = serviceOwner,
            item2 = internalType,
            item3 = uid,
            item4 = name,
            item5 = settings
        };

        return await mediator.Send(req);
    }
}
