/*
 * Declares a disposable, cancellable source that streams Modbus configurations asynchronously.
 */
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.interfaces.units;

namespace dralaria.driver.modbus.module.api.interfaces
{
    public interface IGrubberApi : IDisposable
    {
        IAsyncEnumerable<ModbusConfig> GetDevices(CancellationToken token);
        /// <summary>
        /// Register configurations are requested per device unit.
        /// </summary>
        IAsyncEnumerable<ModbusConfig> GetRegisters(IDeviceUnit device, CancellationToken token);
    }
}
