/*
 * Runs as a Quartz job for one controller uid and applies dynamic updates that DynamicUpdateWorker
 * pushed into the shared DynamicChannels. The uid and assembly name come from the trigger's job
 * data. The assembly name selects a data processor factory, which builds the consumer that
 * receives the changes. The job then drains the channel for that uid. It splits each batch by
 * transaction hash and sends each group to a scoped handler, one after another.
 */
using AutoMapper;
using Grpc.Core;

using dralaria.ixraren.driver.module.services;
using dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;


using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using Quartz;
using Quartz.Util;

namespace dralaria.ixraren.driver.module.workers
{
    internal class DynamicControllerWorker : IJob
    {
        /// <summary>
        /// A new key is built on each access, but it has the same name each time.
        /// DynamicUpdateWorker uses this key to attach its per-uid triggers to this job.
        /// </summary>
        internal static JobKey Key => new JobKey(nameof(DynamicControllerWorker));

        private readonly IDriverContext _context;
        private readonly IMapper _mapper;
        private readonly ILogger _logger;
        private readonly IServiceProvider _serviceProvider;

        public DynamicControllerWorker(IDriverContext context, 
            IMapper mapper,
            ILogger<DynamicControllerWorker> logger, 
            IServiceProvider serviceProvider)
        {
            _context = context;
            _mapper = mapper;
            _logger = logger;
            _serviceProvider = serviceProvider;
        }
        /// <summary>
        /// Returns null when no registered factory has a matching assembly name. The first match
        /// wins if several share the name.
        /// </summary>
        private IDataConsumer? createConsumer(string asmName, string uid)
        {
            IEnumerable<IFactoryDataProcessor> factories = _context.GetService<IEnumerable<IFactoryDataProcessor>>().ToList() 
                ?? throw new RpcException(new Status(StatusCode.Internal, "Cannot get data processor factories"));

            IFactoryDataProcessor? factory = factories.FirstOrDefault(x => x.AsmName == asmName);
            if (factory is null)
                return null;

            return factory.CreateConsumer(uid);
        }
        public async Task Execute(IJobExecutionContext context)
        {
            var dynamicChannels = _context.GetService<DynamicChannels>();

            CancellationToken token = context.CancellationToken;
            JobDataMap map = context.MergedJobDataMap;

            // Both values are put into the trigger's JobDataMap by DynamicUpdateWorker. Missing
            // values throw before any channel is read.
            string asm = map.GetString("asm") 
                ?? throw new NullReferenceException("Asm is null");

            string uid = map.GetString("uid")
                ?? throw new NullReferenceException("Uid is null");

            IDataConsumer? consumer = createConsumer(asm, uid);
            if (consumer is null)
            {
                _logger.LogTrace("[{service}][{uid}] consumer cannot be created", nameof(DynamicUpdateWorker), uid);
                return;
            }

            // Keeps pulling batches for this uid until the channel ends or the job's token is
            // cancelled, so one run can span many pushes.
            await foreach (var updates in dynamicChannels.Pull(uid, token))
            {
                // The first 11 hex characters of a fresh GUID serve only to tie together the log
                // lines of one batch.
                string hash = Guid.NewGuid().ToString("N")[0..11];

                if (_logger.IsEnabled(LogLevel.Debug))
                    _logger.LogDebug("[{service}]{{{hash}}} Dynamic changes: [{updates}]", nameof(DynamicUpdateWorker), hash, string.Join(", ", updates.Select(x => x.ModelCase)));

                // Each transaction's updates go to the handler as a separate request, in order of
                // first appearance.
                var groups = updates.GroupBy(x => x.TransactionHash);
                foreach (var updateGroup in groups)
                {
                    var array = updateGroup.ToList();
                    if (_logger.IsEnabled(LogLevel.Debug))
                        _logger.LogDebug("[{service}]{{{hash}}} Dynamic changes grouped by hash: [{updates}]", nameof(DynamicUpdateWorker), hash, string.Join(", ", array.Select(x => x.ModelCase)));

                    // A new DI scope per group gives each request its own scoped handler and
                    // dependencies. They are disposed when the iteration ends.
                    using var scope = _serviceProvider.CreateScope();
                    var handler = scope.ServiceProvider.GetRequiredService<IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>>();
                    var request = new DynamicUpdateRequest(array, consumer);
                    var response = await handler.Handle(request, token);

                    if (_logger.IsEnabled(LogLevel.Debug))
                        _logger.LogDebug("[{service}]{{{hash}}} Dynamic changes response: [{updates}]", nameof(DynamicUpdateWorker), hash, string.Join(", ", response.Code.Select(x => x.ToString())));
                }
            }
        }
    }
}
