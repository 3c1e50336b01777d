using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для удаления сущности
    /// </summary>
    [global::System.Name("subjects_identifiers_delete")]
    public class SubjectsIdentifiersDeleteArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_identifiers_delete")]
    public class SubjectsIdentifiersDeleteResponse : EntityItems<Identifier.Dto.SubjectIdentifierDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteResponse(Identifier.Dto.SubjectIdentifierDto dto) : base(dto) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsIdentifiersDeleteResponse(IEnumerable<Identifier.Dto.SubjectIdentifierDto> dtos) : base(dtos) { }
    }
    #endregion
}
