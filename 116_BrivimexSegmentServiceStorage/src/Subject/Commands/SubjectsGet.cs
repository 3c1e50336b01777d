using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения сущности
    /// </summary>
    [global::System.Name("subjects_get")]
    public class SubjectsGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetArguments(IEnumerable<string> ids) : base(ids) { }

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
    [global::System.Name("subjects_get")]
    public class SubjectsGetResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
