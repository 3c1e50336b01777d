using dralaria.driver.selnora.module.api.rest.enums;
using System.Runtime.Serialization;

namespace dralaria.driver.selnora.module.api.Realtime.Events
{
    /// <summary>
    /// Base class for all EventArgs containing Statuses
    /// </summary>
    [DataContract]
    public class BaseStatus : EventArgs
    {
        /// <summary>
        /// The type of status
        /// </summary>
        [DataMember(Name = "statusType")]
        public Enums.DeviceType StatusType { get; set; }

        /// <summary>
        /// The id of the status
        /// </summary>
        [DataMember(Name = "statusId")]
        public string StatusId { get; set; } = string.Empty;
    }


    /// <summary>
    /// Contains Doorstatus information
    /// </summary>
    [DataContract]
    public class DoorStatusEventArgs : BaseStatus
    {
        /// <summary>
        /// The Timezone Mode of the Door
        /// </summary>
        [DataMember(Name = "TimeZone")]
        public DoorTimeZoneMode? TimeZoneMode { get; set; }

        /// <summary>
        /// The doorstate of the door
        /// </summary>
        [DataMember(Name = "status")]
        public Enums.DoorState? PositionState { get; set; }

        /// <summary>
        /// The override state of the door
        /// </summary>
        [DataMember(Name = "Override")]
        public OverrideType? OverrideState { get; set; }

        /// <summary>
        /// The lock state of the door
        /// </summary>
        [DataMember(Name = "Lock")]
        public LockState? Lock { get; set; }

        /// <summary>
        /// The id of the source that triggered this status update
        /// </summary>
        [DataMember(Name = "SourceId")]
        public int? SourceId { get; set; }
    }

    /// <summary>
    /// Contains Floor status information
    /// </summary>
    [DataContract]
    public class FloorStatusEventArgs : BaseStatus
    { 
        /// <summary>
        /// The Timezone Mode of the Floor
        /// </summary>
        [DataMember(Name = "timeZone")]
        public FloorTimeZoneMode? Mode { get; set; }

        /// <summary>
        /// The override state of the Floor
        /// </summary>
        [DataMember(Name = "overridden")]
        public OverrideType? OverrideState { get; set; }
    }

    /// <summary>
    /// Contains Input status information
    /// </summary>
    [DataContract]
    public class InputStatusEventArgs : BaseStatus
    {
        /// <summary>
        /// The current state of the input
        /// </summary>
        [DataMember(Name = "status")]
        public Enums.InputState? Status { get; set; }

        /// <summary>
        /// Whether the input is overidden
        /// </summary>
        [DataMember(Name = "overridden")]
        public bool? OverrideState { get; set; }

        /// <summary>
        /// Whether the input is enabled
        /// </summary>
        [DataMember(Name = "enabled")]
        public bool? Enabled { get; set; }
    }
}
