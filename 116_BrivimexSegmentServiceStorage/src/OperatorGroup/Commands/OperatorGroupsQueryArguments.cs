/*
 * Arguments for querying operator groups. The filter shape comes from OperatorGroupFilter, and
 * everything else comes from EntityQuery.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Segment.Service.Storage.OperatorGroup.Filters;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_query")]
    public class OperatorGroupsQueryArguments : EntityQuery<OperatorGroupFilter>
    {
        public OperatorGroupsQueryArguments()
        { }
    }
}
