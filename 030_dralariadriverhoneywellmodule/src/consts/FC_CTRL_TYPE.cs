using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

/// <summary>
/// Control command codes, with a readable label in each Description attribute.
/// </summary>
public enum FC_CTRL_TYPE
{
    
    /// <summary>
    /// Codes rise by 2 in declaration order, from 0x01 for arming to 0x27 for panic.
    /// </summary>
    [Description("Arming")]
    FcCtrlArm = 0x01,            //arm
    [Description("Disarming")]
    FcCtrlDisarm = 0x03,            //disarm
    [Description(" Bypassing")]
    FcCtrlBypass = 0x05,            //bypass
    [Description("Unbypassing")]
    FcCtrlUnbypass = 0x07,            //unbypass
    [Description("Doorbell")]
    FcCtrlChime = 0x09,            //chime on/off
    [Description("Clear alarm memory")]
    FcCtrlClearAlarm = 0x0B,            //clear alarm

    [Description("Enter programming")]
    FcCtrlProgram = 0x0D,            //enter program mode
    [Description("Exit programming")]
    FcCtrlUnprogram = 0x0F,            //exit program mode
    [Description("Group bypass arming")]
    FcCtrlGroupBypassArm = 0x11,            //group bypass arm
    [Description("Group bypass instant arming")]
    FcCtrlGroupBypassInstantArm = 0x13,            //group bypass instant arm
    [Description("Instant arming")]
    FcCtrlInstantArm = 0x15,            //instant arm

    [Description("Auxiliary power reset")]
    FcCtrlAuxPowerReset = 0x17,            //panel auxiliary power reset
    [Description("Panel reset")]
    FcCtrlPanelReset = 0x19,            //panel reset 
    [Description("Battery test")]
    FcCtrlBatteryCheck = 0x1B,            //panel battery test
    [Description("Siren test")]
    FcCtrlBellTest = 0x1D,            //panel bell test
    [Description("Alarm center test")]
    FcCtrlTestReport = 0x1F,            //test signal with alarm center
    [Description("Walk test")]
    FcCtrlWalkTest = 0x21,            //walk test
    [Description("Power off panel")]
    FcCtrlPanelKill = 0x23,            //kill panel
    [Description("Power on panel")]
    FcCtrlPanelRevive = 0x25,            //revive panel
    [Description("Trigger panic alarm")]
    FcCtrlPanicAlarm = 0x27,            //panic alarm
    /// <summary>
    /// This is the only even code here. Numerically it falls between FcCtrlWalkTest (0x21) and
    /// FcCtrlPanelKill (0x23), so numeric order differs from declaration order.
    /// </summary>
    [Description("FC_CTRL_EEPROM_SET")]
    FC_CTRL_EEPROM_SET = 0x22,

}
