/*
 * This is the event payload for one or more deleted departments. Its Name attribute ties it to
 * DepartmentAPI.Events.DepartmentsDeleted, and its constructors pass either one item or a sequence
 * on to EntityItems.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Department.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Events
{
    [Name(DepartmentAPI.Events.DepartmentsDeleted)]
    public class DepartmentsDeletedEvent : EntityItems<DepartmentDto>
    {
        public DepartmentsDeletedEvent() { }

        public DepartmentsDeletedEvent(DepartmentDto item) : base(item)
        {
        }

        public DepartmentsDeletedEvent(IEnumerable<DepartmentDto> items) : base(items)
        {
        }
    }
}
