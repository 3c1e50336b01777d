/*
 * Payload of the visitor_requests_modified event, built by comparing a current and a previous set
 * of visitor requests.
 */
using System.Collections.Generic;
using Brivimex.Service.VisitorControl.Dto;
using System.Linq;

namespace Brivimex.Service.VisitorControl.Events
{
	[Name(VisitorControlAPI.Events.VisitorRequestsModified)]
	public class VisitorRequestsModifiedEvent :
		EntityModifications<VisitorRequestDto>
	{
		#region Construction

		public VisitorRequestsModifiedEvent()
		{
		} // VisitorRequestsModifiedEvent

		public VisitorRequestsModifiedEvent(IEnumerable<VisitorRequestDto> current, IEnumerable<VisitorRequestDto> old)
		{
			// Items are matched between the two sets by ID; ToList runs the comparison now, so
			// later edits to the passed collections are not picked up.
			Changes = GetChanges(current, old, x => x.ID).ToList();
		} // VisitorRequestsModifiedEvent

		#endregion
	} // VisitorRequestsModifiedEvent
} // Brivimex.Service.VisitorControl.Events
