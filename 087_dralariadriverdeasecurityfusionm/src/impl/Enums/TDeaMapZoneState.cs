/*
 * Zone states from dzsInvalid 0 to dzsFail 5, matching the first six LineStates values.
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum TDeaMapZoneState
{
    dzsInvalid, dzsNormal, dzsPrealarm, dzsAlarm, dzsTamper, dzsFail
}
