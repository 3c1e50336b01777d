/*
 * Contract for building a unit under a parent from a type, name and settings, and for searching a
 * unit tree by id or by a parameter value and object type; the find methods return null when
 * nothing matches.
 */
using dralaria.primitives.poco.interfaces;
using MediatR;

namespace dralaria.driver.paxton.module.helpers.interfaces;
public interface IUnitHelper
{
    ValueTask<IUnit> ConstructUnitAsync(
        IUnit parentNode,
        string unitInternalType,
        string unitName,
        IDictionary<string, object> unitSettings,
        IMediator mediator,
        string serviceOwner);

    IUnit? FindUnitById(IUnit rootUnit, string unitToFindId);

    IUnit? FindUnitByParam(IUnit rootUnit, string paramName, string paramValue, string objectType);
}
