/*
 * Request for a zone's configuration, rendered as GET_F_CFG,address,zone; for example, address 3
 * and zone 7 give GET_F_CFG,3,7.
 */
namespace dralaria.driver.voron.module.api.models
{
	public record struct RequestZoneCfg(int Address, int Zone) : IVoronCommand
	{
		public static string Pattern
			=> @"^([-\d]*\d|\d),[^,]+$";

		public string GetCommand()
			=> $"GET_F_CFG,{Address},{Zone}";

		public static RequestZoneCfg Create(int address, int zone)
			=> new(address, zone);
	}
}
