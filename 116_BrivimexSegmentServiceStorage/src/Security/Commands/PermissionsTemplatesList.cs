using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос списка шаблонов прав
    /// </summary>
    [Name(SecurityAPI.Commands.PermissionsTemplatesList)]
    public class PermissionsTemplatesListArguments
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PermissionsTemplatesListArguments()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="pagination">Page</param>
        public PermissionsTemplatesListArguments(Pagination pagination)
        {
            // Stores the reference as given, with no null check. A null pagination is serialized
            // as a null "pagination" value, and the property carries no JsonRequired, so
            // deserialization also accepts it when absent. How an omitted page is interpreted is
            // left to the handler of PermissionsTemplatesList; this type sets no default page or
            // size.
            Pagination = pagination;
        }

        /// <summary>
        /// Page
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }

    /// <summary>
    /// API: Результат выполнения команды "Запрос шаблонов прав"
    /// </summary>
    [Name(SecurityAPI.Commands.PermissionsTemplatesList)]
    public class PermissionsTemplatesListResponse : EntityPageItems<PermissionTemplateDigestDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public PermissionsTemplatesListResponse()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item"></param>
        public PermissionsTemplatesListResponse(PermissionTemplateDigestDto item) : base(item)
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items"></param>
        public PermissionsTemplatesListResponse(IEnumerable<PermissionTemplateDigestDto> items) : base(items)
        { }

        /// <inheritdoc />
        public PermissionsTemplatesListResponse(IEnumerable<PermissionTemplateDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        { }
    }
}
