namespace dralaria.driver.punktir_a.module.consts;

/// <summary>
/// Command codes that the driver compares a queued command's action against.
/// </summary>
internal static class Actions
{
	internal const int On = CommandConsts.ON_MVA_RELAY;
}
