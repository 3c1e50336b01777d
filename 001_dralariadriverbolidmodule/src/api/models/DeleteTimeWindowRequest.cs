/*
 * Extends RequestWithToken with a whole required TTimeWindow, not just an identifier.
 */
using MediatR;

namespace dralaria.driver.bolid.module.api.models
{
	public record DeleteTimeWindowRequest : RequestWithToken
	{
		public required TTimeWindow TimeWindow { get; set; }
	}
}
