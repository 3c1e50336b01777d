/*
 * Operation result codes, from dopNoError as 0 through dopInOutFail as 6.
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum TDeaMapOpResults
{
    dopNoError, dopSensorClassErr, dopUnknowCmd, dopCmdNotAvail,
    dopSensorNumberErr, dopSicLevelErr, dopInOutFail
}
