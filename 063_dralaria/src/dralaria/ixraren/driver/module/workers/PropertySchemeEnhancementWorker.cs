/*
 * Runs once as a Quartz job that refreshes person and department property schemes through
 * PropertySchemeClient. Every two seconds it checks whether the driver context has a UID. Once it
 * does, it resolves the client and tries both updates. A failure is logged and retried on the next
 * pass. The job ends after the first pass where both updates succeed, or on cancellation.
 */
using AutoMapper;
using Grpc.Core;

using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.repository;
using dralaria.ixraren.driver.module.utility;
using dralaria.lib.am.client;
using dralaria.lib.am.client.module.access_manager;
using dralaria.primitives.service.interfaces;

using Google.Protobuf;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using Prometheus;

using Quartz;

namespace dralaria.ixraren.driver.module.workers
{
    [DisallowConcurrentExecution]
    internal class PropertySchemeEnhancementWorker : IJob
    {
        internal static JobKey Key => new JobKey(nameof(PropertySchemeEnhancementWorker));

        private ILogger<PropertySchemeEnhancementWorker> _logger;
        private IDriverContext _driverContext;

        public PropertySchemeEnhancementWorker(
            ILogger<PropertySchemeEnhancementWorker> logger,
            IDriverContext driverContext,
            AmNodeServer amNodeServer)
        {
            _logger = logger;
            _driverContext = driverContext;
        }

        public async Task Execute(IJobExecutionContext context)
        {
            var ct = context.CancellationToken;

            _logger.LogInformation("[{service}] Worker started", nameof(PropertySchemeEnhancementWorker));
            using var logFinish = Defer.Make(() => _logger.LogInformation("[{service}] Worker finished", nameof(PropertySchemeEnhancementWorker)));
            while (true)
            {
                // Cancellation throws out of the loop, and at the delay below it ends the job too.
                ct.ThrowIfCancellationRequested();
                await Task.Delay(TimeSpan.FromSeconds(2), ct);

                if (string.IsNullOrEmpty(_driverContext.ContextUID))
                    continue;

                // The client is resolved again on each attempt, only after a UID exists.
                var propertySchemeClient = _driverContext.GetService<PropertySchemeClient>();

                try
                {
                    // Person schemes update first. If that throws, department schemes are not
                    // tried until the next pass, which repeats both.
                    await propertySchemeClient.UpdatePersonPropertySchemes(ct);
                    await propertySchemeClient.UpdateDepartmentPropertySchemes(ct);
                    _logger.LogInformation("[{service}] Property schemes have been updated", nameof(PropertySchemeEnhancementWorker));
                    // Leaving the loop after both updates succeed makes this a one-time job, not a
                    // periodic one.
                    break;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "[{service}] Failed to update property schemes", nameof(PropertySchemeEnhancementWorker));
                }
            }
        }
    }
}
#pragma warning restore CA1416
