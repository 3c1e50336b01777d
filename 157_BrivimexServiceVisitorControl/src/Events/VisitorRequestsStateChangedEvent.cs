/*
 * Event listing state changes of visitor requests as modifications paired by VisitorRequestID. The
 * single-pair constructor wraps both states into one-element arrays and reuses the sequence
 * constructor, and the empty constructor starts with an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.VisitorControl.Events
{
	[Name("visitor_requests_state_changed")]
	public class VisitorRequestsStateChangedEvent : EntityModifications<VisitorRequestState>
	{
		public VisitorRequestsStateChangedEvent()
		{
			this.Changes = new List<EntityModification<VisitorRequestState>>();
		}

		public VisitorRequestsStateChangedEvent(VisitorRequestState current, VisitorRequestState old)
			: this(new VisitorRequestState[] { current }, new VisitorRequestState[] { old })
		{
		}

		public VisitorRequestsStateChangedEvent(IEnumerable<VisitorRequestState> current, IEnumerable<VisitorRequestState> old)
		{
			this.Changes = EntityModifications<VisitorRequestState>
				.GetChanges(current, old, x => x.VisitorRequestID)
				.ToList();
		}
	}
}
