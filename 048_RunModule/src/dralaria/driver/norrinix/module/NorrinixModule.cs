/*
 * Device adapter that loads a server's configuration and turns CHECK messages into actions.
 * LoadConfig first applies every message from the server's device sync to the tree, then
 * handshakes, stores the returned port and database version as settings, asks for all states and
 * publishes two server states to the bus before returning the settings and children. Send
 * intercepts CHECK and passes every other message to the base class.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using RunModule;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.attributes;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using DRAREREX.Misc;

namespace dralaria.driver.norrinix.module;

[AdapterResources(typeof(RunModule.norrinix_run.Properties.Resources))]
public class NorrinixModule : DeviceAdapter
{
    public override string ServiceOwner => "SPHINX_SRV";
    public override string Brand => "Norrinix";
    public override string Model => "Norrinix";
    public override string AsmName => "dralaria.driver.norrinix";

    public NorrinixModule(IAdapterServices<NorrinixModule> services) : base(services)
    {
    }

    public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = new CancellationToken())
    {
        // Only a known uid whose root is a SphinxServer is loaded; anything else falls through to
        // the exception below.
        if (Devices.TryGetValue(uid, out var container) && container.Root is SphinxServer server)
        {
            await foreach (var msg in server.SyncDevicesAsync(token))
                await ChangeTree(msg, container, token);

            var res = await server.HandshakeAsync(null, token);
            container.Root.Settings.Set<int>("port", res.LoginData.Port);
            container.Root.Settings.Set<int>("dbver", res.DbVer);
            container.Root.Settings.Set<string>("iver", "3");

            server.SendAsync(new PktAllStateRequest());
            if (Bus != null)
            {
                // Both states go into the server's state list, and the whole list is written to
                // the bus in one call.
                server.ListCurrentStates.Update(server.CreateState("LOST", Localizer["state_sphinx_srv_lost"], false));
                server.ListCurrentStates.Update(server.CreateState("NORMAL", Localizer["state_sphinx_srv_normal"], true));
                await Bus.Write(server.ListCurrentStates, CancellationToken.None);
            }
            else Logger?.LogCritical(Consts.LOG_ID, "Bus is not initialized");

            return (container.Root.Settings, container.Root.GetChildren());
        }

        // Reached when the uid is unknown or its root is not a SphinxServer.
        throw new NullReferenceException();
    }

    protected override async Task Send(Msg @event)
    {
        // Only the id CHECK is handled here; the action targets the first item of the event's
        // source object.
        if (@event.Id == "CHECK")
        {
            Logger?.LogTrace(Consts.LOG_ID, $"Event is catched: {@event}");
            var action = new IxrarenAction(@event.SourceObject.Item1, "CHECK", null);
            await PerformAction(action);
            Logger?.LogInformation(Consts.LOG_ID, "Loop: " + action.Id);
        }
        else await base.Send(@event);
    }
}
