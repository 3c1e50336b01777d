/*
 * Adapts the Midedex 7000m tree to the host's device adapter: LoadConfig finds the container for a
 * uid, empties its server's tree, replays the messages read from the configured path through
 * ChangeTree, and returns the rebuilt settings and children. PostInitialize then starts a server
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.attributes;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.driver.midedex.module.consts;
using dralaria.primitives.poco.interfaces;
using DRAREREX.Misc;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RunModule;
using SharpUtils;

namespace dralaria.driver.midedex.module.service;

[AdapterResources(typeof(RunModule.MideDex7000_run.Properties.Resources))]
public class MidedexDriver : DeviceAdapter
{
    public override string AsmName => "dralaria.driver.midedex";
    public override string Brand => "Midedex";
    public override string Model => "7000m";
    /// <summary>
    /// Must equal the factory's "MIDEDEX7000_SRV" key; Objects.SRV holds that same string.
    /// </summary>
    public override string ServiceOwner => Objects.SRV;

    public MidedexDriver(IAdapterServices<MidedexDriver> services) : base(services)
    {
    }

    /// <summary>
    /// Returns default (null settings, null units) when no container matches the uid or its root is
    /// not a MideDex7000Server.
    /// </summary>
    public override async Task<(ISettings?, IEnumerable<IUnit>)> LoadConfig(string uid,
        CancellationToken token = default)
    {
        // The first container equal to the uid is taken; with none, container is null and the
        // pattern check below fails.
        DeviceContainer? container = Devices.Values.FirstOrDefault(x => x.Equals(uid));
        if (container is { Root: RunModule.MideDex7000Server device })
        {
            // Emptying the tree first stops nodes from an earlier load from remaining beside the
            // ones rebuilt from the messages.
            ClearTree(device);
            List<Msg> msg = device.processReadCfg(device.DrarerexParams.GetParam(Params.path));
            foreach (Msg m in msg)
            {
                // Each message is awaited before the next, so changes are applied one at a time in
                // list order.
                await ChangeTree(m, container, token);
            }

            return (device.Settings, device.GetChildren());
        }

        return default;
    }

    /// <summary>
    /// Works depth-first: a child's subtree is emptied before the child is removed and disposed.
    /// ToList copies the children so removals do not alter the sequence being iterated; children
    /// that are not TreeBase stay.
    /// </summary>
    private void ClearTree(TreeBase parent)
    {
        foreach (IUnit child in parent.GetChildren().ToList())
        {
            if (child is TreeBase leaf)
            {
                ClearTree(leaf);
                parent.RemoveChild(leaf.Uid);
                (leaf as IDisposable)?.Dispose();
            }
        }
    }
    
    protected override ValueTask PostInitialize(TreeBase treeBase, CancellationToken token)
    {
        if (treeBase is RunModule.MideDex7000Server device)
        {
            device.Start();
        }

        return ValueTask.CompletedTask;
    }
}
