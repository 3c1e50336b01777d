/*
 * Request and response payloads for adding operator groups. The arguments carry
 * OperatorGroupAddDto items, which have no Id, while the response carries OperatorGroupDto items,
 * which require one. Each constructor only forwards nothing, one item or a sequence to the
 * EntityItems base.
 */
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_add")]
    public class OperatorGroupsAddArguments : EntityItems<OperatorGroupAddDto>
    {
        public OperatorGroupsAddArguments()
        { }

        public OperatorGroupsAddArguments(OperatorGroupAddDto item) : base(item)
        { }

        public OperatorGroupsAddArguments(IEnumerable<OperatorGroupAddDto> items) : base(items)
        { }
    }

    [Name("operator_groups_add")]
    public class OperatorGroupsAddResponse : EntityItems<OperatorGroupDto>
    {
        public OperatorGroupsAddResponse()
        { }

        public OperatorGroupsAddResponse(OperatorGroupDto item) : base(item)
        { }

        public OperatorGroupsAddResponse(IEnumerable<OperatorGroupDto> items) : base(items)
        { }

    }
}
