/*
 * Defines the modify command pair. The request holds items with a required Id and optional Year
 * and Calendar, so a field left unset is not changed. The response is built from the calendars
 * after and before the change into a list of changes.
 */
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса модификации Производственных календарей
    /// </summary>
    [Name("production_calendars_modify")]
    public class ProductionCalendarsModifyArguments
        : EntityItems<ProductionCalendarModifyDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsModifyArguments() { }

        /// <inheritdoc />
        public ProductionCalendarsModifyArguments(ProductionCalendarModifyDto item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsModifyArguments(IEnumerable<ProductionCalendarModifyDto> items) : base(items) { }
    }

    /// <summary>
    /// Параметры ответа модификации Производственных календарей
    /// </summary>
    [Name("production_calendars_modify")]
    public class ProductionCalendarsModifyResponse :
        EntityModifications<ProductionCalendarDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsModifyResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsModifyResponse(IEnumerable<ProductionCalendarDto> current, IEnumerable<ProductionCalendarDto> old)
        {
            // Id is the key by which the inherited GetChanges relates entries of current to
            // entries of old, and ToList stores the result in Changes as a list.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
