using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос шаблонов прав
    /// </summary>
    [Name(SecurityAPI.Commands.PermissionsTemplatesGet)]
    public class PermissionsTemplatesGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public PermissionsTemplatesGetArguments()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="id"></param>
        public PermissionsTemplatesGetArguments(string id) : base(id)
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="ids"></param>
        public PermissionsTemplatesGetArguments(IEnumerable<string> ids) : base(ids)
        { }
    }

    /// <summary>
    /// API: Результат выполнения команды "Запрос шаблонов прав"
    /// </summary>
    [Name(SecurityAPI.Commands.PermissionsTemplatesGet)]
    public class PermissionsTemplatesGetResponse : EntityItems<PermissionTemplateDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public PermissionsTemplatesGetResponse()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="permission">Права</param>
        public PermissionsTemplatesGetResponse(PermissionTemplateDto permission) : base(permission)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="permissions">Шаблоны прав</param>
        public PermissionsTemplatesGetResponse(IEnumerable<PermissionTemplateDto> permissions) : base(permissions)
        { }
    }
}
