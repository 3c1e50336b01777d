/*
 * SNMP protocol versions for a connection, with Auto as a separate choice.
 */
namespace dralaria.driver.snmp.module.api.models;

public enum VersionCode {
    Auto = 255,
    V1 = 0,
    V2 = 1,
    V3 = 3
}
