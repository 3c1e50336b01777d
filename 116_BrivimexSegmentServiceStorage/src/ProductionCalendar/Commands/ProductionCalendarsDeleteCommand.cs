using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса удаления Производственных календарей
    /// </summary>
    [Name("production_calendars_delete")]
    public class ProductionCalendarsDeleteArguments : EntityIDs<string>
    {
        /// <inheritdoc />
        public ProductionCalendarsDeleteArguments() { }

        /// <inheritdoc />
        public ProductionCalendarsDeleteArguments(string id) : base(id) { }

        /// <inheritdoc />
        public ProductionCalendarsDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }

    /// <summary>
    /// Параметры ответа удаления Производственных календарей
    /// </summary>
    [Name("production_calendars_delete")]
    public class ProductionCalendarsDeleteResponse :
        EntityItems<ProductionCalendarDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsDeleteResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsDeleteResponse(ProductionCalendarDto dto) : base(dto) { }

        /// <inheritdoc />
        public ProductionCalendarsDeleteResponse(IEnumerable<ProductionCalendarDto> dtos) : base(dtos) { }
    }
}
