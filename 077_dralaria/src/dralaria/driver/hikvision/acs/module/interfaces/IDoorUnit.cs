/*
 * Door units: numbered units tagged with their own unit-type constant.
 */
namespace dralaria.driver.hikvision.acs.module.interfaces;

internal interface IDoorUnit
    : INumberedUnit
{
    const string UnitType = "AX_HIKVISION_ACS_DOOR";
}
