using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса добавления Производственных календарей
    /// </summary>
    [Name("production_calendars_add")]
    public class ProductionCalendarsAddArguments
        : EntityItems<ProductionCalendarAddDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsAddArguments() { }

        /// <inheritdoc />
        public ProductionCalendarsAddArguments(ProductionCalendarAddDto item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsAddArguments(IEnumerable<ProductionCalendarAddDto> items) : base(items) { }
    }

    /// <summary>
    /// Параметры ответа добавления Производственных календарей
    /// </summary>
    [Name("production_calendars_add")]
    public class ProductionCalendarsAddResponse :
        EntityItems<ProductionCalendarDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsAddResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsAddResponse(ProductionCalendarDto item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsAddResponse(IEnumerable<ProductionCalendarDto> items) : base(items) { }
    }
}
