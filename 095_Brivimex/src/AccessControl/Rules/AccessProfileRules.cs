using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     Rules for <see cref="IAccessProfile"/>.
    /// </summary>
    public class AccessProfileRules
    {
        /// <summary>
        ///     Allow incoming using of owner's identifiers if he is blocked.
        /// </summary>
        [JsonProperty(PropertyName = "allow_access_when_blocked", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowAccessWhenBlocked { get; set; }

        /// <summary>
        ///     Allow incoming using of owner's identifiers if there is Antipassback violation.
        /// </summary>
        [JsonProperty(PropertyName = "allow_access_on_antipassback", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowAccessOnAntipassback { get; set; }

        /// <summary>
        ///     Allow incoming using of owner's identifiers with only one check factor.
        /// </summary>
        [JsonProperty(PropertyName = "allow_access_by_one_factor", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowAccessByOneFactor { get; set; }

        /// <summary>
        ///     Allow outgoing using of owner's identifiers out of schedule.
        /// </summary>
        [JsonProperty(PropertyName = "allow_exit_out_of_schedule_access", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowExitOutOfScheduleAccess { get; set; }

        /// <summary>
        ///     Allow incoming with out of schedule access.
        /// </summary>
        [JsonProperty(PropertyName = "allow_entry_out_of_schedule_access", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowEntryOutOfScheduleAccess { get; set; }

        /// <summary>
        ///     Allow turning off sound opening door when access is granted.
        /// </summary>
        [JsonProperty(PropertyName = "allow_turning_off_sound_open_door", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowTurningOffSoundOpenDoor { get; set; }

        /// <summary>
        ///     Turn on the guard when access is granted.
        /// </summary>
        [JsonProperty(PropertyName = "guard_control", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool GuardControl { get; set; }

        /// <summary>
        ///     Turn off the alarm when access is granted.
        /// </summary>
        [JsonProperty(PropertyName = "alarm_remove", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AlarmRemove { get; set; }

        /// <summary>
        ///     If true, the lock operates in the exit mode via a card reader. All other devices are not used.
        /// </summary>
        [JsonProperty(PropertyName = "exit_via_card_reader", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool ExitViaCardReader { get; set; }

        /// <summary>
        ///     How to rule access for the profile when profile is included in group.
        /// </summary>
        [JsonProperty(PropertyName = "group_access_mode")]
        public GroupAccessMode GroupAccessMode { get; set; }
    }
}
