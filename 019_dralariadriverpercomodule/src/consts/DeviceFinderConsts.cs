/*
 * Byte codes for three device search modes (full, range, single) and the string keys for search
 * parameters.
 */
namespace dralaria.driver.perco.module.consts;
internal static class DeviceFinderConsts
{
    internal const byte FULL = 0;
    internal const byte RANGE = 1;
    internal const byte SINGLE = 2;
    internal const string FIND_TYPE = "find_type";
    internal const string MIN_EDGE = "min_edge";
    internal const string MAX_EDGE = "max_edge";
    internal const string LOG_ON = "log_on";
    internal const string CREATE = "create";
}
