/*
 * Type codes for the controller, its loops and channels.
 */
namespace dralaria.driver.st_perimetr.module.consts;

public static class DriverTypes
{
    public const string PUI_32 = "ST_PERIMETR_PUI_32";
    public const string LOOP = "ST_PERIMETR_LOOP";
    public const string CHANNEL = "ST_PERIMETR_CHANNEL";
    /// <summary>
    /// Its value reads SEGMENT_CHANNEL, unlike the constant name.
    /// </summary>
    public const string VIBRO_CHANNEL = "ST_PERIMETR_SEGMENT_CHANNEL";
}
