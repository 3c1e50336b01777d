/*
 * Adds device access to the unit repository: lookup by identifier or predicate, plus saving
 * updated devices.
 */
using dralaria.driver.modbus.module.api.models;
using System.Linq.Expressions;

namespace dralaria.driver.modbus.module.interfaces
{
    public interface IModbusRepository : IModbusUnitsRepository
    {
        ValueTask<ModbusDbDevice> GetDevice(Guid id, CancellationToken token);
        /// <summary>
        /// The predicate is an expression tree, which a query provider can translate instead of
        /// running as a delegate.
        /// </summary>
        ValueTask<ModbusDbDevice> GetDevice(Expression<Func<ModbusDbDevice, bool>> predicate, CancellationToken token);
        ValueTask UpdateDevice(ModbusDbDevice dbDevice, CancellationToken token);
    }
}
