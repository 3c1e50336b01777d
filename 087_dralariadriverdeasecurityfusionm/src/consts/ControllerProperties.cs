/*
 * String keys for a controller object's properties; each constant is the key name itself, such as
 * "port", not a value, and "device_number" is shared with the input, line and root key classes.
 */
namespace dralaria.driver.dea_security_fusion.module.consts;

public static class ControllerProperties
{
    public const string DeviceNumber = "device_number";
    public const string Name = "controller_name";
    public const string IpAddress = "ip_address";
    public const string Port = "port";
    public const string Password = "password";
    public const string InputToCreate = "input_to_create";
    public const string OutputToCreate = "output_to_create";
}
