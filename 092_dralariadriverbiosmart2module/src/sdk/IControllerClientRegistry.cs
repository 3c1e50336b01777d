using dralaria.driver.biosmart2.module.api;

namespace dralaria.driver.biosmart2.module.sdk;

/// <summary>
/// Interface for the controller client registry service.
/// Provides centralized management of DSDK_CLIENT instances for thread-safe access.
/// </summary>
public interface IControllerClientRegistry
{
	/// <summary>
	/// Retrieves an existing client for the specified controller serial number, 
	/// or creates a new one if it doesn't exist.
	/// </summary>
	/// <param name="controllerSerial">Serial number of the controller</param>
	/// <returns>ControllerClient instance for the specified controller</returns>
	public ControllerClient GetOrCreateClient(uint controllerSerial);
	
	/// <summary>
	/// Retrieves an existing client for any device (controller or child) by its serial number.
	/// Automatically resolves child devices to their parent controller.
	/// </summary>
	/// <param name="device">Device object whose controller client should be retrieved</param>
	/// <returns>ControllerClient instance for the device's controller</returns>
	public ControllerClient GetOrCreateClientForDevice(BaseBioSmartObject device);
	
	/// <summary>
	/// Removes the client for the specified controller and releases all associated resources.
	/// This method should be called during controller restart or shutdown.
	/// </summary>
	/// <param name="controllerSerial">Serial number of the controller</param>
	/// <param name="cancellationToken">Token for cancelling the operation</param>
	/// <returns>Task representing the operation</returns>
	public Task RemoveClientAsync(uint controllerSerial, CancellationToken cancellationToken = default);
	
	/// <summary>
	/// Attempts to retrieve an existing client for the specified controller.
	/// </summary>
	/// <param name="controllerSerial">Serial number of the controller</param>
	/// <param name="client">Output parameter for the retrieved client</param>
	/// <returns>True if client exists, false otherwise</returns>
	public bool TryGetClient(uint controllerSerial, out ControllerClient client);
	
	/// <summary>
	/// Attempts to retrieve an existing client for any device by its serial number.
	/// </summary>
	/// <param name="deviceSerial">Serial number of the device</param>
	/// <param name="client">Output parameter for the retrieved client</param>
	/// <param name="controllerSerial">Output parameter for the controller serial number</param>
	/// <returns>True if client exists, false otherwise</returns>
	public bool TryGetClientForDevice(uint deviceSerial, out ControllerClient client, out uint controllerSerial);
	
	/// <summary>
	/// Clears all registered clients and releases all resources.
	/// Use for cleanup operations or before shutdown.
	/// </summary>
	/// <param name="cancellationToken">Token for cancelling the operation</param>
	/// <returns>Task representing the operation</returns>
	public Task ClearAllAsync(CancellationToken cancellationToken = default);
	
	/// <summary>
	/// Registers child device serials for a controller.
	/// </summary>
	/// <param name="controllerSerial">Serial number of the controller</param>
	/// <param name="childSerials">Array of child device serial numbers</param>
	public void RegisterChildMapping(uint controllerSerial, uint[] childSerials);
	
	/// <summary>
	/// Gets child device serials for a controller.
	/// </summary>
	/// <param name="controllerSerial">Serial number of the controller</param>
	/// <param name="childSerials">Output parameter for child serial numbers</param>
	/// <returns>True if found, false otherwise</returns>
	public bool TryGetChildSerials(uint controllerSerial, out uint[] childSerials);
}
