/*
 * This is the event payload for one or more added departments. Its Name attribute ties it to
 * DepartmentAPI.Events.DepartmentsAdded, and its constructors pass either one item or a sequence
 * on to EntityItems.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Department.Dto;

namespace Brivimex.Segment.Service.Storage.Department.Events
{
    [Name(DepartmentAPI.Events.DepartmentsAdded)]
    public class DepartmentsAddedEvent : EntityItems<DepartmentDto>
    {
        public DepartmentsAddedEvent() { }

        public DepartmentsAddedEvent(DepartmentDto item) : base(item)
        {
        }

        public DepartmentsAddedEvent(IEnumerable<DepartmentDto> items) : base(items)
        {
        }
    }
}
