/*
 * Adapts the local endpoint to the generic host's IHostedService. StartAsync hooks the application
 * lifetime events to overridable methods and initializes the endpoint. StopAsync requests
 * finalization and waits for the finalized state. Beacon control is turned on, so the base class's
 * lifetime handlers raise the beacon once initialized and clear it when finalizing.
 */
using Brivimex.Bus.Mqtt;
using Microsoft.Extensions.Hosting;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

using System.Threading;
using Brivimex.License;

namespace Brivimex.Service
{
    /// <summary>
    /// Provides a base class to extend from when creating services.
    /// </summary>
    public class HostedEndpoint : LocalEndpoint, IHostedService
    {
        /// <summary>
        /// A default signature falls back to the service signature taken from the context.
        /// </summary>
        public HostedEndpoint(IServiceContext context, EndpointSignature signature, string schema, ILogger logger = default) : base(context, (signature == default) ? context.ServiceSignature : signature, schema, logger)
        {
            BeaconControl = true;
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            // Register the application lifetime callbacks
            Context.ApplicationLifetime.ApplicationStarted.Register(OnApplicationStarted);
            Context.ApplicationLifetime.ApplicationStopping.Register(OnApplicationStopping);
            Context.ApplicationLifetime.ApplicationStopped.Register(OnApplicationStopped);

            try
            {
                //
                // Initial endpoint state reconciliation
                //

                await OnStartingInternal(cancellationToken);
            }
            catch(Exception ex)
            {
                // Start failures are logged and swallowed, so the host goes on starting other
                // services; the logger may be absent, hence the null-conditional call.
                Logger?.LogCritical(ex, "{signature} endpoint failed to start", Signature);
            }
        }

        private async Task OnStartingInternal(CancellationToken cancellationToken)
        {
            await Initialize();

            Logger?.LogInformation("{signature} endpoint started. beacon={beacon}", Signature, BeaconControl);
        }

        protected virtual void OnApplicationStarted()
        {
        }

        public virtual Task StopAsync(CancellationToken cancellationToken)
            => OnStoppingInternal(cancellationToken);

        private async Task OnStoppingInternal(CancellationToken cancellationToken)
        {
            // RequestFinalize blocks through both finalizing hooks. If another caller is already
            // finalizing it returns early, and the following wait then holds until that caller
            // trips the finalized state or the host's token cancels.
            Lifetime.RequestFinalize();
            await Lifetime.WaitUntilFinalized(cancellationToken: cancellationToken);

            Logger?.LogInformation("endpoint stopped at {signature}", Signature);
        }

        protected virtual void OnApplicationStopping()
        {
        }

        protected virtual void OnApplicationStopped()
        {
        }
    }
}
