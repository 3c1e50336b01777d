/*
 * Request and response payloads for listing operator groups a page at a time. The arguments hold
 * only a Pagination value, serialized as pagination. The response returns lightweight
 * OperatorGroupDigestDto items, with Id and title only, through EntityPageItems.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_list")]
    public class OperatorGroupsListArguments
    {
        public OperatorGroupsListArguments()
        { }

        public OperatorGroupsListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        [JsonProperty("pagination")]
        public Pagination Pagination { get; set; }
    }

    [Name("operator_groups_list")]
    public class OperatorGroupsListResponse : EntityPageItems<OperatorGroupDigestDto>
    {
        public OperatorGroupsListResponse()
        { }

        public OperatorGroupsListResponse(OperatorGroupDigestDto item) : base(item)
        { }

        public OperatorGroupsListResponse(IEnumerable<OperatorGroupDigestDto> items) : base(items)
        { }

        /// <summary>
        /// This is the only constructor that also passes totalCount and pagination to
        /// EntityPageItems. The shorter overloads leave both unset in this class.
        /// </summary>
        public OperatorGroupsListResponse(IEnumerable<OperatorGroupDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        { }
    }
}
