/*
 * Declares the contract the driver's API layer offers over BioSmart objects: pushing settings to
 * controllers, outputs, inputs and readers, running actions, listening to controllers and
 * streaming what they send, and writing or deleting users on readers. Only signatures are here, so
 * behaviour comes from the implementing class.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;

namespace dralaria.driver.biosmart2.module.api;

/// <summary>
/// Extends IDisposable, so an instance can sit in a using block and holders should dispose it when
/// done.
/// </summary>
public interface IBiosmartApi : IDisposable
{
	/// <summary>
	/// The setter is part of the interface, so any caller holding the interface can change this
	/// flag.
	/// </summary>
	public bool DownloadConfigurationIsCompleted { get; set; }
	ValueTask RecreateApi();
	Task ApplyPendingSettingsAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default);
	IEnumerable<BaseBioSmartObject> GetObjects();
	/// <summary>
	/// The action is picked by a string id with settings in a string-keyed dictionary, and the
	/// result is an untyped object that callers must cast.
	/// </summary>
	Task<object> ExecuteCommandAsync(BaseBioSmartObject device, string actionId, Dictionary<string, object> actionSettings, CancellationToken cancellationToken = default);
	Task ApplyControllerSettingsAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default);
	Task ApplyOutputSettingsAsync(BaseBioSmartOutput output, CancellationToken cancellationToken = default);
	Task ApplyInputSettingsAsync(BaseBioSmartInput input, CancellationToken cancellationToken = default);
	Task ApplyReaderSettingsAsync(BaseBioSmartReader reader, CancellationToken cancellationToken = default);
	Task InitializeControllerAsync(BaseBioSmartController controller, CancellationToken cancellationToken = default);
	/// <summary>
	/// Unlike the Apply methods, the token here has no default and must be passed.
	/// </summary>
	Task StartListenController(BaseBioSmartController controller, CancellationToken token);
	Task<BaseBioSmartController> StopListenController(BaseBioSmartController controller);
	/// <summary>
	/// Overload that takes a uint serial instead of the object; both overloads return a
	/// BaseBioSmartController.
	/// </summary>
	Task<BaseBioSmartController> StopListenController(uint serialNumberOfController);
	Task StopListenAllControllers();
	/// <summary>
	/// Items arrive as untyped objects through await foreach, and the token is required.
	/// </summary>
	IAsyncEnumerable<object> ReadDataFromControllers(CancellationToken token);
	BaseBioSmartControlReader GetControlReader(BaseBioSmartReader reader);
	ValueTask WriteUserToReader(BaseBioSmartReader reader, Person person, Timezone timezone, CancellationToken token);
	ValueTask DeleteUserFromReader(BaseBioSmartReader reader, Person person, CancellationToken token);
	ValueTask ResetControllerWithChildren(BaseBioSmartController controller, BaseBioSmartReader[] readers, CancellationToken token);
}
