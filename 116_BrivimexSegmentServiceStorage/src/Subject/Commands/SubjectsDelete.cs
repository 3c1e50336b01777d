using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для удаления сущности
    /// </summary>
    [global::System.Name("subjects_delete")]
    public class SubjectsDeleteArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsDeleteArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsDeleteArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_delete")]
    public class SubjectsDeleteResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsDeleteResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsDeleteResponse(Dto.SubjectDto dto) : base(dto) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsDeleteResponse(IEnumerable<Dto.SubjectDto> dtos) : base(dtos) { }
    }
    #endregion
}
