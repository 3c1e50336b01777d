using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments
    /// <summary>
    /// Аргументы для получения списка с пагинацией
    /// </summary>
    [global::System.Name("subjects_list")]
    public class SubjectsListArguments
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsListArguments() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsListArguments(Pagination pagination)
        {
            // Stored as given, with no check or default. A null pagination is therefore kept as
            // null and serialized under the "pagination" key, and how the service handles that is
            // decided on the receiving side. The parameterless constructor leaves the property
            // null in the same way, so callers that need paging must set it explicitly.
            this.Pagination = pagination;
        }

        /// <summary>
        /// Пагинация
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_list")]
    public class SubjectsListResponse : EntityPageItems<Brivimex.Subject.SubjectDigestDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsListResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsListResponse(Brivimex.Subject.SubjectDigestDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsListResponse(IEnumerable<Brivimex.Subject.SubjectDigestDto> items) : base(items) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsListResponse(IEnumerable<Brivimex.Subject.SubjectDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
    #endregion
}
