/*
 * Signal type codes numbered 0 to 17 by position; inserting a member renumbers every member after
 * it.
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum TDeaMapSigType
{
    dstNotValid,
    dstResAlarm, dstResTamper, dstResFail,
    dstSetAlarm, dstSetTamper, dstSetFail,
    dstDigOut, dstDigIn, dstCmdOut, dstModeChange,
    dstResult, dstZoneSt, dstDigOutSt, dstSecLevChg,
    dstAtmChg, dstIoSt, dstDigOutStV2
}
