/*
 * Extends the IInterval contract with a read-only string trigger value.
 */
using dralaria.driver.modbus.module.interfaces.units;

namespace dralaria.driver.modbus.module.interfaces.units
{
    public interface IBoundedString : IInterval
    {
        public string TriggerValue { get; }
    }
}
