namespace dralaria.brivirio.module.services;

public class DepartmentDataInfo
{
	public int ParamsCount { get; private set; }
	public int ExParamsCount { get; private set; }

	private DepartmentDataInfo(int paramsCount, int exParamsCount)
	{
		ParamsCount = paramsCount;
		ExParamsCount = exParamsCount;
	}

	/// <summary>
	/// Отдаёт информация о данных в сообщении на основании базового параметра
	/// </summary>
	/// <param name="message">Сообщение</param>
	/// <param name="baseParamName">Порфикс базового семейства параметров</param>
	/// <returns>Информации о данных в сообщении</returns>
	public static DepartmentDataInfo GetInfoFromMessage(DRAREREX.Misc.Msg message, string baseParamName)
	{
		// Only the count parameter is checked for presence; its absence is taken to mean the
		// message came from a parser too old to send counts, and the ex count is then read without
		// a check.
		var countParamName = $"{baseParamName}_params_count";
		if (!message.IsExists(countParamName))
		{
			throw new ArgumentException("MDL parser version too old!");
		}

		return new DepartmentDataInfo(
			message.GetParamAsInt32(countParamName),
			message.GetParamAsInt32($"{baseParamName}_ex_params_count")
			);
	}
}
