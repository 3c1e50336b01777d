using Brivimex.Segment.Service.Storage.ProductionCalendar;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;

using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Events
{
    /// <summary>
    /// API: Собтие "Изменен производственный календарь"
    /// </summary>
    [Name(ProductionCalendarAPI.Events.ProductionCalendarsModified)]
    public class ProductionCalendarsModifiedEvent : EntityModifications<ProductionCalendarDto>
    {        
        /// <summary>
        /// Конструктор
        /// </summary>
        public ProductionCalendarsModifiedEvent()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="current">Текущие данные производственного календаря</param>
        /// <param name="old">Старые данные производственного календаря</param>
        public ProductionCalendarsModifiedEvent(IEnumerable<ProductionCalendarDto> current, IEnumerable<ProductionCalendarDto> old)
        {
            // Calendars are paired by Id, so the old and current sequences must use the same
            // identifiers for a change to be matched. ToList fixes the result when the event is
            // built, so later edits to the source sequences do not alter the event.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
