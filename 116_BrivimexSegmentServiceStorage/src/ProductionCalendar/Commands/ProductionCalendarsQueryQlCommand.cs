using Brivimex.Segment.Service.Storage.ProductionCalendar.DtoQl;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Filters;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса выборки Производственных календарей
    /// </summary>
    [Name("production_calendars_query_ql")]
    public class ProductionCalendarsQueryQlArguments
        : EntityQueryQl<ProductionCalendarFilter> { }

    /// <summary>
    /// Параметры ответа выборки Производственных календарей
    /// </summary>
    [Name("production_calendars_query_ql")]
    public class ProductionCalendarsQueryQlResponse :
        EntityPageItems<ProductionCalendarDtoQl>
    {
        /// <inheritdoc />
        public ProductionCalendarsQueryQlResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsQueryQlResponse(ProductionCalendarDtoQl item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsQueryQlResponse(IEnumerable<ProductionCalendarDtoQl> items) : base(items) { }

        /// <inheritdoc />
        public ProductionCalendarsQueryQlResponse(IEnumerable<ProductionCalendarDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
