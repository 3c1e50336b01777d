/*
 * Builds a tab-separated user update command from card, PIN, password, validity times and name,
 * with Group fixed at 0.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

internal record struct UpdateUserModel(int Id, 
	int UserId, 
	string Card,
	string Password = "",
	string StartTime = "0",
	string EndTime = "0",
	int Privilege = 0,
	string Name = "") : IPushIndexedMessage
{
	public string GetCommand() =>
		  $"C:{Id}:DATA UPDATE user " +
		  $"CardNo={Card}\t" +
		  $"Pin={UserId}\t" +
		  $"Password={Password}\t" +
		  $"Group=0\t" +
		  $"StartTime={StartTime}\t" +
		  $"EndTime={EndTime}\t" +
		  $"Name={Name}" +
		  $"{getPrivalage()}";

	/// <summary>
	/// Privilege 0 adds nothing, so the command ends at Name. Any other value, such as 14, appends
	/// a tab and "Privilege=14".
	/// </summary>
	private string getPrivalage() 
	{
		if (Privilege is 0)
			return string.Empty;

		return $"\tPrivilege={Privilege}";
	}
}
