namespace dralaria.driver.zkteco.module.services.api.models {

	/// <summary>
	/// Zk device terminal configuration
	/// </summary>
	/// <param name="Serial">Serial number of the Zk device terminal</param>
	/// <param name="DoorConfigurations">Configuration of door</param>
	public record struct ApiConfiguration(
		string Serial,
		ApiDoorConfig[] DoorConfigurations
	);
}
