/*
 * Arguments for the QL form of the operator group query. It uses the same OperatorGroupFilter as
 * the plain query and adds no members.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Segment.Service.Storage.OperatorGroup.Filters;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_query_ql")]
    public class OperatorGroupsQueryQlArguments : EntityQueryQl<OperatorGroupFilter>
    {
        public OperatorGroupsQueryQlArguments()
        { }
    }
}
