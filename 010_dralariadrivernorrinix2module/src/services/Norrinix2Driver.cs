/*
 * Connects a Norrinix server root node, reads its events, and builds the unit tree of its readers.
 * PostInitialize runs a reconnect loop: it marks every node disconnected, builds an API from the
 * root's connection info, installs it on the root, and then awaits the event stream until it ends
 * or fails. DownloadConfiguration yields the root and then one reader unit for each access point
 * fetched through the root's DeviceLogic. Changing the root's own settings cancels its running
 * task and starts initialization again. Reader setting changes are not acted on, and actions are
 * not supported.
 */
using dralaria.driver.norrinix2.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace dralaria.driver.norrinix2.module.services
{
    internal class Norrinix2Driver : Driver<INorrinixApi>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IStringLocalizer _localizer;
        private readonly INorrinix2ApiFactory _apiFactory;
        private readonly ILoggerFactory _loggerFactory;
        private ILogger _logger => Logger;

        public override string Brand => Consts.BRAND;

        public override string Model => Consts.MODEL;

        public override string ServiceOwner => Consts.OBJ_NORRINIX2_SERVER;

        public override string Version => Consts.VERSION;

        public override string AsmName => Consts.ASSEMBLY;

        public Norrinix2Driver(
            ILoggerFactory loggerFactory,
            ILogger<Norrinix2Driver> logger,
            IMediator mediator,
            IStringLocalizer<Norrinix2Driver> localizer,
            IServiceProvider serviceProvider,
            INorrinix2ApiFactory apiFactory
        ) : base(logger, mediator, localizer)
        {
            _loggerFactory = loggerFactory;
            _localizer = localizer;
            _serviceProvider = serviceProvider;
            _apiFactory = apiFactory;
        }

        protected override async ValueTask PostInitialize(RootNode<INorrinixApi> root, CancellationToken token)
        {
            // Nodes are marked disconnected before the first connection attempt, and nothing in
            // this method marks them connected.
            await root.SetStatesToAll(Localizer, Consts.ST_DISCONNECTED, token);

            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Connection info and the API are rebuilt on every pass, so each retry uses
                    // the root's current settings.
                    var info = root.GetConnectionInfo();
                    var api = _apiFactory.GetNorrinixApi(info);

                    await root.SetupApi(api);

                    var eventApi = _apiFactory.GetEventApi(api);

                    // This await holds the loop for as long as events are read. If it returns
                    // without an exception, the loop reconnects at once with no delay.
                    await eventApi.GetAllParsedEvents(root.DataBus, root, info, token);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation ends the loop instead of being logged as a connection error.
                    break;
                }
                catch (Exception ex)
                {
                    _logger.LogError(Consts.LOG_ID, "Connection error: {ex}", ex.Message);
                    await root.SetStatesToAll(Localizer, Consts.ST_DISCONNECTED, token);
                    // Waiting 5 seconds before the next attempt keeps a server that is down from
                    // being retried in a tight loop.
                    await Task.Delay(TimeSpan.FromSeconds(5), token);
                }
            }
        }

        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<INorrinixApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
        {
            var logic = root.DeviceLogic ?? throw new CoreException("Services aren't initialized", CoreError.CT_DEVICE_DRIVER_EXECUTION_ERROR);

            // The root goes out first with an empty parent, before any child that names root.Uid
            // as its parent.
            yield return new(
                string.Empty,
                root
            );

            var accs = await logic.GetAccessPoints(token);

            foreach (var acc in accs)
            {
                // The access point id travels in the reader's settings under DEVICE_ID, and the
                // access point name becomes the unit name.
                Dictionary<string, object?> settings = new()
                {
                    { Consts.DEVICE_ID, acc.id },
                };

                yield return new(
                    root.Uid,
                    await ConstructUnit(root.Uid, Consts.OBJ_NORRINIX2_READER, acc.name, settings, root)
                );
            }
        }

        /// <summary>
        /// The server's readers declare no actions.
        /// </summary>
        protected override Task<IMessage> PerformAction(RootNode<INorrinixApi> node, IUnit unit, IAction action,
            CancellationToken token)
        {
            throw new NotSupportedException();
        }

        protected override Task UpdateSettings(RootNode<INorrinixApi> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> dictionary, CancellationToken token)
        {
            // Only changes to the root's own settings restart the connection. Changes to a
            // reader's settings are accepted without any effect.
            if (root.Uid == node.Uid)
            {
                root.CancelTask();
                base.PostInitialize(root.Uid, root.Token);
            }
            return Task.FromResult(0);
        }
    }
}
