using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Dto
{
    /// <summary>
    /// Краткий Dto объект Производственного календаря
    /// </summary>
    public class ProductionCalendarDigestDto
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
        [JsonRequired]
        public short Year { get; set; }
    }
}
