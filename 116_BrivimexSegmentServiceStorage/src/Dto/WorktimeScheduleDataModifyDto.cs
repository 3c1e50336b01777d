/*
 * Nested as the schedule field of WorktimeScheduleModifyDto, this holds schedule data changes,
 * each wrapped in OptionalValue: cycle type, rules, norms, cycles and production calendar
 * application.
 */
using System.Diagnostics.Contracts;
using System.Collections.Generic;

using Brivimex.Calendar;
using Brivimex.Schedule;

using Json = Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Dto
{
    /// <summary>
    /// DTO of worktime schedule data which should be changed.
    /// </summary>
    public class WorktimeScheduleDataModifyDto
    {
        /// <summary>
        /// The only required field here: JSON without schedule_cycle_type, or with it null, fails
        /// to deserialize, while the other four keys may be left out.
        /// </summary>
        [Json.JsonProperty("schedule_cycle_type", Required = Json.Required.Always)]
        public OptionalValue<CycleType> ScheduleCycleType { get; set; }

        [Json.JsonProperty("rules")]
        public OptionalValue<WorktimeRulesModifyDto?> Rules { get; set; }

        [Json.JsonProperty("norms")]
        public OptionalValue<WorktimeNormsModifyDto?> Norms { get; set; }

        [Json.JsonProperty("cycles")]
        public OptionalValue<List<WorktimeScheduleCycleModifyDto>> Cycles { get; set; }

        [Json.JsonProperty("calendar_apply")]
        public OptionalValue<ProductionCalendarApplyType> CalendarApply { get; set; }
    }
}
