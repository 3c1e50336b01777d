namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseBranchConfig(int BranchId, int ZoneCount, string Name)
	{
		public static ResponseBranchConfig Create(int branchId, string data)
		{
			// Expects at least two fields, the zone count and then the name.
			string[] s = data.Split(',');
			return new ResponseBranchConfig(branchId, int.Parse(s[0]), s[1]);
		}
	}
}
