using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Paged listing; the argument carries only pagination and no filter.
    /// </summary>
    [Name("access_groups_list")]
    public class AccessGroupsListArguments
    {
        public AccessGroupsListArguments()
        { }

        public AccessGroupsListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        /// <summary>
        /// Serialized as "pagination"; the parameterless constructor leaves it null.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination
        { get; set; }
    }

    /// <summary>
    /// Returns digests, a lighter form than the full records from get.
    /// </summary>
    [Name("access_groups_list")]
    public class AccessGroupsListResponse : EntityPageItems<AccessGroupDigestDto>
    {
        public AccessGroupsListResponse()
        { }

        public AccessGroupsListResponse(AccessGroupDigestDto item) : base(item)
        { }

        public AccessGroupsListResponse(IEnumerable<AccessGroupDigestDto> items) : base(items)
        { }

        /// <summary>
        /// totalCount is the count across all pages, so it may exceed the number of items in this
        /// page.
        /// </summary>
        public AccessGroupsListResponse(IEnumerable<AccessGroupDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
