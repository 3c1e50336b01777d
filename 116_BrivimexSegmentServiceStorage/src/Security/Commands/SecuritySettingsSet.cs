using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос "Задать настройки подсистемы безопасности"
    /// </summary>
    [Name(SecurityAPI.Commands.SecuritySettingsSet)]
    public class SecuritySettingsSetArguments : EntityItem<SecuritySettingsDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SecuritySettingsSetArguments()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Новые настройки подсистемы безопасности</param>
        public SecuritySettingsSetArguments(SecuritySettingsDto item)
        {
            // Every property of SecuritySettingsDto is marked JsonRequired, so a deserialized
            // request must supply all fields; partial updates are rejected rather than merged.
            Item = item;
        }
    }

    /// <summary>
    /// API: Результат выполнения команды "Задать настройки подсистемы безопасности"
    /// </summary>
    [Name(SecurityAPI.Commands.SecuritySettingsSet)]
    public class SecuritySettingsSetResponse : EntityModification<SecuritySettingsDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SecuritySettingsSetResponse()
        { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="current">Текущие настройки</param>
        /// <param name="old">Предыдущие настройки</param>
        public SecuritySettingsSetResponse(SecuritySettingsDto current, SecuritySettingsDto old)
        {
            // Current is the state after the set and Old the state before it; swapping them
            // inverts the reported change.
            Current = current;
            Old = old;
        }   
              
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="modification">Изменения</param>
        public SecuritySettingsSetResponse(EntityModification<SecuritySettingsDto> modification)
        {
            // Copies both references from an existing modification; a null modification throws
            // NullReferenceException here.
            Current = modification.Current;
            Old = modification.Old;
        }
    }
}
