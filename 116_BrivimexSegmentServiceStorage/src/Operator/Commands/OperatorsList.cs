/*
 * Defines the operators_list command. Its arguments hold an optional Pagination, and its response
 * returns OperatorDigestDto summaries through EntityPageItems. Pagination has no Required setting,
 * so it may be absent from the JSON and then stays null.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_list")]
    public class OperatorsListArguments
    {
        public OperatorsListArguments()
        {

        }

        public OperatorsListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }

    /// <summary>
    /// The response uses EntityPageItems, so it can also hold paging data alongside the digests.
    /// </summary>
    [Name("operators_list")]
    public class OperatorsListResponse : EntityPageItems<OperatorDigestDto>
    {
        public OperatorsListResponse()
        {
        }

        public OperatorsListResponse(OperatorDigestDto item) : base(item)
        {
        }

        public OperatorsListResponse(IEnumerable<OperatorDigestDto> items) : base(items)
        {
        }

        /// <summary>
        /// The full form forwards the items, a separately supplied total count and the pagination
        /// to the base.
        /// </summary>
        public OperatorsListResponse(IEnumerable<OperatorDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
