/*
 * Defines the list command pair: the request carries only an optional page selection, serialized
 * as "pagination", and the response returns a page of digest items (id and year) with a total
 * count and the pagination applied.
 */
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.ProductionCalendar.Commands
{
    /// <summary>
    /// Параметры запроса получения списка Производственных календарей
    /// </summary>
    [Name("production_calendars_list")]
    public class ProductionCalendarsListArguments
    {
        /// <inheritdoc />
        public ProductionCalendarsListArguments() { }

        /// <inheritdoc />
        public ProductionCalendarsListArguments(Pagination pagination)
        {
            // Stored as given with no null check; the parameterless constructor leaves Pagination
            // null, and how a null page is treated is left to whoever handles the request.
            Pagination = pagination;
        }

        /// <summary>
        /// Вывод страницы
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }

    /// <summary>
    /// Параметры ответа получения списка Производственных календарей
    /// </summary>
    [Name("production_calendars_list")]
    public class ProductionCalendarsListResponse :
        EntityPageItems<ProductionCalendarDigestDto>
    {
        /// <inheritdoc />
        public ProductionCalendarsListResponse() { }

        /// <inheritdoc />
        public ProductionCalendarsListResponse(ProductionCalendarDigestDto item) : base(item) { }

        /// <inheritdoc />
        public ProductionCalendarsListResponse(IEnumerable<ProductionCalendarDigestDto> items) : base(items) { }

        /// <inheritdoc />
        public ProductionCalendarsListResponse(IEnumerable<ProductionCalendarDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
