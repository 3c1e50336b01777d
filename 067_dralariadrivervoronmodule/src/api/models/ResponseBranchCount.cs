/*
 * Parses the whole string as the branch count; non-numeric text makes int.Parse throw.
 */
namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseBranchCount(int Count)
	{
		public static ResponseBranchCount Create(string s)
			=> new(int.Parse(s));
	}
}
