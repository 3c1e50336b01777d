using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Brivimex.AccessControl {
    /// <summary>Object that holds the access rules for an <see cref="AclEntryDto"/>.</summary>
    public class ACLRulesDto {
        /// <summary>Indicates whether a blocked identifier may access.</summary>
        [JsonProperty(PropertyName = "allow_access_when_blocked", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool AllowAccessWhenBlocked { get; set; }
        /// <summary>Indicates whether an identifier may access after anti-passback triggered.</summary>
        [JsonProperty(PropertyName = "allow_access_on_antipassback", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool AllowAccessOnAntipassback { get; set; }
        /// <summary>Indicates whether an identifier may access to target object with only one factor.</summary>
        [JsonProperty(PropertyName = "allow_access_by_one_factor", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool AllowAccessByOneFactor { get; set; }
        /// <summary>Indicates whether an identifier has access to turn off the sound when opening doors.</summary>
        [JsonProperty(PropertyName = "allow_turning_off_sound_open_door", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool AllowTurningOffSoundOpenDoor { get; set; }
        /// <summary>Indicates whether an identifier has access to gain control of door's guard state.</summary>
        [JsonProperty(PropertyName = "guard_control", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool GuardControl { get; set; }
        /// <summary>Indicates whether an identifier has access to gain control of door's alarm state.</summary>
        [JsonProperty(PropertyName = "alarm_remove", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool AlarmRemove { get; set; }
        /// <summary>Indicates whether an identifier exits via card reader.</summary>
        [JsonProperty(PropertyName = "exit_via_card_reader", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool ExitViaCardReader { get; set; }
        /// <summary>Indicates whether an identifier may access out of schedule.</summary>
        [JsonProperty(PropertyName = "allow_out_of_schedule", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool AllowOutOfSchedule { get; set; }
        /// <summary>Indicates whether an identifier is a maintainer.</summary>
        [JsonProperty(PropertyName = "is_maintainer", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool IsMaintainer { get; set; }
        /// <summary>Indicates whether an identifier is considered an owner.</summary>
        [JsonProperty(PropertyName = "is_owner", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool IsOwner { get; set; }
        /// <summary>Indicates whether an identifier has guest access.</summary>
        [JsonProperty(PropertyName = "guest_access", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool GuestAccess { get; set; }
        /// <summary>Indicates whether an identifier is blocked.</summary>
        [JsonProperty(PropertyName = "blocked", DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(false)]
        public bool Blocked { get; set; }
    }
}
