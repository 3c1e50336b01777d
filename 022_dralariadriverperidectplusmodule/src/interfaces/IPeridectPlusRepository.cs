/*
 * A cache of AlarmableUnitSettings keyed by an internal type and a uid. An update passes an Action
 * that receives the settings object to modify, not a replacement value, and both calls return
 * ValueTask.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.models;
using MediatR;

namespace dralaria.driver.peridect_plus.module.interfaces;

public interface IPeridectPlusRepository
{
    ValueTask<AlarmableUnitSettings> GetCachedSettings(string internalType, string uid, CancellationToken token);

    ValueTask UpdateCachedSettings(string internalType, string uid, Action<AlarmableUnitSettings> updatedSettings, CancellationToken token);
}
