/*
 * JSON model of one special calendar day: the day and its type are required, and the holiday
 * number and From are optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Brivimex.Calendar
{
    public class ProductionCalendarDay
    {
        [JsonProperty("day"), JsonRequired]
        public MonthDay Day { get; set; }
        
        [JsonProperty("type"), JsonRequired]
        public DayType Type { get; set; }
        
        /// <summary>
        /// Nullable, so it is null when "holiday" is absent from the JSON.
        /// </summary>
        [JsonProperty("holiday")]
        public int? Holiday { get; set; }
        
        [JsonProperty("from")]
        public MonthDay? From { get; set; }
     
        /// <summary>
        /// StringEnumConverter reads and writes the EnumMember strings, e.g. ShortWorkDay as
        /// "short_day". Members start at 1, so the default value 0 is not a named member.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DayType
        {
            [EnumMember(Value = "rest_day")]
            RestDay = 1,
            
            [EnumMember(Value = "short_day")]
            ShortWorkDay = 2,
            
            [EnumMember(Value = "work_day")]
            WorkDay = 3
        }
    }
}
