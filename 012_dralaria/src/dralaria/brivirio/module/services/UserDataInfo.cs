/*
 * Reads how user-list data in a message is laid out: whether names and area ids are included, and
 * how many standard and extended parameters each entry has.
 */
namespace dralaria.brivirio.module.services;

public class UserDataInfo
{
	public bool NameIncluded { get; private set; }
	public bool AreaIdIncluded { get; private set; }
	public int ParamsCount { get; private set; }
	public int ExParamsCount { get; private set; }

	private UserDataInfo(bool nameIncluded, bool areaIdIncluded, int paramsCount, int exParamsCount)
	{
		NameIncluded = nameIncluded;
		AreaIdIncluded = areaIdIncluded;
		ParamsCount = paramsCount;
		ExParamsCount = exParamsCount;
	}

	/// <summary>
	/// Отдаёт информация о данных в сообщении
	/// </summary>
	/// <param name="message">Сообщение</param>
	/// <param name="baseParamName">Порфикс базового семейства параметров</param>
	/// <returns>Информация о списке пользователей</returns>
	public static UserDataInfo GetInfoFromMessage(DRAREREX.Misc.Msg message, string baseParamName)
	{
		var countParamName = $"{baseParamName}_params_count";
		// Only the params count is checked for presence; with base "users" a missing
		// "users_params_count" throws ArgumentException.
		if (!message.IsExists(countParamName))
		{
			throw new ArgumentException("MDL parser version too old!");
		}

		return new UserDataInfo(
			message.GetParamAsBool("name_included"),
			message.GetParamAsBool("area_id_included"),
			message.GetParamAsInt32(countParamName),
			message.GetParamAsInt32($"{baseParamName}_ex_params_count")
			);
	}
}
