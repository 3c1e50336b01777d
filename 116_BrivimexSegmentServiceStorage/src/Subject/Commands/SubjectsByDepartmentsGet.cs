using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения сущности
    /// </summary>
    [global::System.Name("subjects_get_by_departments_ids")]
    public class SubjectsGetByDepartmentsIdsArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByDepartmentsIdsArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByDepartmentsIdsArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByDepartmentsIdsArguments(IEnumerable<string> ids) : base(ids) { }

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
    [global::System.Name("subjects_get_by_departments_ids")]
    public class SubjectsGetByDepartmentsIdsResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByDepartmentsIdsResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByDepartmentsIdsResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByDepartmentsIdsResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
