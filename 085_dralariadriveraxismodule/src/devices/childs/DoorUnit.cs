/*
 * Door unit that loads its Axis token, name and timing values from settings: access time,
 * open-too-long time, their extended variants, pre-alarm time and heartbeat interval. As in the
 * controller and access point units, an empty axis_name falls back to the given name, which then
 * replaces Name.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.axis.module.devices.childs
{
    public class DoorUnit : IxrarenUnit
    {
        public string AxisToken { get; set; } = string.Empty;
        public string AxisName { get; set; } = string.Empty;
        /// <summary>
        /// These initializers match the defaults passed in the constructor, so a missing key gives
        /// the same value either way; the constructor overwrites every one of them.
        /// </summary>
        public int AccessTime { get; set; } = 1;
        public int OpenTooLongTime { get; set; } = 1;
        public int ExtendedAccessTime { get; set; } = 5;
        public int ExtendedOpenTooLongTime { get; set; } = 1;
        public int PreAlarmTime { get; set; } = 0;
        public int HeartbeatInterval { get; set; } = 600;

        public DoorUnit(string uid, string internalType, string name, UnitType type, ISettings settings) :
        base(uid, internalType, name, type, settings)
        {
            AxisToken = settings.Get<string>("token", "");
            AxisName = settings.Get<string>("axis_name", "");
            if (AxisName == "")
            {
                AxisName = name;
            }
            AccessTime = settings.Get<int>("access_time", 1);
            // The key is spelled open_to_long_time, and extended_open_to_long_time follows the
            // same spelling. A key written as open_too_long_time would not be read, so the default
            // of 1 would apply.
            OpenTooLongTime = settings.Get<int>("open_to_long_time", 1);
            PreAlarmTime = settings.Get<int>("pre_alarm_time", 0);
            ExtendedAccessTime = settings.Get<int>("extended_access_time", 5);
            ExtendedOpenTooLongTime = settings.Get<int>("extended_open_to_long_time", 1);
            HeartbeatInterval = settings.Get<int>("heartbeat_interval", 600);

            Name = AxisName;
        }
    }
}
