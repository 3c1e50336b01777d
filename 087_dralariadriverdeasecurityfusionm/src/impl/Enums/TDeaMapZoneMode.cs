/*
 * Zone modes passed to SetZoneModality, from dzmInvalid as 0 through dzmNone as 4.
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum TDeaMapZoneMode
{
    dzmInvalid, dzmInsert, dzmDisable, dzmStandby, dzmNone
}
