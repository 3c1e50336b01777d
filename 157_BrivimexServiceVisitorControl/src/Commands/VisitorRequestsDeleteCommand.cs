/*
 * Argument and response types for "visitor_requests_delete". The arguments carry one or many
 * visitor request IDs, and the response carries visitor request DTOs built from none, one item or
 * a sequence.
 */
using System.Collections.Generic;
using Brivimex.Service.VisitorControl;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("visitor_requests_delete")]
	public class VisitorRequestsDeleteArguments : EntityIDs<string>
	{
		public VisitorRequestsDeleteArguments()
			: base()
		{
		}

		public VisitorRequestsDeleteArguments(string item) : base(item)
		{
		}

		public VisitorRequestsDeleteArguments(IEnumerable<string> items) : base(items)
		{
		}
	}

	[Name("visitor_requests_delete")]
	public class VisitorRequestsDeleteResponse : EntityItems<VisitorRequestDto>
	{

		public VisitorRequestsDeleteResponse() : base()
		{
		}

		public VisitorRequestsDeleteResponse(VisitorRequestDto item) : base(item)
		{
		}
		public VisitorRequestsDeleteResponse(IEnumerable<VisitorRequestDto> items) : base(items)
		{
		}
	}
}
