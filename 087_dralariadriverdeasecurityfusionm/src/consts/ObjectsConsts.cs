/*
 * Type identifiers for the four object kinds, root, controller, line and input, all sharing the
 * DEA_SECURITY_FUSION prefix.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class ObjectsConsts
{
    public const string ROOT = "DEA_SECURITY_FUSION_ROOT";
    public const string CONTROLLER = "DEA_SECURITY_FUSION_CONTROLLER";
    public const string LINE = "DEA_SECURITY_FUSION_LINE";
    public const string INPUT = "DEA_SECURITY_FUSION_INPUT";
}
