using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для добавления сущности
    /// </summary>
    [global::System.Name("subjects_identifiers_add")]
    public class SubjectsIdentifiersAddArguments : EntityItems<Identifier.Dto.IdentifierAddDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersAddArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersAddArguments(Identifier.Dto.IdentifierAddDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersAddArguments(IEnumerable<Identifier.Dto.IdentifierAddDto> items) : base(items) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_identifiers_add")]
    public class SubjectsIdentifiersAddResponse : EntityItems<Identifier.Dto.SubjectIdentifierDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersAddResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersAddResponse(Identifier.Dto.SubjectIdentifierDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersAddResponse(IEnumerable<Identifier.Dto.SubjectIdentifierDto> items) : base(items) { }
    }
    #endregion
}
