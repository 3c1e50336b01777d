namespace dralaria.driver.sdk_orion.module.api;

/// <summary>
///ACS Factory Status
/// </summary>
/// <param name="IsConfigurationReaded">Is configuration recieved from ACS</param>
internal readonly record struct AcsStatus(
	bool IsConfigurationReaded
);
