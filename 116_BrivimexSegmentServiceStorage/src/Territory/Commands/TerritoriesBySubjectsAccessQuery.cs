/*
 * Request and response payloads for the territories_by_subjects_access_query command, both tagged
 * with the same Name value. The request is an EntityQuery built from pagination, sort and a
 * TerritoriesBySubjectsAccessFilter, and the response is a page of TerritoryDto items through
 * EntityPageItems.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using Common;
    using Dto;
    using Filters;

    [Name("territories_by_subjects_access_query")]
    public class TerritoriesBySubjectsAccessQueryArguments : EntityQuery<TerritoriesBySubjectsAccessFilter>
    {
        public TerritoriesBySubjectsAccessQueryArguments()
        {
        }

        public TerritoriesBySubjectsAccessQueryArguments(Pagination pagination, Sort sort, TerritoriesBySubjectsAccessFilter filter)
            : base(pagination, sort, filter)
        {
        }
    }

    [Name("territories_by_subjects_access_query")]
    public class TerritoriesBySubjectsAccessQueryResponse : EntityPageItems<TerritoryDto>
    {
        public TerritoriesBySubjectsAccessQueryResponse()
        {
        }

        public TerritoriesBySubjectsAccessQueryResponse(TerritoryDto item)
            : base(item)
        {
        }

        public TerritoriesBySubjectsAccessQueryResponse(IEnumerable<TerritoryDto> items)
            : base(items)
        {
        }

        /// <summary>
        /// Paged form: passes the page's items, the total match count and the pagination used to
        /// the EntityPageItems base.
        /// </summary>
        public TerritoriesBySubjectsAccessQueryResponse(
            IEnumerable<TerritoryDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
    }
}
