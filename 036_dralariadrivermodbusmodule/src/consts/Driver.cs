/*
 * Fixed identity strings for the Modbus driver and its log category.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus.module.consts;

public static class Driver
{
    public const string BRAND = "Generic-protocols";
    public const string MODEL = "Modbus";
    public const string VERSION = "1.0.0";
    public const string ASM = "dralaria.driver.modbus";

    public const string INTERNAL_TYPE = "AX_MODBUS_ROOT";

    public const string LOG_NAME = $"{BRAND}.{MODEL}";
    /// <summary>
    /// Built anew on each read, always with id 144 and the name generic-protocols.modbus.
    /// </summary>
    public static EventId LogId => new EventId(144, LOG_NAME.ToLower());
}
