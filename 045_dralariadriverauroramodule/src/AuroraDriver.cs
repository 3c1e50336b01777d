/*
 * Connects a door-controller device to the driver framework. It dispatches unit actions to the
 * root's device logic. It runs a per-root service lifecycle in which a semaphore lets only one
 * lifecycle run at a time, and it starts a new one when root settings change. It also streams the
 * device topology as parent-child unit pairs, depth first.
 */
using AutoMapper;
using dralaria.driver.aurora.module.domain;
using dralaria.driver.aurora.module.domain.handlers;
using dralaria.driver.aurora.module.domain.infrastructure;
using dralaria.driver.aurora.module.domain.units;
using dralaria.driver.aurora.module.services;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.aurora.module
{
    public class AuroraDriver : Driver<IAuroraService>
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IFactory _factory;
        private readonly IMapper _mapper;
        private readonly IAuroraRepository _repository;

        public override string Brand => "Keyscan";
        public override string Model => "Aurora";
        public override string ServiceOwner => "AURORA_SERVER";
        public override string Version => "1.0.1";
        public override string AsmName => "dralaria.driver.aurora";

        // Store semaphores per device root
        private readonly System.Collections.Concurrent.ConcurrentDictionary<RootNode<IAuroraService>, SemaphoreSlim> _semaphors = new();

        public AuroraDriver(
            ILoggerFactory loggerFactory,
            IMediator mediator,
            IFactory factory,
            IMapper mapper,
            IStringLocalizer<AuroraDriver> stringLocalizer,
            IAuroraRepository repository) : base(loggerFactory.CreateLogger<AuroraDriver>(), mediator, stringLocalizer)
        {
            _loggerFactory = loggerFactory;
            _factory = factory;
            _mapper = mapper;
            _repository = repository;
        }

        /// <summary>
        /// Every action needs the root's DeviceLogic. The unit's runtime type picks the handler,
        /// and any unit that is not a ControlUnit or a Door is rejected.
        /// </summary>
        protected override async Task<IMessage> PerformAction(RootNode<IAuroraService> node, IUnit unit, IAction action, CancellationToken token)
        {
            if (node.DeviceLogic == null)
            {
                throw new InvalidOperationException("Device is not set up properly");
            }

            switch (unit)
            {
                case ControlUnit cu:
                    return await node.DeviceLogic.DoorControlUnitAction(cu, action, token);

                case Door d:
                    // Only the exact id "REVERT_TO_SCHEDULE_SETTING" takes the schedule-revert
                    // path. Every other door action id goes to the generic door handler.
                    return action.Id switch
                    {
                        "REVERT_TO_SCHEDULE_SETTING" => await node.DeviceLogic.DoorRevertToSheduleSetting(d, action, token),
                        _ => await node.DeviceLogic.DoorAction(d, action, token)
                    };

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Changes to non-root units, or an empty change set, are ignored. The method always
        /// returns an already completed task.
        /// </summary>
        protected override Task UpdateSettings(RootNode<IAuroraService> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
        {
            if (node == root && changes.Count > 0)
            {
                Logger.LogDebug(Driver.LogId, "Root settings changed");
                root.CancelTask();
                // The new lifecycle is started without awaiting it, so this method returns while
                // the lifecycle may still be waiting on the previous one's semaphore.
                PostInitialize(root, token);
            }
            return Task.CompletedTask;
        }
        /// <summary>
        /// A lifecycle builds an AuroraService, initializes it, installs it on the root and runs it
        /// until the run ends or throws, then tears down the device logic.
        /// </summary>
        protected override async ValueTask PostInitialize(RootNode<IAuroraService> root, CancellationToken token)
        {
            // The wait and the service run use the root's own token, not the token passed to this
            // method.
            var tok = root.Token;
            var guid = Guid.NewGuid();
            var sem = _semaphors.GetOrAdd(root, s => new SemaphoreSlim(1, 1));
            // Wait(0) is a non-blocking attempt, so the log line appears only when an earlier
            // lifecycle for this root still holds the semaphore.
            if (!sem.Wait(0))
            {
                Logger.LogDebug(Driver.LogId, $"Lifecycle {guid}: waiting for previous lifecycle to complete");
                // If this wait is cancelled, the exception is thrown before the try block, so the
                // finally never releases a slot that was never taken.
                await sem.WaitAsync(tok);
            }

            Logger.LogDebug(Driver.LogId, $"Lifecycle {guid}: started");
            try
            {
                var logger = _loggerFactory.CreateLogger<AuroraService>();
                var auroraSvc = new AuroraService(logger, root, Localizer, _factory, _repository);
                await auroraSvc.Initialize(tok);
                await root.SetupApi(auroraSvc);

                await auroraSvc.RunAsync(tok);

                // The device logic is initialized after the run completes and also after a
                // failure, and it gets CancellationToken.None in both cases.
                await (root.DeviceLogic?.Initialize(CancellationToken.None) ?? ValueTask.CompletedTask);
            }
            catch (Exception ex)
            {
                Logger.LogDebug(Driver.LogId, $"Lifecycle {guid}: {ex.Message}");
                await (root.DeviceLogic?.Initialize(CancellationToken.None) ?? ValueTask.CompletedTask);
            }
            finally
            {
                // Releasing the semaphore last lets a waiting lifecycle start only after this
                // one's device logic has been disposed.
                root.DeviceLogic?.Dispose();
                Logger.LogDebug(Driver.LogId, $"Lifecycle {guid}: completed");
                sem.Release();
            }
        }

        /// <summary>
        /// Only the root unit can export configuration. Cancellation is checked between yielded
        /// items, because the recursive walk does not receive the token.
        /// </summary>
        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IAuroraService> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
        {
            if (root.DeviceLogic == null)
            {
                throw new InvalidOperationException("Root object is not initialized");
            }

            if (root != unit)
            {
                throw (new NotSupportedException($"{unit.InternalType} doesn't provide config"));
            }

            var topologyNode = await root.DeviceLogic.GetTopologyAsync(token);

            await foreach (var item in ProcessTopologyNode(root, topologyNode))
            {
                token.ThrowIfCancellationRequested();
                yield return item;
            }
        }

        /// <summary>
        /// Pre-order walk. For a root R with child A, which has child B, it yields ("", R), then
        /// (R.Uid, A), then (A.Uid, B). Only the top call sees a RootNode, so the empty parent
        /// appears once.
        /// </summary>
        private async IAsyncEnumerable<(string parentUid, IUnit unit)> ProcessTopologyNode(IUnit unit, IAuroraNode topologyNode)
        {
            if (unit is RootNode<IAuroraService> _)
            {
                yield return ("", unit);
            }

            foreach (var childNode in topologyNode.ChildNodes)
            {
                // The parent unit is passed to the mapping through the "parent" item, and the
                // mapped child then becomes the parent for its own subtree.
                var childUnit = _mapper.Map<IUnit>(childNode, opts => opts.Items["parent"] = unit);
                yield return (unit.Uid, childUnit);

                await foreach (var item in ProcessTopologyNode(childUnit, childNode))
                {
                    yield return item;
                }
            }
        }
    }
}
