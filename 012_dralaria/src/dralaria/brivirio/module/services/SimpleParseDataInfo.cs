namespace dralaria.brivirio.module.services;

public class SimpleParseDataInfo
{
	public int ExParamsCount { get; private set; }

	private SimpleParseDataInfo(int exParamsCount)
	{
		ExParamsCount = exParamsCount;
	}


	/// <summary>
	/// Отдаёт информация о данных в сообщении на основании базового параметра
	/// </summary>
	/// <param name="message">Сообщение</param>
	/// <param name="baseParamName">Порфикс базового семейства параметров</param>
	/// <returns>Информация о данных в сообщении</returns>
	public static SimpleParseDataInfo GetInfoFromMessage(DRAREREX.Misc.Msg message, string baseParamName)
	{
		// The ex count name is built from the same prefix, e.g. "dep" gives "dep_ex_params_count";
		// a missing value throws rather than defaulting to zero.
		var exCountParamName = $"{baseParamName}_ex_params_count";
		if (!message.IsExists(exCountParamName))
		{
			throw new ArgumentException("MDL parser version too old!");

		}

		return new SimpleParseDataInfo(message.GetParamAsInt32(exCountParamName));
	}
}
