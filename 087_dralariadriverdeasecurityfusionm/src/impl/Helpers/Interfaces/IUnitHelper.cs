/*
 * Declares IUnit helpers: asynchronously building a unit under a parent from a type, name,
 * settings, mediator and owner, and finding a unit by id from a root.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces
{
    using MediatR;

    public interface IUnitHelper
    {
        ValueTask<IUnit> ConstructUnitAsync(IUnit parentNode, string unitInternalType, string unitName,
             IDictionary<string, object> unitSettings, IMediator mediator, string serviceOwner);
        IUnit FindUnitById(IUnit rootUnit, string unitId);
    }
}
