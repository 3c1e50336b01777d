/*
 * Configuration unit for SNMP that adds a default state string to the unit.
 */
using dralaria.lib.snmp;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.snmp.module.interfaces;

public interface ISnmpUnit : IUnit {
    string DefaultState { get; }
}
