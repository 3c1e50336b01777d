/*
 * Repeats ZoneType's names and numbers and adds Description text, so converting through int keeps
 * the name: (ZoneTypes)(int)ZoneType.SoftZone is ZoneTypes.SoftZone, value 4.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum ZoneTypes
{
    [Description("AlarmZone")]
    AlarmZone = 0,
    [Description("FaultedZone")]
    FaultedZone = 1,
    [Description("TroubleZone")]
    TroubleZone = 2,
    [Description("BypassedZone")]
    BypassedZone = 3,
    [Description("SoftZone")]
    SoftZone = 4,
    [Description("SystemTrouble")]
    SystemTrouble = 5,
    [Description("Auxiliary")]
    Auxiliary = 6,
    [Description("RelayStatus")]
    RelayStatus = 7
}
