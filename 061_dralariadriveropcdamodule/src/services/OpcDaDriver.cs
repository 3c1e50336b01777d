/*
 * Runs the OPC DA device driver on top of the shared Driver base, which calls these overrides with
 * the root node that holds the API and the data bus. PostInitialize holds a reconnect loop: it
 * builds an API from the root settings, publishes initial states, then streams events onto the bus
 * until an error or cancellation. DownloadConfiguration browses either the server list or the
 * items of one server or group, and yields the root followed by the mapped units. Tree and
 * settings changes are passed to the configuration observable, and an ip_address change on the
 * root restarts the loop.
 */
using dralaria.driver.opc.da.module.api;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.consts;
using dralaria.driver.opc.da.module.interfaces;
using dralaria.driver.opc.da.module.interfaces.units;
using dralaria.driver.opc.da.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.opc.da.module.services
{
    internal sealed class OpcDaDriver : Driver<IOpcDaApi>
    {
        private ILogger<OpcDaDriver> m_Logger;
        private IMapper m_Mapper;
        private IOpcDaApiFactory m_OpcDaApiFactory;
        private IStringLocalizer<OpcDaDriver> m_Localizer;
        private IConfigurationChangesObservable m_ConfigurationChangesObservable;

        public OpcDaDriver(ILogger<OpcDaDriver> logger, MediatR.IMediator mediator, IStringLocalizer<OpcDaDriver> localizer, IMapper mapper,
            IOpcDaApiFactory opcDaApiFactory, IConfigurationChangesObservable configurationChangesObservable)
            : base(logger, mediator, localizer)
        {
            m_Logger = logger;
            m_Mapper = mapper;
            m_OpcDaApiFactory = opcDaApiFactory;
            m_Localizer = localizer;
            m_ConfigurationChangesObservable = configurationChangesObservable;
        }

        public override string Brand => "Generic-protocols";

        public override string Model => "OPC-DA";

        public override string Version => "1.0.0";

        public override string AsmName => "dralaria.driver.opc.da";

        public override string ServiceOwner => "DRALARIA_OPC_DA";

        /// <summary>
        /// Streams (parent uid, unit) pairs for the browsed part of the tree; the root always comes
        /// first with an empty parent uid, and each later pair takes its parent from the mapped
        /// node's Uid.
        /// </summary>
        protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IOpcDaApi> root, IUnit unit, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
        {
            var settigs = root.GetRootSettigs();
            var downloadSettings = root.GetRootDownloadSettigs();
            Logger.LogDebug(DriverConsts.LogId, "Start: Download config {0} {1} at {2}", Brand, Model, settigs);
            // Download can be requested before the reconnect loop has set up an API, so one is
            // created here from the same root settings; if the root still has no device logic
            // afterwards, getApi throws NotInit.
            if (root.DeviceLogic == null)
            {
                var api = m_OpcDaApiFactory.GetOpcDaApi(settigs);

                await root.SetupApi(api);
            }
            var opcDaApi = getApi(root);
            // The browsing API reuses the root's OPC DA API together with the download settings.
            var grubberApi = m_OpcDaApiFactory.GetGrubberApi(settigs, downloadSettings, opcDaApi);
            ApiResult<IReadOnlyCollection<Config>> configs;

            // The root lists servers, a server lists its items and a group lists the items under
            // its group id; a null unit, or one that is none of these, gets a failed empty result
            // and so ends in the exception below.
            if (unit != null)
            {
                if (unit.Type != UnitType.Root)
                {
                    if (unit is IServer server)
                    {
                        // An empty group id asks for the server's top-level items.
                        configs = grubberApi.GetItems(server, "");
                    }
                    else if (unit is IGroup groupNode)
                    {
                        // A group knows its server only by Clsid, so the tree is searched for the
                        // server node with the same Clsid.
                        if (root.GetNode(x =>
                        {
                            if (x is IServer serverNode)
                            {
                                return serverNode.Clsid == groupNode.ServerDa?.Info.Clsid;
                            }

                            return false;
                        }) is not IServer groupServer)
                        {
                            // Without a matching server the group cannot be browsed, so the failed
                            // result leads to the exception below.
                            m_Logger.LogWarning(DriverConsts.LogId, "Server of the group is not found or it is inactive. Uid: {0}", unit.Uid);

                            configs = new ApiResult<IReadOnlyCollection<Config>>(false, Array.Empty<Config>(), "", 0);
                        }
                        else
                        {
                            configs = grubberApi.GetItems(groupServer, groupNode.GroupId);
                        }
                    }
                    else
                    {
                        configs = new ApiResult<IReadOnlyCollection<Config>>(false, Array.Empty<Config>(), "", 0);
                    }
                }
                else
                {
                    configs = grubberApi.GetServers();
                }
            }
            else
            {
                configs = new ApiResult<IReadOnlyCollection<Config>>(false, Array.Empty<Config>(), "", 0);
            }

            // Any failure throws before the first yield, so the caller receives no units at all,
            // not even the root.
            if (!configs.Success)
            {
                throw new CoreException("Failed to get configuration", CoreError.ValueNotValid);
            }

            (string, IUnit) value;

            value = ("", root);
            yield return value;

            foreach (var config in configs.Data)
            {
                // One browsed config can map to several units; the requested unit goes with it so
                // each ConfigOut pair can name its parent node.
                var configMapped = m_Mapper.Map<IEnumerable<ConfigOut>>(new ConfigIn(unit, config));

                foreach (var (node, data) in configMapped)
                {
                    value = (node.Uid, data);

                    yield return value;
                }
            }

            Logger.LogDebug(DriverConsts.LogId, "Done: Download config {0} {1} at {2}", Brand, Model, settigs);
        }

        /// <summary>
        /// This driver supports no actions; every call throws NotSupportedException.
        /// </summary>
        protected override Task<IMessage> PerformAction(RootNode<IOpcDaApi> root, IUnit unit, IAction action, CancellationToken token)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs until the token is cancelled. Each pass builds a fresh API, writes the initial
        /// states of the tree, then forwards every event to the data bus; when the event stream
        /// ends or fails, the pass repeats.
        /// </summary>
        protected override async ValueTask PostInitialize(RootNode<IOpcDaApi> root, CancellationToken token)
        {
            var rootSettigs = root.GetRootSettigs();
            Logger.LogDebug(DriverConsts.LogId, "Start: Initialize {0} {1} at {2}", Brand, Model, rootSettigs);
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var api = m_OpcDaApiFactory.GetOpcDaApi(rootSettigs);

                    await root.SetupApi(api);

                    foreach (var item in root.SetInitStates(Localizer))
                    {
                        await root.DataBus.Write(item, token);
                    }

                    var eventApi = m_OpcDaApiFactory.GetEventApi(rootSettigs, api);

                    await foreach (var item in eventApi.GetEvents(root, token))
                    {
                        await root.DataBus.Write(item, token);
                    }
                }
                catch (Exception ex)
                {
                    // Errors never end the loop; the states are reset and the connection is
                    // retried after the delay. A cancelled loop leaves the states to the loop
                    // that replaced it, which resets them itself.
                    m_Logger.LogError(DriverConsts.LogId, ex, "Opc Da error");

                    if (!token.IsCancellationRequested)
                        foreach (var item in root.SetInitStates(Localizer))
                        {
                            // Written without the loop token so that a cancellation arriving
                            // during the writes does not cut the reset short.
                            await root.DataBus.Write(item, CancellationToken.None);
                        }
                }

                // Both a failed and a finished pass wait two seconds before reconnecting; the
                // delay does not take the token, so a cancelled loop exits only after the wait.
                await Task.Delay(2000);
            }
            Logger.LogDebug(DriverConsts.LogId, "Done: Initialize {0} {1} at {2}", Brand, Model, rootSettigs);
        }

        protected override async Task ChildIsAdded(RootNode<IOpcDaApi> root, IUnit parent, IUnit addedChild, CancellationToken token)
        {
            var rootSettigs = root.GetRootSettigs();
            Logger.LogDebug(DriverConsts.LogId, "Start: Child is added {0} {1} {2} at {3}", Brand, Model, addedChild.Uid, rootSettigs);
            // The new child's initial states reach the bus before the observable hears of it.
            foreach (var item in addedChild.SetInitState(m_Localizer))
            {
                await root.DataBus.Write(item, token);
            }
            m_ConfigurationChangesObservable.NodeIsAdded(root, parent, addedChild);
            Logger.LogDebug(DriverConsts.LogId, "Done: Child is added {0} {1} {2} at {3}", Brand, Model, addedChild.Uid, rootSettigs);
        }

        protected override async Task ChildIsRemoved(RootNode<IOpcDaApi> root, IUnit removedChild, CancellationToken token)
        {
            var rootSettigs = root.GetRootSettigs();
            Logger.LogDebug(DriverConsts.LogId, "Start: Child is removed {0} {1} {2} at {3}", Brand, Model, removedChild.Uid, rootSettigs);
            m_ConfigurationChangesObservable.NodeIsRemoved(root, removedChild);
            Logger.LogDebug(DriverConsts.LogId, "Done: Child is removed {0} {1} {2} at {3}", Brand, Model, removedChild.Uid, rootSettigs);
        }

        protected override async Task UpdateSettings(RootNode<IOpcDaApi> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
        {
            var rootSettigs = root.GetRootSettigs();
            Logger.LogDebug(DriverConsts.LogId, "Start: Update settings {0} {1} at {2}", Brand, Model, rootSettigs);
            // The observable is told of every change, on any node, before the restart check.
            m_ConfigurationChangesObservable.NodeIsChanged(root, node, changes);
            if (node != null && node.Type == UnitType.Root)
            {
                // Only an ip_address change on the root restarts the connection: the running loop
                // is cancelled and PostInitialize is started again with root.TokenSource's token
                // without being awaited, so this method returns while the new loop keeps running.
                if (changes.Any(x => x.Key == "ip_address"))
                {
                    root.CancelTask();

                    _ = PostInitialize(root, root.TokenSource.Token);
                }
            }
            Logger.LogDebug(DriverConsts.LogId, "Done: Update settings {0} {1} at {2}", Brand, Model, rootSettigs);
        }

        /// <summary>
        /// Returns the root's API, or throws CoreException with NotInit when none has been set up.
        /// </summary>
        private T getApi<T>(RootNode<T> root) where T : IDisposable
        {
            return root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.NotInit);
        }
    }
}
