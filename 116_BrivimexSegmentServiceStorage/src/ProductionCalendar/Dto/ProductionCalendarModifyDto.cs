using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Dto
{
    /// <summary>
    /// Dto объект модификации Производственного календаря
    /// </summary>
    public class ProductionCalendarModifyDto
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        [JsonProperty(PropertyName = "year")]
        public OptionalValue<short> Year { get; set; }

        /// <summary>
        /// Календарь
        /// </summary>
        [JsonProperty(PropertyName = "calendar")]
        public OptionalValue<Brivimex.Calendar.ProductionCalendar> Calendar { get; set; }
    }
}
