/*
 * Declares the message types for worktime modification commands: add, delete, get, list, modify,
 * query and the QL variant of query. Each operation is an arguments class and a response class
 * that share one Name string. Most of them only pass their constructor input to a generic base:
 * EntityItems for item lists, EntityIDs for id lists, EntityPageItems for paged results,
 * EntityModifications for change sets, and EntityQuery or EntityQueryQl for filtered queries.
 * Writes take the Add or Modify DTOs and answer with full WorktimeModificationDto records, while
 * list answers with the smaller digest DTO.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.WorktimeModification.Dto;
using Brivimex.Segment.Service.Storage.WorktimeModification.Filters;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Commands
{
    #region WorktimeModificationsAdd

    /// <summary>
    /// Add arguments carry WorktimeModificationAddDto items, which have no Id. The parameterless
    /// constructor leaves construction to the serializer, and the other two wrap either one item or
    /// a sequence through the base.
    /// </summary>
    [Name("worktime_modifications_add")]
    public class WorktimeModificationsAddArguments : EntityItems<WorktimeModificationAddDto>
    {
        public WorktimeModificationsAddArguments() { }

        public WorktimeModificationsAddArguments(WorktimeModificationAddDto item) : base(item) { }

        public WorktimeModificationsAddArguments(IEnumerable<WorktimeModificationAddDto> items) : base(items) { }
    }

    /// <summary>
    /// The add response returns full WorktimeModificationDto records, so unlike the arguments, each
    /// item carries an Id.
    /// </summary>
    [Name("worktime_modifications_add")]
    public class WorktimeModificationsAddResponse : EntityItems<WorktimeModificationDto>
    {
        public WorktimeModificationsAddResponse() { }

        public WorktimeModificationsAddResponse(WorktimeModificationDto item) : base(item) { }

        public WorktimeModificationsAddResponse(IEnumerable<WorktimeModificationDto> items) : base(items) { }
    }

    #endregion WorktimeModificationsAdd

    #region WorktimeModificationsDelete

    /// <summary>
    /// Delete arguments name records only by string id, but the response returns whole DTOs rather
    /// than bare ids.
    /// </summary>
    [Name("worktime_modifications_delete")]
    public class WorktimeModificationsDeleteArguments : EntityIDs<string>
    {
        public WorktimeModificationsDeleteArguments() { }

        public WorktimeModificationsDeleteArguments(string id) : base(id) { }

        public WorktimeModificationsDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }

    [Name("worktime_modifications_delete")]
    public class WorktimeModificationsDeleteResponse : EntityItems<WorktimeModificationDto>
    {
        public WorktimeModificationsDeleteResponse() { }

        public WorktimeModificationsDeleteResponse(WorktimeModificationDto item) : base(item) { }

        public WorktimeModificationsDeleteResponse(IEnumerable<WorktimeModificationDto> items) : base(items) { }
    }

    #endregion WorktimeModificationsDelete

    #region WorktimeModificationsGet

    /// <summary>
    /// Get takes string ids like delete does, and answers with full DTOs through EntityItems,
    /// without paging.
    /// </summary>
    [Name("worktime_modifications_get")]
    public class WorktimeModificationsGetArguments : EntityIDs<string>
    {
        public WorktimeModificationsGetArguments() { }

        public WorktimeModificationsGetArguments(string id) : base(id) { }

        public WorktimeModificationsGetArguments(IEnumerable<string> ids) : base(ids) { }
    }

    [Name("worktime_modifications_get")]
    public class WorktimeModificationsGetResponse : EntityItems<WorktimeModificationDto>
    {
        public WorktimeModificationsGetResponse() { }

        public WorktimeModificationsGetResponse(WorktimeModificationDto item) : base(item) { }

        public WorktimeModificationsGetResponse(IEnumerable<WorktimeModificationDto> items) : base(items) { }
    }

    #endregion WorktimeModificationsGet

    #region WorktimeModificationsList

    /// <summary>
    /// This is the one arguments class here that has no Entity base. It holds only pagination, with
    /// no filter or sort, and the parameterless constructor leaves Pagination null.
    /// </summary>
    [Name("worktime_modifications_list")]
    public class WorktimeModificationsListArguments
    {
        public WorktimeModificationsListArguments() { }

        public WorktimeModificationsListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }

    /// <summary>
    /// List pages WorktimeModificationDigestDto items, which omit Description. The four-argument
    /// constructor also passes a total count and the pagination that was applied.
    /// </summary>
    [Name("worktime_modifications_list")]
    public class WorktimeModificationsListResponse : EntityPageItems<WorktimeModificationDigestDto>
    {
        public WorktimeModificationsListResponse() { }

        public WorktimeModificationsListResponse(WorktimeModificationDigestDto item) : base(item) { }

        public WorktimeModificationsListResponse(IEnumerable<WorktimeModificationDigestDto> items) : base(items) { }

        public WorktimeModificationsListResponse(IEnumerable<WorktimeModificationDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }

    #endregion WorktimeModificationsList

    #region WorktimeModificationsModify

    /// <summary>
    /// Modify arguments carry WorktimeModificationModifyDto items, in which only Id is required and
    /// Description and WorktimeFix are OptionalValue wrappers.
    /// </summary>
    [Name("worktime_modifications_modify")]
    public class WorktimeModificationsModifyArguments : EntityItems<WorktimeModificationModifyDto>
    {
        public WorktimeModificationsModifyArguments() { }

        public WorktimeModificationsModifyArguments(WorktimeModificationModifyDto item) : base(item) { }

        public WorktimeModificationsModifyArguments(IEnumerable<WorktimeModificationModifyDto> items) : base(items) { }
    }

    [Name("worktime_modifications_modify")]
    public class WorktimeModificationsModifyResponse : EntityModifications<WorktimeModificationDto>
    {
        public WorktimeModificationsModifyResponse() { }

        /// <summary>
        /// Builds Changes from the current and old records by passing Id as the key selector that
        /// GetChanges uses to relate entries in the two sequences, then materialises the result
        /// into a list.
        /// </summary>
        public WorktimeModificationsModifyResponse(IEnumerable<WorktimeModificationDto> current, IEnumerable<WorktimeModificationDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }

    #endregion WorktimeModificationsModify

    #region WorktimeModificationsQuery

    /// <summary>
    /// Query arguments bundle pagination, sort and a WorktimeModificationFilter through the
    /// EntityQuery base.
    /// </summary>
    [Name("worktime_modifications_query")]
    public class WorktimeModificationsQueryArguments : EntityQuery<WorktimeModificationFilter>
    {
        public WorktimeModificationsQueryArguments() { }

        public WorktimeModificationsQueryArguments(Pagination pagination, Sort sort, WorktimeModificationFilter filter) : base(pagination, sort, filter) { }
    }

    /// <summary>
    /// The QL response and the QL arguments share the name "worktime_modifications_query_ql", which
    /// differs from the plain query name. The items are the WorktimeModificationDtoQl projection
    /// instead of the full DTO.
    /// </summary>
    [Name("worktime_modifications_query_ql")]
    public class WorktimeModificationsQueryQlResponse : EntityPageItems<DtoQl.WorktimeModificationDtoQl>
    {
        public WorktimeModificationsQueryQlResponse() { }

        public WorktimeModificationsQueryQlResponse(DtoQl.WorktimeModificationDtoQl item) : base(item) { }

        public WorktimeModificationsQueryQlResponse(IEnumerable<DtoQl.WorktimeModificationDtoQl> items) : base(items) { }

        public WorktimeModificationsQueryQlResponse(IEnumerable<DtoQl.WorktimeModificationDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }

    [Name("worktime_modifications_query_ql")]
    public class WorktimeModificationsQueryQlArguments : EntityQueryQl<WorktimeModificationFilter> 
    {
        public WorktimeModificationsQueryQlArguments() { }

        /// <summary>
        /// Unlike plain query arguments, these also take a fieldSet string, which is passed
        /// unchanged to EntityQueryQl.
        /// </summary>
        public WorktimeModificationsQueryQlArguments(Pagination pagination, Sort sort, WorktimeModificationFilter filter, string fieldSet) : base(pagination, sort, filter, fieldSet) { }
    }

    /// <summary>
    /// The plain query response pages full WorktimeModificationDto records and pairs with
    /// WorktimeModificationsQueryArguments above.
    /// </summary>
    [Name("worktime_modifications_query")]
    public class WorktimeModificationsQueryResponse : EntityPageItems<WorktimeModificationDto>
    {
        public WorktimeModificationsQueryResponse() { }

        public WorktimeModificationsQueryResponse(WorktimeModificationDto item) : base(item) { }

        public WorktimeModificationsQueryResponse(IEnumerable<WorktimeModificationDto> items) : base(items) { }

        public WorktimeModificationsQueryResponse(IEnumerable<WorktimeModificationDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }

    #endregion WorktimeModificationsQuery
}
