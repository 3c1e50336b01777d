
/*
 * Record of a door's state with non-null defaults: Normal status, Opened and Unlocked false, no
 * alarm.
 */
namespace dralaria.driver.suprema.module.models
{
    /// <summary>
    /// Состояние
    /// </summary>
    public record SupremaDoorStatus
    {
        public long Id { get; init; }

        public DoorStatus Status { get; init; } = DoorStatus.Normal;

        public bool Opened { get; init; } = false;

        public bool Unlocked { get; init; } = false;

        public DoorAlarms Alarm { get; init; } = DoorAlarms.None;

        /// <summary>
        /// Kept as raw text, empty when unset.
        /// </summary>
        public string LastOpenTime { get; init; } = "";
    }
}
