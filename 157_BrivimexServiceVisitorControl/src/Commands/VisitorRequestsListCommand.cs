/*
 * Argument and response types for "visitor_requests_list", where an optional pagination setting
 * selects one page of visitor requests.
 */
using System.Collections.Generic;
using NodaTime;
using Newtonsoft.Json;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("visitor_requests_list")]
	public class VisitorRequestsListArguments
	{
		[JsonProperty(PropertyName = "pagination")]
		public Pagination Pagination { get; set; }
	}

	[Name("visitor_requests_list")]
	public class VisitorRequestsListResponse : EntityPageItems<VisitorRequestDto>
	{
		public VisitorRequestsListResponse() : base()
		{
		}

		public VisitorRequestsListResponse(VisitorRequestDto request) : base(request)
		{
		}

		public VisitorRequestsListResponse(IEnumerable<VisitorRequestDto> requests) : base(requests)
		{
		}

		/// <summary>
		/// Carries the page of items together with the total count and the pagination used to
		/// select it.
		/// </summary>
		public VisitorRequestsListResponse(IEnumerable<VisitorRequestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
		{
		}
	}
}
