using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения комбинированной группы доступа по ИД объектов
    /// </summary>
    [global::System.Name("subjects_active_access_groups_get")]
    public class SubjectsActiveAccessGroupsGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsActiveAccessGroupsGetArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsActiveAccessGroupsGetArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsActiveAccessGroupsGetArguments(IEnumerable<string> ids) : base(ids) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_active_access_groups_get")]
    public class SubjectsActiveAccessGroupsResponse : EntityItems<AccessGroup.Dto.ActiveAccessGroupsDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsActiveAccessGroupsResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsActiveAccessGroupsResponse(AccessGroup.Dto.ActiveAccessGroupsDto dto) : base(dto) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsActiveAccessGroupsResponse(IEnumerable<AccessGroup.Dto.ActiveAccessGroupsDto> dtos) : base(dtos) { }
    }
    #endregion
}
