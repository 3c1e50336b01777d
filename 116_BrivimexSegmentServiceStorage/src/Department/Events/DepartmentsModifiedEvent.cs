/*
 * This is the event payload for modified departments, linked to
 * DepartmentAPI.Events.DepartmentsModified by its Name attribute.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.Department.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Events
{
    [Name(DepartmentAPI.Events.DepartmentsModified)]
    public class DepartmentsModifiedEvent : EntityModifications<DepartmentDto>
    {
        public DepartmentsModifiedEvent() { }

        public DepartmentsModifiedEvent(IEnumerable<DepartmentDto> current, IEnumerable<DepartmentDto> old)
        {
            // GetChanges pairs the current and old states by Id, and ToList copies its result into
            // a list when the event is constructed.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
