/*
 * Adapts driver data to and from the device SDK. One extension reads a client's system parameters
 * into an id-to-value map. The other turns a Timezone into a seven-day DSDK schedule tagged with
 * the given id. Both are conversions over values taken from the caller or the client, with no
 * shared state.
 */
namespace dralaria.driver.biosmart2.module.extensions;

using dralaria.driver.biosmart2.module.dsdk;
using dralaria.boilerplate.data.model;

using static System.Linq.Enumerable;

using dralaria.driver.biosmart2.module.sdk.models.base_models;

public static class SdkExtensions
{
    /// <summary>
    /// Calls GetSystemParameters once and narrows each record's id and value to int. Duplicate ids
    /// make ToDictionary throw, and a false return from the SDK becomes InvalidOperationException
    /// rather than an empty map.
    /// </summary>
    public static Dictionary<int, int> getSysParamsAsMapByParamId(this BaseBioSmartSdkClient sdkClient)
    {
        List<DeviceSDK.DSDK_SYS_PARAMETER>? sysParams = new();

        if (
            sdkClient.GetSystemParameters(
                ref sysParams
            )
        )
        {
            return sysParams.ToDictionary(i => (int)i.id, i => (int)i.value);
        }
        else
            throw new InvalidOperationException("Failed to get sys params");
    }

    public static DeviceSDK.DSDK_SCHEDULE_DATA getSchedule(this Timezone timezone, uint timezoneId)
    {
        var days = new DeviceSDK.DSDK_SCHEDULE_DAY[7];

        // In the always case every one of the seven days gets a single interval from minute 1 to
        // minute 1439.
        if (timezone.IsAlways())
        {
            for (var i = 0; i < days.Length; ++i)
            {
                days[i] = new DeviceSDK.DSDK_SCHEDULE_DAY()
                {
                    intervals = new List<DeviceSDK.DSDK_SCHEDULE_INTERVAL> {
                        new(){ start_minute = 1, end_minute = 1439 }
                    }
                };
            }
        }
        else
        {
            // Only the first interval is used, and an empty Intervals sequence makes First throw
            // InvalidOperationException.
            var normalizedInterval = timezone.Intervals.First();

            for (var i = 0; i < days.Length; ++i)
            {
                // Day slot i is matched against flag bit 1 << i, so slot 0 checks value 1 and slot
                // 6 checks value 64.
                var day = (boilerplate.data.enumeration.ActiveDay)(1 << i);

                var valid = normalizedInterval.Days.HasFlag(day);

                // Times become minutes since midnight: a Begin of 08:30 gives 8*60+30 = 510. A day
                // whose flag is absent gets a 0-0 interval instead of no interval.
                var start = valid
                    ? (uint)((normalizedInterval.Begin.Hour * 60) + normalizedInterval.Begin.Minute)
                    : 0;
                var end = valid
                    ? (uint)((normalizedInterval.End.Hour * 60) + normalizedInterval.End.Minute)
                    : 0;
                days[i] = new DeviceSDK.DSDK_SCHEDULE_DAY()
                {
                    intervals = new List<DeviceSDK.DSDK_SCHEDULE_INTERVAL> {
                        new (){ start_minute = start, end_minute = end }
                    }
                };
            }
        }

        return new DeviceSDK.DSDK_SCHEDULE_DATA
        {
            days = days.ToList(),
            id = timezoneId,
        };
    }
}
