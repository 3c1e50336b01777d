using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для блокировки объекта
    /// </summary>
    [global::System.Name("subjects_block_by_departments_ids")]
    public class SubjectsBlockByDepartmentsIdsArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockByDepartmentsIdsArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockByDepartmentsIdsArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockByDepartmentsIdsArguments(IEnumerable<string> ids) : base(ids) { }

        /// <summary>
        /// Причина блокировки/разблокировки, можно передать пустое значение
        /// </summary>
        [JsonProperty(PropertyName = "reason")]
        [JsonRequired]
        public string Reason { get; set; }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_block_by_departments_ids")]
    public class SubjectsBlockByDepartmentsIdsResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockByDepartmentsIdsResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockByDepartmentsIdsResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockByDepartmentsIdsResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
