using dralaria.driver.paxton.module.helpers.interfaces;
using dralaria.lib.driver.services.impl.mediator;
using dralaria.primitives.poco.interfaces;
using MediatR;

namespace dralaria.driver.paxton.module.helpers;

/// <summary>
/// Builds units through the mediator and finds them in the tree.
/// </summary>
public class UnitHelper : IUnitHelper
{
    /// <summary>
    /// Two mediator round trips: a free uid below the parent for the type, then the unit with that uid.
    /// </summary>
    public async ValueTask<IUnit> ConstructUnitAsync(IUnit parentNode, string unitInternalType, string unitName,
        IDictionary<string, object> unitSettings, IMediator mediator, string serviceOwner)
    {
        var uid = await mediator.Send(new GenericRequest<IUnit, string, string, string>
        {
            item1 = parentNode,
            item2 = parentNode.Uid,
            item3 = unitInternalType
        });
        return await mediator.Send(new GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit>
        {
            item1 = serviceOwner,
            item2 = unitInternalType,
            item3 = uid,
            item4 = unitName,
            item5 = unitSettings
        });
    }

    public IUnit? FindUnitById(IUnit rootUnit, string unitToFindId)
        => rootUnit.GetNode(x => x.Uid == unitToFindId);

    public IUnit? FindUnitByParam(IUnit rootUnit, string paramName, string paramValue, string objectType)
        => rootUnit.GetNode(x => x.InternalType == objectType && x.Settings.Get<string>(paramName, string.Empty) == paramValue);
}
