/*
 * Device storage contract. A device can be fetched by its ushort serial or by an arbitrary
 * expression predicate, and can be updated.
 */
using System.Linq.Expressions;
using dralaria.driver.rubezh_08.module.services.api.models;

namespace dralaria.driver.rubezh_08.module.interfaces;

public interface IRubezhDeviceRepository
{
    ValueTask<RubezhDevice> GetDevice(ushort serial, CancellationToken token);
    ValueTask<RubezhDevice> GetDevice(Expression<Func<RubezhDevice, bool>> predicate, CancellationToken token);
    ValueTask UpdateDevice(RubezhDevice device, CancellationToken token);
}
