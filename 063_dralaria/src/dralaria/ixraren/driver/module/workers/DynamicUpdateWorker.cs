/*
 * Polls the access manager for pending dynamic updates for this service. It fans them out to every
 * device controller uid through DynamicChannels. For each uid that has a matching data processor
 * factory, it pushes the updates grouped by transaction hash. If needed, it then schedules a
 * one-shot DynamicControllerWorker trigger that carries the uid and assembly name, so that worker
 * drains the channel. Failures while listing end the run, while a failure for one uid is logged
 * and the other uids still run.
 */
using dralaria.ixraren.driver.module.utility;
using dralaria.ixraren.driver.module.services;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager;
using dralaria.primitives.service.interfaces;

using Ixraren.Am.Dynamic;

using Google.Protobuf.Collections;

using Grpc.Core;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using Quartz;


namespace dralaria.ixraren.driver.module.workers
{
    /// <summary>
    /// Quartz will not start a second run of this job while one is still executing.
    /// </summary>
    [DisallowConcurrentExecution]
    internal class DynamicUpdateWorker : IJob
    {
        internal static JobKey Key => new JobKey(nameof(DynamicUpdateWorker));

        private readonly ISchedulerFactory _schedulerFactory;
        private readonly IDriverContext _context;
        private readonly ILogger<DynamicUpdateWorker> _logger;

        public DynamicUpdateWorker(IDriverContext context,
            ILogger<DynamicUpdateWorker> logger,
            ISchedulerFactory schedulerFactory)
        {
            _context = context;
            _logger = logger;
            _schedulerFactory = schedulerFactory;
        }

        /// <summary>
        /// Only checks that a factory for the assembly is registered. It does not create a
        /// consumer.
        /// </summary>
        private bool existConsumer(string asmName)
        {
            IEnumerable<IFactoryDataProcessor> factories = _context.GetService<IEnumerable<IFactoryDataProcessor>>().ToList()
                ?? throw new RpcException(new Status(StatusCode.Internal, "Cannot get data processor factories"));

            return factories.FirstOrDefault(x => x.AsmName == asmName) is not null;
        }

        public async Task Execute(IJobExecutionContext context)
        {
            var ct = context.CancellationToken;

            _logger.LogDebug("[{service}] Worker started", nameof(DynamicUpdateWorker));
            using var logFinish = Defer.Make(() => _logger.LogDebug("[{service}] Worker finished", nameof(DynamicUpdateWorker)));

            var serviceUid = _context.ServiceUid;

            if (ct.IsCancellationRequested)
                return;

            DynamicClient dynamicClient = _context.GetService<DynamicClient>();

            var dynamicChannels = _context.GetService<DynamicChannels>();

            RepeatedField<ListUpdatesResponse.Types.Update>? updates;
            try
            {
                var response = await dynamicClient.ListUpdates(new ListUpdatesRequest
                {
                    Uuid = serviceUid.ToString()
                }, ct);
                // An empty update list ends the run before any controller or scheduler work.
                if (response.Updates.Count == 0)
                    return;
                updates = response.Updates;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "[{service}] Failed to get dynamic updates", nameof(DynamicUpdateWorker));
                return;
            }

            // Controllers without uids are skipped, since updates are routed per uid.
            var deviceControllers = _context.GetDeviceControllers()
                .Where(x => x.Uids.Any());

            foreach (var controller in deviceControllers)
            {
                foreach (var uid in controller.Uids)
                {
                    try
                    {
                        if (!existConsumer(controller.AsmName))
                        {
                            _logger.LogTrace("[{service}][{uid}] consumer cannot be created", nameof(DynamicUpdateWorker), uid);
                            continue;
                        }

                        // Every uid gets the same full update list, and each transaction group is
                        // pushed separately.
                        var groups = updates.GroupBy(x => x.TransactionHash);
                        foreach (var group in groups)
                        {
                            await dynamicChannels.Push(uid, [.. group], ct);
                        }

                        IScheduler scheduler = await _schedulerFactory.GetScheduler();
                        // The trigger name is unique per uid, so at most one controller trigger
                        // per uid is scheduled at a time. If it already exists, the push alone is
                        // enough, because the running or pending worker reads the channel.
                        TriggerKey triggerKey = new TriggerKey(nameof(DynamicControllerWorker) + "-" + uid + "-trigger");
                        JobKey jobKey = DynamicControllerWorker.Key;

                        bool triggerExist = await scheduler.CheckExists(triggerKey);
                        if (!triggerExist)
                        {
                            // These keys must match the names DynamicControllerWorker reads from
                            // its merged job data map.
                            JobDataMap dataMap = new JobDataMap()
                            {
                                { "uid", uid },
                                { "asm", controller.AsmName }
                            };

                            ITrigger trigger = TriggerBuilder
                                .Create()
                                .WithIdentity(triggerKey)
                                .ForJob(jobKey)
                                .UsingJobData(dataMap)
                                .StartNow()
                                .WithPriority(1)
                                .Build();

                            await scheduler.ScheduleJob(trigger);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "[{service}] Failed to process dynamic updates. Uid: {uid}", nameof(DynamicUpdateWorker), uid);
                    }
                }
            }
        }
    }
}
