/*
 * Declares asynchronous, cancellable unit storage: single lookup, streamed listing with optional
 * filtering, update and removal.
 */
using dralaria.driver.modbus.module.api.models;
using System.Linq.Expressions;

namespace dralaria.driver.modbus.module.interfaces
{
    public interface IModbusUnitsRepository
    {
        /// <summary>
        /// Units are keyed by a string, unlike devices, which use a Guid.
        /// </summary>
        ValueTask<ModbusDbUnit> GetUnit(string guid, CancellationToken token);

        IAsyncEnumerable<ModbusDbUnit> GetUnits(CancellationToken token);
        /// <summary>
        /// The expression-tree predicate allows filtering by a query provider.
        /// </summary>
        IAsyncEnumerable<ModbusDbUnit> GetUnits(Expression<Func<ModbusDbUnit, bool>> predicate, CancellationToken token);

        ValueTask UpdateUnit(ModbusDbUnit unit, CancellationToken token);

        ValueTask RemoveUnit(string guid, CancellationToken token);
    }
}
