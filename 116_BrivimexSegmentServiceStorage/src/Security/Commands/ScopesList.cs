using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос списка объектов доступа
    /// </summary>
    [Name(SecurityAPI.Commands.ScopesList)]
    public class ScopesListArguments
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ScopesListArguments()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="pagination"></param>
        public ScopesListArguments(Pagination pagination)
        {
            // Same contract as the permission templates list: the pagination object is kept by
            // reference and may be null. The property has no JsonRequired, so a request without
            // "pagination" still deserializes and yields a null value here. Any defaulting of page
            // size or offset happens in the command handler, not in this argument type.
            Pagination = pagination;
        }

        /// <summary>
        /// Page
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }

    /// <summary>
    /// API: Результат выполнения команды "Запрос объекты доступа"
    /// </summary>
    [Name(SecurityAPI.Commands.ScopesList)]
    public class ScopesListResponse : EntityPageItems<ScopeDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ScopesListResponse()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item"></param>
        public ScopesListResponse(ScopeDto item) : base(item)
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items"></param>
        public ScopesListResponse(IEnumerable<ScopeDto> items) : base(items)
        { }

        /// <inheritdoc />
        public ScopesListResponse(IEnumerable<ScopeDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        { }
    }
}
