using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения сущности
    /// </summary>
    [global::System.Name("subjects_identifiers_get")]
    public class SubjectsIdentifiersGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersGetArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersGetArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersGetArguments(IEnumerable<string> ids) : base(ids) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_identifiers_get")]
    public class SubjectsIdentifiersGetResponse : EntityItems<Identifier.Dto.SubjectIdentifierDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersGetResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersGetResponse(Identifier.Dto.SubjectIdentifierDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersGetResponse(IEnumerable<Identifier.Dto.SubjectIdentifierDto> items) : base(items) { }
    }
    #endregion
}
