using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     Rules for <see cref="IAcl"/>.
    /// </summary>
    public class ACLRules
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
        ///     Allow access when an identifier is used out of schedule.
        /// </summary>
        [JsonProperty(PropertyName = "allow_out_of_schedule", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool AllowOutOfSchedule { get; set; }

        /// <summary>
        ///     Validation mode for people in a group.
        /// </summary>
        [JsonProperty(PropertyName = "group_access_mode")]
        public GroupAccessMode GroupAccessMode { get; set; }

        /// <summary>
        ///     Allow access to owner if he is owner.
        /// </summary>
        [JsonProperty(PropertyName = "is_owner", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool IsOwner { get; set; }

        /// <summary>
        ///     Allow access to others users if identifier is owned up to them.
        /// </summary>
        [JsonProperty(PropertyName = "guest_access", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool GuestAccess { get; set; }

        /// <summary>
        ///     Allow access if it's blocked.
        /// </summary>
        [JsonProperty(PropertyName = "blocked", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool Blocked { get; set; }

        /// <summary>
        ///     Sets <see cref="GroupAccessMode"/>.
        /// </summary>
        /// <param name="groupAccessModeType">The group access mode type.</param>
        /// <param name="visitorsIds">The visitors ids.</param>
        /// <param name="operatorsIds">The operators ids.</param>
        public void GroupAccessModeSet(
            GroupAccessModeType groupAccessModeType,
            HashSet<string> visitorsIds,
            HashSet<string> operatorsIds)
        {
            // Replaces any existing GroupAccessMode as a whole instead of merging into it. The
            // passed sets are stored as given, so later changes the caller makes to them show up
            // here. OperatorsIds is marked JsonRequired on GroupAccessMode, so passing null here
            // stores a value that Json.NET reports as missing when it serializes or reads it back.
            GroupAccessMode = new GroupAccessMode
                              {
                                  ModeType = groupAccessModeType,
                                  OperatorsIds = operatorsIds,
                                  VisitorsIds = visitorsIds
                              };
        }
    }
}
