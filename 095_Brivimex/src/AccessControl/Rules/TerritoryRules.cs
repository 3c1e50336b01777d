using System.ComponentModel;
using Newtonsoft.Json;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     Rules for <see cref="ITerritory"/>.
    /// </summary>
    public class TerritoryRules
    {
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
    }
}
