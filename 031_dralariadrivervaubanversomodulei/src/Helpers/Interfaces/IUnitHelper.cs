/*
 * Contract for units: FindUnitById searches under a root unit and may return null, and
 * GetUnitAsync resolves a unit through an IMediator.
 */
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.primitives.poco.interfaces;
using MediatR;

namespace dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;

internal interface IUnitHelper
{
    IUnit? FindUnitById(IUnit rootUnit, string unitId);
    Task<IUnit> GetUnitAsync(IUnit parentUnit, IMediator mediator, Server server, string deviceIndex, string deviceName, Dictionary<string, dynamic> settings, string objectType);
}
