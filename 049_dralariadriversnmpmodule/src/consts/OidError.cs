/*
 * Error kinds matching SNMPv3 user-based security failures, with Unknown as the zero default.
 */
namespace dralaria.driver.snmp.module.consts;

public enum OidError {
    Unknown                    =  0,
    UnsupportedSecurityLevel   =  1,
    NotInTimeWindow            =  2,
    UnknownSecurityName        =  3,
    UnknownEngineId            =  4,
    AuthenticationFailure      =  5,
    DecryptionError            =  6
}
