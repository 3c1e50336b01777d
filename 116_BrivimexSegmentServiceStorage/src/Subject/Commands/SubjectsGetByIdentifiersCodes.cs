using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения объектов пользователя по кодам идентификаторов
    /// </summary>
    [global::System.Name("subjects_get_by_identifiers_codes")]
    public class SubjectsGetByIdentifiersCodesArguments : EntityKeys<byte[]>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByIdentifiersCodesArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByIdentifiersCodesArguments(byte[] id) : base(id) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByIdentifiersCodesArguments(IEnumerable<byte[]> ids) : base(ids) { }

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
    [global::System.Name("subjects_get_by_identifiers_codes")]
    public class SubjectsGetByIdentifiersCodesResponse : EntityItems<Dto.SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByIdentifiersCodesResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByIdentifiersCodesResponse(Dto.SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsGetByIdentifiersCodesResponse(IEnumerable<Dto.SubjectDto> items) : base(items) { }
    }
    #endregion
}
