/*
 * Adds device lookup by id or by an expression predicate to the link operations, and a device
 * update that returns an OrionDevice.
 */
using dralaria.driver.sdk_orion.module.models;
using System.Linq.Expressions;

namespace dralaria.driver.sdk_orion.module.interfaces {
    public interface IOrionRepository : IOrionLink {
        ValueTask<OrionDevice> GetDevice(Guid id, CancellationToken token);
        ValueTask<OrionDevice> GetDevice(Expression<Func<OrionDevice, bool>> predicate, CancellationToken token);
        ValueTask<OrionDevice> UpdateDevice(OrionDevice device, CancellationToken token);
    }
}
