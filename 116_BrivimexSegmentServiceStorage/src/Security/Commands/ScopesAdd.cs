using Brivimex.Segment.Service.Storage.Security.Dto;

using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос на добавление нового объекта в доступ
    /// </summary>
    [Name(SecurityAPI.Commands.ScopesAdd)]
    public class ScopesAddArguments : EntityItems<ScopeAddDto>
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ScopesAddArguments()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Объект доступа</param>
        public ScopesAddArguments(ScopeAddDto item) : base(item)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items">Объекты доступа</param>
        public ScopesAddArguments(IEnumerable<ScopeAddDto> items) : base(items)
        {
        }
    }

    /// <summary>
    /// API: Результат выполнения команды "Запрос на добавление нового объекта в доступ"
    /// </summary>
    [Name(SecurityAPI.Commands.ScopesAdd)]
    public class ScopesAddResponse : EntityItems<ScopeDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ScopesAddResponse()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Объект доступа</param>
        public ScopesAddResponse(ScopeDto item) : base(item)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items">Объекты доступа</param>
        public ScopesAddResponse(IEnumerable<ScopeDto> items) : base(items)
        {
        }
    }
}
