/*
 * JSON model for one year's calendar: Year is required, while the set of special days and the list
 * of holidays are optional and stay null when absent.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Brivimex.Calendar
{
    public class ProductionCalendar
    {
        /// <summary>
        /// ProductionCalendarDay does not override Equals, so this set compares days by reference
        /// and keeps every deserialized entry.
        /// </summary>
        [JsonProperty("days")]
        public HashSet<ProductionCalendarDay> Days { get; set; }
        
        [JsonProperty("year"), JsonRequired]
        public int Year { get; set; }

        [JsonProperty("holidays")]
        public List<ProductionCalendarHoliday> Holidays { get; set; }
    }
}
