using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Subject.Filters;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Commands
{
    #region Arguments 
    /// <summary>
    /// Аргументы для получения объектов по доступу к зонам
    /// </summary>
    [global::System.Name("subjects_by_access_on_territories_query")]
    public class SubjectsByAccessOnTerritoriesQueryArguments : EntityQuery<SubjectByAccessOnTerritoryFilter>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsByAccessOnTerritoriesQueryArguments() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsByAccessOnTerritoriesQueryArguments(Pagination pagination, Sort sort, SubjectByAccessOnTerritoryFilter filter) :
            base(pagination, sort, filter)
        { }
    }
    #endregion

    #region Response
    /// <summary>
    /// Результат действия
    /// </summary>
    [global::System.Name("subjects_by_access_on_territories_query")]
    public class SubjectsByAccessOnTerritoriesQueryResponse : EntityPageItems<SubjectDto>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsByAccessOnTerritoriesQueryResponse() : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsByAccessOnTerritoriesQueryResponse(SubjectDto item) : base(item) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsByAccessOnTerritoriesQueryResponse(IEnumerable<SubjectDto> items) : base(items) { }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SubjectsByAccessOnTerritoriesQueryResponse(IEnumerable<SubjectDto> items, int totalCount, Pagination pagination) :
            base(items, totalCount, pagination)
        { }
    }
    #endregion
}
