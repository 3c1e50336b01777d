
/*
 * Maps a sensor type to its channel count: B04 and BL give 4, R gives 2, and every other value
 * gives 1.
 */
namespace dralaria.driver.trezor.module.models;

using static SensorTypes;

internal static class SensorExt
{
    internal static int GetChannelsCount(this SensorTypes stypes)
        => stypes switch
        {
            M50 or M100 or M200 or M300 => 1,
            B04 => 4,
            BL => 4,
            R => 2,
            _ => 1
        };
}
