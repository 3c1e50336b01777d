using Brivimex.Segment.Service.Storage.ProductionCalendar;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;

using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Events
{
    /// <summary>
    /// API: Собтие "Добавлен производственный календарь"
    /// </summary>
    [Name(ProductionCalendarAPI.Events.ProductionCalendarsAdded)]
    public class ProductionCalendarsAddedEvent : EntityItems<ProductionCalendarDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ProductionCalendarsAddedEvent()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Добавленнный производственный календарь</param>
        public ProductionCalendarsAddedEvent(ProductionCalendarDto item) : base(item)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items">Список производственных календарей</param>
        public ProductionCalendarsAddedEvent(IEnumerable<ProductionCalendarDto> items) : base(items)
        {
        }
    }
}
