using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands
{
    /// <summary>
    /// Each item is a partial update keyed by its required Id.
    /// </summary>
    [Name("access_groups_modify")]
    public class AccessGroupsModifyArguments : EntityItems<AccessGroupModifyDto>
    {
        public AccessGroupsModifyArguments()
        { }

        public AccessGroupsModifyArguments(AccessGroupModifyDto item) : base(item)
        { }

        public AccessGroupsModifyArguments(IEnumerable<AccessGroupModifyDto> items) : base(items)
        { }
    }

    [Name("access_groups_modify")]
    public class AccessGroupsModifyResponse : EntityModifications<AccessGroupDto>
    {
        public AccessGroupsModifyResponse()
        { }

        /// <summary>
        /// Changes are found by matching current and old records on Id.
        /// </summary>
        public AccessGroupsModifyResponse(IEnumerable<AccessGroupDto> current, IEnumerable<AccessGroupDto> old)
        {
            // ToList runs the comparison here, so Changes does not reevaluate the two input
            // sequences.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
