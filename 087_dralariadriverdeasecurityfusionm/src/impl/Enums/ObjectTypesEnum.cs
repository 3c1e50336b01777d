namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

/// <summary>
/// Internal types of the driver's objects; a member's name is the unit's internal type.
/// </summary>
public enum ObjectTypesEnum
{
    DEA_SECURITY_FUSION_ROOT,
    DEA_SECURITY_FUSION_CONTROLLER,
    DEA_SECURITY_FUSION_LINE,
    DEA_SECURITY_FUSION_INPUT
}
