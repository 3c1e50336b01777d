/*
 * Request for a branch configuration; for example, address 2 renders as GET_B_CFG,2.
 */
namespace dralaria.driver.voron.module.api.models
{
	public record struct RequestBranchCfg(int Address) : IVoronCommand
	{
		public static string Pattern
			=> @"^([-\d]*\d|\d),[^,]+$";

		public string GetCommand()
			=> $"GET_B_CFG," + Address;

		public static RequestBranchCfg Create(int data)
			=> new(data);
	}
}
