/*
 * Extends RequestWithToken with a required TItem array and integer Command, Action and PersonId
 * values, which default to zero.
 */
namespace dralaria.driver.bolid.module.api.models
{
	public record ControlItemsRequest : RequestWithToken
	{
		public required TItem[] Items { get; set; }

		public int Command { get; set; }

		public int Action { get; set; }

		public int PersonId { get; set; }
	}
}
