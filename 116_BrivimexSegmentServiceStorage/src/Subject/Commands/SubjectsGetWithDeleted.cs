using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения сущности
    /// </summary>
    [global::System.Name("$subjects_get_with_deleted")]
    public class SubjectsGetWithDeletedArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetWithDeletedArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetWithDeletedArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetWithDeletedArguments(IEnumerable<string> ids) : base(ids) { }

        /// <summary>
        /// Следует ли включать схему пользовательских полей типа объекта или нет
        /// </summary>
        [JsonProperty(PropertyName = "include_custom_fields_schema")]
        public bool IncludeCustomFieldsSchema { get; set; } = false;
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("$subjects_get_with_deleted")]
    public class SubjectsGetWithDeletedResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetWithDeletedResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetWithDeletedResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetWithDeletedResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
