/*
 * Type identifiers for the panel and its child unit kinds. Each value equals its constant's name,
 * except SATEL2_PANEL, whose value is "SATEL2", so type comparisons must use the constant.
 */
namespace dralaria.driver.satel2.module.consts;

internal static class DriverTypes
{
    public const string SATEL2_PANEL     = "SATEL2";
    public const string SATEL2_DOOR      = nameof(SATEL2_DOOR);
    public const string SATEL2_EXPANDER  = nameof(SATEL2_EXPANDER);
    public const string SATEL2_LCD       = nameof(SATEL2_LCD);
    public const string SATEL2_RELAY     = nameof(SATEL2_RELAY);
    public const string SATEL2_OBJECT    = nameof(SATEL2_OBJECT);
    public const string SATEL2_GROUP     = nameof(SATEL2_GROUP);
    public const string SATEL2_ZONE      = nameof(SATEL2_ZONE);
    public const string SATEL2_OUTPUT    = nameof(SATEL2_OUTPUT);
}
