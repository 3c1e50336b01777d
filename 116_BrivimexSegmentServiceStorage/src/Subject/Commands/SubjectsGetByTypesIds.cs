using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения объектов пользователя по ИД типов объектов
    /// </summary>
    [global::System.Name("subjects_get_by_types_ids")]
    public class SubjectsGetByTypesIdsArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByTypesIdsArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByTypesIdsArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByTypesIdsArguments(IEnumerable<string> ids) : base(ids) { }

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
    [global::System.Name("subjects_get_by_types_ids")]
    public class SubjectsGetByTypesIdsResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByTypesIdsResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByTypesIdsResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByTypesIdsResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
