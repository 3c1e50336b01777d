using Newtonsoft.Json;
using Brivimex.Filter;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Filters.Resources;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Filters
{
    /// <inheritdoc />
    public class ProductionCalendarFilter : BaseFilter
    {
        /// <summary>
        /// Идентификаторы
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(ProductionCalendarFilterTitle))]
        public HashSet<short> Ids { get; set; }

        /// <summary>
        /// Годы
        /// </summary>
        [JsonProperty(PropertyName = "years")]
        [TitleLocalized(typeof(ProductionCalendarFilterTitle))]
        public HashSet<short> Years { get; set; }
    }
}
