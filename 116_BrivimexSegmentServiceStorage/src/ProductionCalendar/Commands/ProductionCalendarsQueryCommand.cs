using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Filters;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса выборки Производственных календарей
    /// </summary>
    [Name("production_calendars_query")]
    public class ProductionCalendarsQueryArguments
        : EntityQuery<ProductionCalendarFilter> { }

    /// <summary>
    /// Параметры ответа выборки Производственных календарей
    /// </summary>
    [Name("production_calendars_query")]
    public class ProductionCalendarsQueryResponse :
        EntityPageItems<ProductionCalendarDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsQueryResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsQueryResponse(ProductionCalendarDto item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsQueryResponse(IEnumerable<ProductionCalendarDto> items) : base(items) { }

        /// <inheritdoc />
        public ProductionCalendarsQueryResponse(IEnumerable<ProductionCalendarDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
