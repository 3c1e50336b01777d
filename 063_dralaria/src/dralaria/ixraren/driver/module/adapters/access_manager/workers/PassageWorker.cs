/*
 * Forwards stored passage records to the AM node in batches, in a background loop. It runs only if
 * ObtainAccountManagerNode returns a non-empty value; otherwise the worker stops at once. Each
 * cycle waits IntervalOfPullingPasses and checks that the driver context has a UID. It then takes
 * fresh PassageClient and IPassageRepository instances from the context and, inside one repository
 * transaction, pops a batch, maps it into a PassageRequest and sends it.
 */
using Ixraren.Am.Internal;
using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.models.options;
using dralaria.ixraren.driver.module.repository;
using dralaria.ixraren.driver.module.utility;
using dralaria.lib.am.client.module.access_manager;
using AutoMapper;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.ixraren.driver.module.adapters.access_manager.workers;

internal class PassageWorker : BackgroundService
{
	private readonly ILogger<PassageWorker> _logger;
	private readonly IMapper _mapper;
	private readonly IOptions<PassageOptions> _options;
	private readonly dralaria.primitives.service.interfaces.IDriverContext _context;
	private readonly AmNodeServer _amNodeServer;

	public PassageWorker(ILogger<PassageWorker> logger, IMapper mapper, IOptions<PassageOptions> options, dralaria.primitives.service.interfaces.IDriverContext driverContext, AmNodeServer amNodeServer)
	{
		_logger = logger;
		_mapper = mapper;
		_options = options;
		_context = driverContext;
		_amNodeServer = amNodeServer;
	}

	protected override async Task ExecuteAsync(CancellationToken token)
	{
		_logger.LogInformation("[{service}] Worker started", nameof(PassageWorker));

		// Disposed on every exit from ExecuteAsync, including the early return and cancellation
		// exceptions, so the finish message goes with that disposal.
		using var logFinish = Defer.Make(() => _logger.LogInformation("[{service}] Worker finished", nameof(PassageWorker)));

		var amNode = await _amNodeServer.ObtainAccountManagerNode(token);
		if (string.IsNullOrEmpty(amNode))
		{
			_logger.LogWarning("[{service}] AM cannot be found there", nameof(PassageWorker));
			return;
		}

		// This loop is left only through cancellation: the throw on the next line, Task.Delay
		// throwing when the token fires, or the break.
		while (true)
		{
			token.ThrowIfCancellationRequested();
			await Task.Delay(_options.Value.IntervalOfPullingPasses, token);

			if (token.IsCancellationRequested) break;

			// With no context UID the cycle does nothing but still waits the full interval again.
			if (!string.IsNullOrEmpty(_context.ContextUID))
			{
				var passageClient = _context.GetService<PassageClient>();
				var passageRepository = _context.GetService<IPassageRepository>();

				try
				{
					// Pop and Pass run in the same transaction callback, so an exception from the
					// send leaves RunInTransaction and reaches the catch below.
					await passageRepository.RunInTransaction(token, async () =>
					{
						// NumberOfPullingPasses is passed as the batch size.
						var passages = await passageRepository.Pop(token, _options.Value.NumberOfPullingPasses);
						if (!passages.Any())
						{
							_logger.LogTrace("[{service}] Has no passages", nameof(PassageWorker));
							return;
						}

						_logger.LogDebug("[{service}] Got passages: {count}", nameof(PassageWorker), passages.Count);

						var mappedPasses = _mapper.Map<PassageRequest.Types.PassageLog[]>(passages);
						var request = new PassageRequest();
						request.Passages.AddRange(mappedPasses);

						var response = await passageClient.Pass(request, token);

						// At Trace level every returned UUID is logged, though still through
						// LogDebug. At other levels only their count is logged.
						if (_logger.IsEnabled(LogLevel.Trace))
						{
							_logger.LogDebug("[{service}] Passages has been send. Response: [{response}]", nameof(PassageWorker), string.Join(' ', response.Uuids));
						}
						else
						{
							_logger.LogDebug("[{service}] Passages has been send. Response: {response}", nameof(PassageWorker), response.Uuids.Count);
						}
					});
				}
				catch (Exception e)
				{
					// Every failure, including a cancellation thrown by Pass, is logged and the
					// loop goes on. A cancelled token then throws at the top of the next
					// iteration.
					_logger.LogError(e, "[{service}] Failed to process passage job", nameof(PassageWorker));
				}
			}
		}
	}
}
