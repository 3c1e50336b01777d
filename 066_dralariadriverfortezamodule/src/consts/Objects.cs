/*
 * Holds the fixed identity strings of the driver (vendor, model and assembly name) plus the type
 * codes for the server node and each device kind. The type codes go both to the uid generator and
 * to the unit factory, so a code has to match the factory's switch exactly.
 */
namespace dralaria.driver.forteza.module.consts;

/// <summary>
/// Описание объектов
/// </summary>
public class Objects
{
    /// <summary>
    /// Название вендора
    /// </summary>
    public const string BRAND = @"OOO ""Ohrannaya technika""";

    /// <summary>
    /// Название модели подключаемого устройства
    /// </summary>
    public const string MODEL = @"Forteza";

    /// <summary>
    /// Имя драйвера
    /// </summary>
    public const string ASM_NAME = "dralaria.driver.forteza";

    #region server

    public const string FORTEZA_SYSTEM = "AX_FORTEZA_SYSTEM";

    #endregion

    #region devices

    /// <summary>
    /// FortezaFactory.CreateUnit has cases only for SINGLE, DOUBLE, SENSOR, LED, LIANA and the four
    /// LIANA zones; any other device code that reaches it throws InvalidOperationException.
    /// </summary>
    public const string FORTEZA_SINGLE = "AX_FORTEZA_SINGLE";
    public const string FORTEZA_SINGLE_ZONE = "AX_FORTEZA_SINGLE_ZONE";

    public const string FORTEZA_SENSOR = "AX_FORTEZA_SENSOR";

    public const string FORTEZA_DOUBLE = "AX_FORTEZA_DOUBLE";

    public const string FORTEZA_M = "AX_FORTEZA_FORTEZA_M";

    public const string FORTEZA_FORT_K = "AX_FORTEZA_FORT_K";
    public const string FORTEZA_FORT_K_RELAY = "AX_FORTEZA_FORT_K_RELAY";

    public const string FORTEZA_LED = "AX_FORTEZA_LED";

    public const string FORTEZA_LIANA = "AX_FORTEZA_LIANA";
    /// <summary>
    /// Zones 1 to 4 are the children LianaDeviceConverter creates under every Liana unit, with
    /// line_address 1 to 4 respectively.
    /// </summary>
    public const string FORTEZA_LIANA_ZONE_1 = "AX_FORTEZA_LIANA_ZONE_1";
    public const string FORTEZA_LIANA_ZONE_2 = "AX_FORTEZA_LIANA_ZONE_2";
    public const string FORTEZA_LIANA_ZONE_3 = "AX_FORTEZA_LIANA_ZONE_3";
    public const string FORTEZA_LIANA_ZONE_4 = "AX_FORTEZA_LIANA_ZONE_4";

    #endregion
}
