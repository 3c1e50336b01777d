/*
 * Request and response payloads for looking up operator groups by security scope. The arguments
 * reuse EntityItems with MandatorySecurityScope as the element type, so a request lists scopes the
 * way other commands list DTOs. The response returns full OperatorGroupDto records, each with its
 * own optional Scope field.
 */
using Brivimex.Security;
using Brivimex.Segment.Service.Storage.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Commands
{
    [Name("operator_groups_get_by_scopes")]
    public class OperatorGroupsGetByScopesArguments : EntityItems<MandatorySecurityScope>
    {
        public OperatorGroupsGetByScopesArguments()
        { }

        public OperatorGroupsGetByScopesArguments(MandatorySecurityScope item) : base(item)
        { }

        public OperatorGroupsGetByScopesArguments(IEnumerable<MandatorySecurityScope> items) : base(items)
        { }
    }

    [Name("operator_groups_get_by_scopes")]
    public class OperatorGroupsGetByScopesResponse : EntityItems<OperatorGroupDto>
    {
        public OperatorGroupsGetByScopesResponse()
        { }

        public OperatorGroupsGetByScopesResponse(OperatorGroupDto item) : base(item)
        { }

        public OperatorGroupsGetByScopesResponse(IEnumerable<OperatorGroupDto> items) : base(items)
        { }
    }

}
