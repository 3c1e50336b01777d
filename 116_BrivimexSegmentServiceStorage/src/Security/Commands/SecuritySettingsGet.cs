using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос настроек системы безопасности
    /// </summary>
    [Name(SecurityAPI.Commands.SecuritySettingsGet)]
    public class SecuritySettingsGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public SecuritySettingsGetArguments()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="id"></param>
        public SecuritySettingsGetArguments(string id) : base(id)
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="ids"></param>
        public SecuritySettingsGetArguments(IEnumerable<string> ids) : base(ids)
        { }
    }

    /// <summary>
    /// API: Результат выполнения команды "Запрос списка настроек системы безопасности"
    /// </summary>
    [Name(SecurityAPI.Commands.SecuritySettingsGet)]
    public class SecuritySettingsGetResponse : EntityItem<SecuritySettingsDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SecuritySettingsGetResponse()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">dto системы безопасности</param>
        public SecuritySettingsGetResponse(SecuritySettingsDto item)
        {
            // Assigns the settings as the single response item; a null argument is stored as is.
            // Although the request carries a set of string identifiers through EntityIDs, the
            // response type is EntityItem, so it returns one settings object rather than one per
            // identifier.
            Item = item;
        }
    }
}
