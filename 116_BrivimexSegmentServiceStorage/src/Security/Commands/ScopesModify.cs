using System;
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage.Security.Commands
{
    /// <summary>
    /// API: Запрос на изменение объекта доступа
    /// </summary>
    [Name(SecurityAPI.Commands.ScopesModify)]
    public class ScopesModifyArguments : EntityItems<ScopeDto>
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ScopesModifyArguments()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="item">Объект доступа</param>
        public ScopesModifyArguments(ScopeDto item) : base(item)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="items">Объекты доступа</param>
        public ScopesModifyArguments(IEnumerable<ScopeDto> items) : base(items)
        {
        }
    }

    /// <summary>
    /// API: Результат выполнения команды "Запрос на изменение объекта доступа"
    /// </summary>
    [Name(SecurityAPI.Commands.ScopesModify)]
    public class ScopesModifyResponse : EntityModifications<ScopeDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ScopesModifyResponse()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="current">Текущий объект доступа</param>
        /// <param name="old">Старый объект доступа</param>
        public ScopesModifyResponse(IEnumerable<ScopeDto> current, IEnumerable<ScopeDto> old)
        {
            // Old and current scopes are paired by Index, so Index must stay stable and unique
            // within each sequence for a modification to be matched with its previous state.
            // ToList materializes the pairs once, so the response holds a fixed list rather than a
            // lazy query over the caller's collections.
            Changes = GetChanges(current, old, x => x.Index).ToList();
        }
    }
}
