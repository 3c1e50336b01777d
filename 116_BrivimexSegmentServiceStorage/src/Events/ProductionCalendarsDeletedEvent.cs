using Brivimex.Segment.Service.Storage.ProductionCalendar;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;

using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Events
{
    /// <summary>
    /// API: Собтие "Удален производственный календарь"
    /// </summary>
    [Name(ProductionCalendarAPI.Events.ProductionCalendarsDeleted)]
    public class ProductionCalendarsDeletedEvent : EntityItems<ProductionCalendarDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ProductionCalendarsDeletedEvent()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Удаленный производственный календарь</param>
        public ProductionCalendarsDeletedEvent(ProductionCalendarDto item) : base(item)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items">Список производственных календарей</param>
        public ProductionCalendarsDeletedEvent(IEnumerable<ProductionCalendarDto> items) : base(items)
        {
        }
    }
}
