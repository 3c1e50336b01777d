/*
 * Door state as bit flags, plus a per-door record with lock flags, opened and unlocked booleans,
 * alarm flags and the last open time as a string.
 */
using System;
namespace dralaria.driver.suprema.module.api
{
    [Flags]
    public enum DoorStatus
    {
        /// <summary>
        /// Zero means no flag is set; flags combine, e.g. ScheduleLocked|OperatorUnlocked is
        /// 0x0440.
        /// </summary>
        Normal = 0x0000,
        ScheduleLocked = 0x0040,
        ScheduleUnlocked = 0x0080,
        EmergencyLocked = 0x0100,
        EmergencyUnlocked = 0x0200,
        OperatorLocked = 0x0400,
        OperatorUnlocked = 0x0800,
    }

    [Flags]
    public enum DoorAlarms
    {
        None = 0,
        HeldOpen = 0x01,
        ForcedOpen = 0x02,
        Apb = 0x04
    }

    public record SupremaDoorStatus
    {
        public int Id { get; init; }

        public DoorStatus Status { get; init; }

        public bool Opened { get; init; }

        public bool Unlocked { get; init; }

        public DoorAlarms Alarm { get; init; }

        public string LastOpenTime { get; init; }
    }
}
