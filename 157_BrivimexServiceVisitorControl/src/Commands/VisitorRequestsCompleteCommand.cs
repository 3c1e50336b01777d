/*
 * Argument and response types for "visitor_requests_complete". The arguments carry the IDs to
 * complete, and the response lists per-request changes built from the states before and after.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Brivimex.Service.VisitorControl.Commands;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("visitor_requests_complete")]
	public class VisitorRequestsCompleteArguments : EntityIDs<string>
	{
		public VisitorRequestsCompleteArguments()
		{
		}

		public VisitorRequestsCompleteArguments(string item) : base(item)
		{
		}

		public VisitorRequestsCompleteArguments(IEnumerable<string> items) : base(items)
		{
		}
	}

	[Name("visitor_requests_complete")]
	public class VisitorRequestsCompleteResponse : EntityModifications<VisitorRequestDto>
	{
		public VisitorRequestsCompleteResponse()
		{
		}

		public VisitorRequestsCompleteResponse(IEnumerable<VisitorRequestDto> current, IEnumerable<VisitorRequestDto> old)
		{
			// GetChanges matches current and old items by ID, and ToList stores a fixed list
			// rather than a lazy query.
			Changes = EntityModifications<VisitorRequestDto>
				.GetChanges(current, old, x => x.ID)
				.ToList();
		}
	}
}
