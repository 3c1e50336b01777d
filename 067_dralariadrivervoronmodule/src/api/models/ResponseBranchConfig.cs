/*
 * Parses branch data of the form count,name into a branch config.
 */
namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseBranchConfig(int BranchId, int ZoneCount, string Name)
	{
		public static ResponseBranchConfig Create(int branchId, string data)
		{
			string[] fields = data.Split(',');
			// For example, "4,Main" gives ZoneCount 4 and Name Main; extra fields are ignored, and
			// fewer than two throw.
			return new ResponseBranchConfig(branchId, int.Parse(fields[0]), fields[1]);
		}
	}
}
