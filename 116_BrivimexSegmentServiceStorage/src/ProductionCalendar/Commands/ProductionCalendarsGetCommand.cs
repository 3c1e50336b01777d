using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса получения Производственных календарей
    /// </summary>
    [Name("production_calendars_get")]
    public class ProductionCalendarsGetArguments : EntityIDs<string>
    {
        /// <inheritdoc />
        public ProductionCalendarsGetArguments() { }

        /// <inheritdoc />
        public ProductionCalendarsGetArguments(string id) : base(id) { }

        /// <inheritdoc />
        public ProductionCalendarsGetArguments(IEnumerable<string> ids) : base(ids) { }
    }

    /// <summary>
    /// Параметры ответа получения Производственных календарей
    /// </summary>
    [Name("production_calendars_get")]
    public class ProductionCalendarsGetResponse :
        EntityItems<ProductionCalendarDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsGetResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsGetResponse(ProductionCalendarDto item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsGetResponse(IEnumerable<ProductionCalendarDto> items) : base(items) { }
    }
}
