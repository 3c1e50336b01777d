/*
 * Argument and response types for "visitor_requests_get": IDs go in and visitor request DTOs come
 * out. Each constructor forwards none, one or many values to the shared ID or item base class.
 */
using System.Collections.Generic;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("visitor_requests_get")]
	public class VisitorRequestsGetArguments : EntityIDs<string>
	{
		public VisitorRequestsGetArguments() : base()
		{
		}

		public VisitorRequestsGetArguments(string id) : base(id)
		{

		}

		public VisitorRequestsGetArguments(IEnumerable<string> ids) : base(ids)
		{

		}
	}

	[Name("visitor_requests_get")]
	public class VisitorRequestsGetResponse : EntityItems<VisitorRequestDto>
	{
		public VisitorRequestsGetResponse() : base()
		{

		}

		public VisitorRequestsGetResponse(VisitorRequestDto item) : base(item)
		{
		}

		public VisitorRequestsGetResponse(IEnumerable<VisitorRequestDto> items) : base(items)
		{
		}
	}
}
