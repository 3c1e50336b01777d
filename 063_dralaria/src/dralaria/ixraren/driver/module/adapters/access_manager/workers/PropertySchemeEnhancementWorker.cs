/*
 * Runs a one-time refresh of person and department property schemes after the AM node is
 * confirmed. If ObtainAccountManagerNode returns null or empty, the worker exits. Otherwise it
 * polls every two seconds until the driver context has a UID, then calls
 * UpdatePersonPropertySchemes and UpdateDepartmentPropertySchemes in that order. The first attempt
 * in which both calls succeed ends the worker.
 */
using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.utility;
using dralaria.lib.am.client.module.access_manager;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace dralaria.ixraren.driver.module.adapters.access_manager.workers;

internal class PropertySchemeEnhancementWorker : BackgroundService
{
	private readonly ILogger<PropertySchemeEnhancementWorker> _logger;
	private readonly dralaria.primitives.service.interfaces.IDriverContext _context;
	private readonly AmNodeServer _amNodeServer;

	public PropertySchemeEnhancementWorker(
		ILogger<PropertySchemeEnhancementWorker> logger,
		dralaria.primitives.service.interfaces.IDriverContext driverContext,
		AmNodeServer amNodeServer)
	{
		_logger = logger;
		_context = driverContext;
		_amNodeServer = amNodeServer;
	}

	protected override async Task ExecuteAsync(CancellationToken token)
	{
		_logger.LogInformation("[{service}] Worker started", nameof(PropertySchemeEnhancementWorker));

		using var logFinish = Defer.Make(() => _logger.LogInformation("[{service}] Worker finished", nameof(PropertySchemeEnhancementWorker)));

		var amNode = await _amNodeServer.ObtainAccountManagerNode(token);
		if (string.IsNullOrEmpty(amNode))
		{
			_logger.LogWarning("[{service}] AM cannot be found there", nameof(PropertySchemeEnhancementWorker));
			return;
		}

		while (true)
		{
			token.ThrowIfCancellationRequested();
			// The interval is fixed at two seconds and doesn't come from options.
			await Task.Delay(TimeSpan.FromSeconds(2), token);

			if (!string.IsNullOrEmpty(_context.ContextUID))
			{
				var propertySchemeClient = _context.GetService<PropertySchemeClient>();

				try
				{
					await propertySchemeClient.UpdatePersonPropertySchemes(token);
					await propertySchemeClient.UpdateDepartmentPropertySchemes(token);

					_logger.LogInformation("[{service}] Property schemes have been updated", nameof(PropertySchemeEnhancementWorker));

					// Success ends ExecuteAsync, and with it this worker, so the schemes are not
					// refreshed again while it runs.
					return;
				}
				catch (Exception e)
				{
					// Failure keeps the loop going. The next attempt repeats both updates,
					// including the person update if that call had already succeeded.
					_logger.LogError(e, "[{service}] Failed to update property schemes", nameof(PropertySchemeEnhancementWorker));
				}
			}
		}
	}
}
