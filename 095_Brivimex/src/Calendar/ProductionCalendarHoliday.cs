/*
 * JSON model of a holiday with a required numeric id and title; a missing field makes
 * deserialization fail.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Brivimex.Calendar
{
    public class ProductionCalendarHoliday
    {
        [JsonProperty("id"), JsonRequired]
        public int Id { get; set; }
        
        [JsonProperty("title"), JsonRequired]
        public string Title { get; set; }
    }
}
