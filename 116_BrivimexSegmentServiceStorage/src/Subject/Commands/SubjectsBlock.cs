using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для блокировки объекта
    /// </summary>
    [global::System.Name("subjects_block")]
    public class SubjectsBlockArguments : EntityIDs<string>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockArguments(string id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockArguments(IEnumerable<string> ids) : base(ids) { }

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
    [global::System.Name("subjects_block")]
    public class SubjectsBlockResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsBlockResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
