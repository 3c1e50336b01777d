/*
 * Key names for transport configuration settings: baud rate, buffer size and terminator.
 */
namespace dralaria.lib.driver.module.transports.impl;

public class ConfigConsts
{
    public const string BAUD_RATE = "BAUD_RATE";
    public const string BUFFER_SIZE = "BUFFER_SIZE";
    public const string TERMINATOR = "TERMINATOR";
}
