using Brivimex.AccessControl.Rules;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Partial update of a group's rules, where a field left unset leaves that rule unchanged.
    /// </summary>
    public class AccessGroupRulesSetDto
    {
        [JsonProperty(PropertyName = "allow_access_when_blocked")]
        public OptionalValue<bool> AllowAccessWhenBlocked { get; set; }

        [JsonProperty(PropertyName = "allow_access_on_antipassback")]
        public OptionalValue<bool> AllowAccessOnAntipassback { get; set; }

        [JsonProperty(PropertyName = "allow_access_by_one_factor")]
        public OptionalValue<bool> AllowAccessByOneFactor { get; set; }

        [JsonProperty(PropertyName = "allow_exit_out_of_schedule_access")]
        public OptionalValue<bool> AllowExitOutOfScheduleAccess { get; set; }

        [JsonProperty(PropertyName = "allow_entry_out_of_schedule_access")]
        public OptionalValue<bool> AllowEntryOutOfScheduleAccess { get; set; }

        [JsonProperty(PropertyName = "allow_turning_off_sound_open_door")]
        public OptionalValue<bool> AllowTurningOffSoundOpenDoor { get; set; }

        [JsonProperty(PropertyName = "guard_control")]
        public OptionalValue<bool> GuardControl { get; set; }

        [JsonProperty(PropertyName = "alarm_remove")]
        public OptionalValue<bool> AlarmRemove { get; set; }

        [JsonProperty(PropertyName = "exit_via_card_reader")]
        public OptionalValue<bool> ExitViaCardReader { get; set; }

        /// <summary>
        /// When this value is set, the add validator requires its OperatorsIds to be non-empty on
        /// the add path.
        /// </summary>
        [JsonProperty(PropertyName = "group_access_mode")]
        public OptionalValue<GroupAccessMode> GroupAccessMode { get; set; }
    }
}
