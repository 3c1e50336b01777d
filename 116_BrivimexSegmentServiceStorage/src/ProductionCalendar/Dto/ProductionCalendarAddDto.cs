using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Dto
{
    /// <summary>
    /// Dto объект добавления Производственного календаря
    /// </summary>
    public class ProductionCalendarAddDto
    {
        /// <summary>
        /// Год
        /// </summary>
        [JsonProperty(PropertyName = "year")]
        [JsonRequired]
        public short Year { get; set; }

        /// <summary>
        /// Календарь
        /// </summary>
        [JsonProperty(PropertyName = "calendar")]
        [JsonRequired]
        public Brivimex.Calendar.ProductionCalendar Calendar { get; set; }
    }
}
