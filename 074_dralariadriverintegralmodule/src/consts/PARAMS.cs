/*
 * Internal constants: a logger identifier, and lowercase string keys, five of which match
 * ISsoiChild property names in camelCase.
 */
namespace dralaria.driver.integral.module.consts;

internal static class PARAMS
{    
    internal const int LoggerID = 103;

    internal const string Address     = "address";
    internal const string Port        = "port";
    internal const string Model       = "model";
    internal const string Serial      = "serial";
    internal const string Active      = "active";
    internal const string DeviceClass = "deviceClass";
}
