/*
 * Runs as a hosted background loop that, when the options enable it, hooks the metric collector
 * into the registry's pre-collect step and keeps the metric server running until the host cancels.
 * A server failure is logged, and after thirty seconds the server is started again. Cancellation
 * ends the loop and logs that the server finished.
 */
using dralaria.lib.metrics.module.interfaces;
using dralaria.lib.metrics.module.models;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Prometheus;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.lib.metrics.module
{
    internal sealed class IxrarenMetricWorker : BackgroundService
    {
        private ILogger<IxrarenMetricWorker> _logger;
        private IMetricServer _metricServer;
        private ICollectorRegistry _collectorRegistry;
        private IMetricCollector _metricCollector;
        private IOptions<MetricServerOptions> _metricOptions;

        public IxrarenMetricWorker(ILogger<IxrarenMetricWorker> logger,
            IMetricServer metricServer,
            ICollectorRegistry collectorRegistry,
            IMetricCollector metricCollector,
            IOptions<MetricServerOptions> metricOptions)
        {
            this._logger = logger;
            this._metricServer = metricServer;
            this._collectorRegistry = collectorRegistry;
            this._metricCollector = metricCollector;
            this._metricOptions = metricOptions;
        }
        protected override async Task ExecuteAsync(CancellationToken token)
        {
            // When disabled, the method returns at once, so no callback is registered and the
            // server is never started.
            if (!_metricOptions.Value.Enabled)
                return;

            _logger.LogInformation(MetricConstants.LogId, "<===== Metric server started =====>");
            // Registered once, outside the loop, so server restarts add no duplicate callbacks;
            // each collection first awaits the collector.
            _collectorRegistry.AddBeforeCollectCallback(async (token) => {  await _metricCollector.Collect(token); });            

            while (!token.IsCancellationRequested)
            {
                try
                {
                    using (_metricServer.Start())
                    {
                        // A delay of -1 waits with no time limit, so the server stays up until the
                        // token is cancelled; leaving the using block then disposes the value
                        // returned by Start.
                        await Task.Delay(-1, token);
                    }
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    break;
                }
                catch (Exception e)
                {
                    _logger.LogError(MetricConstants.LogId, e, "Metric server error");
                    await Task.Delay(TimeSpan.FromSeconds(30), token);
                }
            }

            _logger.LogInformation(MetricConstants.LogId, "<===== Metric server finished =====>"); 
        }

    }
}
