/*
 * Runs as a long-lived Quartz job that forwards stored passage records to the access manager in
 * batches. Each cycle waits the configured interval and does nothing until the driver context has
 * a UID. It then pops up to the configured number of passages from the repository inside its
 * transaction callback. These are mapped to PassageLog messages and sent in one PassageRequest.
 * Errors in a cycle are logged and the loop continues. Only cancellation ends the job.
 */
using AutoMapper;

using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.models.options;
using dralaria.ixraren.driver.module.repository;
using dralaria.ixraren.driver.module.utility;
using dralaria.boilerplate.data.models;
using dralaria.lib.am.client.module.access_manager;
using dralaria.primitives.service.interfaces;

using Ixraren.Am.Internal;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using Quartz;


#pragma warning disable CA1416
using PassageLog = Ixraren.Am.Internal.PassageRequest.Types.PassageLog;
namespace dralaria.ixraren.driver.module.workers
{
    /// <summary>
    /// Prevents overlapping runs, which would pop and send passages from the same repository at
    /// once.
    /// </summary>
    [DisallowConcurrentExecution]
    internal class PassageWorker : IJob
    {
        internal static JobKey Key => new JobKey(nameof(PassageWorker));

        private ILogger<PassageWorker> _logger;
        private IMapper _mapper;
        private IOptions<PassageOptions> _passageOptions;
        private IDriverContext _driverContext;
        private PassageClient _passageClient;
        private IPassageRepository _passageRepository;

        public PassageWorker(ILogger<PassageWorker> logger, 
            IMapper mapper, 
            IOptions<PassageOptions> options,
            IDriverContext driverContext,
            AmNodeServer amNodeServer,
            PassageClient passageClient,
            IPassageRepository passageRepository)
        {
            _logger = logger;
            _mapper = mapper;
            _passageOptions = options;
            _driverContext = driverContext;
            _passageClient = passageClient;
            _passageRepository = passageRepository;
        }
        
        public async Task Execute(IJobExecutionContext context)
        {
            var ct = context.CancellationToken;
            // A job cancelled before it starts throws at once instead of logging a start.
            ct.ThrowIfCancellationRequested();

            _logger.LogInformation("[{service}] Worker started", nameof(PassageWorker));
            using var logFinish = Defer.Make(() => _logger.LogInformation("[{service}] Worker finished", nameof(PassageWorker)));

            while (true)
            {
                // The delay sits outside the try, so cancellation during the wait throws
                // OperationCanceledException out of Execute instead of being logged as a failure.
                await Task.Delay(_passageOptions.Value.IntervalOfPullingPasses, ct);

                if (ct.IsCancellationRequested)
                    return;

                // Passages are held until the driver context has a UID, then sent on a later
                // cycle.
                if (string.IsNullOrEmpty(_driverContext.ContextUID))
                    continue;

                try
                {
                    // Popping and sending share one transaction callback, so an exception from the
                    // send escapes RunInTransaction and reaches the catch below.
                    await _passageRepository.RunInTransaction(ct, async () =>
                    {
                        var passages = await _passageRepository.Pop(ct, _passageOptions.Value.NumberOfPullingPasses);
                        if (!passages.Any())
                        {
                            _logger.LogTrace("[{service}] Has no passages", nameof(PassageWorker));
                            return;
                        }

                        _logger.LogDebug("[{service}] Got passages: {count}", nameof(PassageWorker), passages.Count);

                        var passageRequest = new PassageRequest();
                        var passageLogs = _mapper.Map<PassageLog[]>(passages);
                        passageRequest.Passages.AddRange(passageLogs);

                        var response = await _passageClient.Pass(passageRequest, ct);
                        // Both branches log at Debug. With Trace enabled, every returned uuid is
                        // joined by spaces. Otherwise only the count is written.
                        if (_logger.IsEnabled(LogLevel.Trace))
                            _logger.LogDebug("[{service}] Passages has been send. Response: [{response}]", nameof(PassageWorker), string.Join(' ', response.Uuids));
                        else
                            _logger.LogDebug("[{service}] Passages has been send. Response: {response}", nameof(PassageWorker), response.Uuids.Count);
                    });
                }
                catch (Exception ex)
                {
                    // A failed cycle is logged and the loop retries after the next delay.
                    _logger.LogError(ex, "[{service}] Failed to process passage job", nameof(PassageWorker));
                }
            }
        }
    }
}
