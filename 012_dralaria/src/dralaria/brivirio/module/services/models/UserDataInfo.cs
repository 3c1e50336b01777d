using System.Text.RegularExpressions;
using DRAREREX.Misc;

namespace dralaria.brivirio.module.services.models;

internal readonly struct UserDataInfo
{
  public int ParamsCount { get; }
  public int ExParamsCount { get; }
  public Regex LevelTimesRegex { get; }

  private UserDataInfo(int paramsCount, int exParamsCount)
  {
    ParamsCount = paramsCount;
    ExParamsCount = exParamsCount;
    // The pattern matches a comma-separated list of level_begin*end entries, each time written as
    // dd-dd-dd dd:dd:dd.
    LevelTimesRegex =
      new Regex(
        "^((?<level>\\d+)_(?<begin>\\d{2}(-\\d{2}){2} \\d{2}(:\\d{2}){2})\\*(?<end>\\d{2}(-\\d{2}){2} \\d{2}(:\\d{2}){2})[,]??)+$");
  }

  /// <summary>
  /// Get info from message for mdl user-data parser. 
  /// </summary>
  /// <param name="message">Msg for check.</param>
  /// <param name="baseParamName">Param to check word parser is.</param>
  /// <returns>Name of params.</returns>
  /// <exception cref="ArgumentException">Old mdl parser version.</exception>
  public static UserDataInfo GetInfoFromMessage(Msg message, string baseParamName)
  {
    var paramsCount = $"{baseParamName}_params_count";
    // Only the params-count field is checked; the ex-params-count field is read without a check.
    if (!message.IsExists(paramsCount))
    {
      // A message without the params-count field comes from an older parser, so parsing stops here
      // rather than reading counts that are not there.
      throw new ArgumentException("MDL parser version too old!");
    }

    return new UserDataInfo(message.GetParamAsInt32(paramsCount),
      message.GetParamAsInt32($"{baseParamName}_ex_params_count"));
  }
}
