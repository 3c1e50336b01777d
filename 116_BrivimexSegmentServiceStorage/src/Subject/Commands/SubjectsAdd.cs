using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для добавления сущности
    /// </summary>
    [global::System.Name("subjects_add")]
    public class SubjectsAddArguments : EntityItems<Dto.SubjectAddDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsAddArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsAddArguments(Dto.SubjectAddDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsAddArguments(IEnumerable<Dto.SubjectAddDto> items) : base(items) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_add")]
    public class SubjectsAddResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsAddResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsAddResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsAddResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
