/*
 * Unit describing one SNMP variable: its OID string, access right, SNMP data type and polling
 * interval.
 */
using dralaria.driver.snmp.module.consts;
using dralaria.lib.snmp;
using dralaria.primitives.poco.interfaces;
using Lextm.SharpSnmpLib;

namespace dralaria.driver.snmp.module.interfaces;

public interface IVariableUnit : IUnit {
    string OId { get; }
    VariableAccess Access { get; }
    SnmpType SnmpType { get; }
    double PollingInterval { get; }
}
