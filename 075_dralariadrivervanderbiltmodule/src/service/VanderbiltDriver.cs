/*
 * Adapts the VApi device logic to the generic driver base. It builds the unit tree from the
 * configuration the device reports, sends each action to the panel, area or zone handler that
 * matches the unit's type, and rebuilds the API at startup and whenever the root's settings
 * change. Setup disposes any existing VApi before it creates, attaches, initializes and starts a
 * new one. Both the configuration download and action handling require that API to be present on
 * the root.
 */
using System.Collections.Generic;
using dralaria.driver.vanderbilt.module.impl;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.vanderbilt.module.impl.items;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.vanderbilt.module.service;

public class VanderbiltDriver : Driver<VApi>
{
    /// <summary>
    /// Kept so that each run of setup can create a new logger for the VApi it builds.
    /// </summary>
    private readonly ILoggerFactory _loggerFactory;
    private readonly IMapper _mapper;
    private readonly IFactory _factory;

    public override string Brand => "Vanderbilt";
    public override string Model => "Vanderbilt SPC";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.vanderbilt";
    public override string ServiceOwner => "VANDERBILT";

    public VanderbiltDriver(ILoggerFactory loggerFactory, IMediator mediator, IStringLocalizer<VanderbiltDriver> stringLocalizer, IFactory factory, IMapper mapper)
        : base(loggerFactory.CreateLogger<VanderbiltDriver>() , mediator, stringLocalizer)
    {
        _loggerFactory = loggerFactory;
        _factory = factory;
        _mapper = mapper;
    }

    /// <summary>
    /// Streams (parent uid, unit) pairs depth first: the root with an empty parent, then each
    /// panel, its areas and each area's zones, so every unit arrives after its parent.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<VApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token = new())
    {
        if (root.DeviceLogic is null)
        {
            throw new InvalidOperationException("Device is not set up properly");
        }

        // Configuration is downloaded only through the root; passing a panel, area or zone throws.
        if (!ReferenceEquals(root, unit))
        {
            throw new NotSupportedException($"{unit.InternalType} doesn't provide config");
        }

        yield return ("", root);

        var panels = await root.DeviceLogic.ReadConfiguration(token);

        foreach (var panel in panels.Values)
        {
            // Each panel's address, use flag and credentials go into the new unit's settings under
            // underscore-prefixed keys, and every panel gets the same fixed name, PanelName.
            var vPanel = await ConstructUnit(root.Uid, "VANDERBILT_PANEL", "PanelName", new Dictionary<string, object>()
            {
                {"_ip", panel.IP},
                {"_use", panel.Use},
                {"_username", panel.PanelUsername},
                {"_password", panel.PanelPassword},
            }, root);
            yield return (root.Uid, vPanel);
            // A panel the tree already holds keeps its unit, and its areas go below that one.
            var panelUid = root.GetChildren().FirstOrDefault(u => u.Settings.Get("_ip", "") == panel.IP)?.Uid ?? vPanel.Uid;

            foreach (var area in panel.VanderbiltAreas.Values)
            {
                // Areas carry only their device id; their zones are parented to vArea, the newly
                // built area, and not matched against any area unit already in the tree.
                var vArea = await ConstructUnit(panelUid, "VANDERBILT_AREA", area.VanderbiltName, 
                    new Dictionary<string, object>()
                    {
                        {"_area_id", area.VanderbiltId}
                    }, root);
                yield return (panelUid, vArea);

                foreach (var zone in area.VanderbiltZones)
                {
                    var vZone = await ConstructUnit(vArea.Uid, "VANDERBILT_ZONE", zone.VanderbiltName,
                        new Dictionary<string, object>()
                        {
                            {"_zone_id", zone.VanderbiltId}
                        }, root);
                    yield return (vArea.Uid, vZone);
                }
            }
        }
    }

    protected override Task<IMessage> PerformAction(RootNode<VApi> node, IUnit unit, IAction action,
        CancellationToken token)
    {
        if (node.DeviceLogic is null)
        {
            throw new InvalidOperationException("Device is not set up properly");
        }

        // Any unit that is not a zone, area or panel item, the root included, throws
        // InvalidOperationException.
        return unit switch
        {
            ZoneItem zoneItem => node.DeviceLogic.ZoneAction(zoneItem, action, token),
            AreaItem areaItem => node.DeviceLogic.AreaAction(areaItem, action, token),
            PanelItem panelItem => node.DeviceLogic.PanelAction(panelItem, action, token),
            _ => throw new InvalidOperationException()
        };
    }

    protected override async ValueTask PostInitialize(RootNode<VApi> root, CancellationToken token)
    {
        // Initialization waits for the connection, so faults in setup reach the caller.
        await setup(root, null, token);
    }

    /// <summary>
    /// A root settings change rebuilds the whole API, a panel change is handed to the running API
    /// without a rebuild, and changes on any other unit are ignored.
    /// </summary>
    protected override async Task UpdateSettings(RootNode<VApi> rootNode, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> dictionary,
        CancellationToken token)
    {
        if (node is RootNode<VApi>)
        {
            await setup(rootNode, settings, token);
            return;
        }

        if (node is PanelItem)
        {
            // The null-forgiving operator assumes setup has already attached an API to the root.
            await rootNode.DeviceLogic!.UpdateControllerSettings(node);
        }
    }

    /// <summary>
    /// settings is null at startup, so values are copied onto the root only when root settings
    /// change, before the new API is built.
    /// </summary>
    private async ValueTask setup(RootNode<VApi> root, ISettings? settings, CancellationToken token)
    {
        if (root.DeviceLogic is not null)
        {
            // The previous API is released first, so two APIs are never live for the same root at
            // once.
            await root.DeviceLogic.DisposeAsync();
        }

        // Each changed name is written into the root's own settings, so the root handed to the new
        // VApi already holds the new values.
        foreach (var name in settings?.Names ?? [])
        {
            ((IxrarenUnit)root).Settings.Set(name, settings?[name]);
        }

        var logger = _loggerFactory.CreateLogger<VApi>();
        var vApi = new VApi(logger, root, Localizer, _factory);
        // The API is attached before Initialize and Start, so both steps run with the root already
        // pointing at it.
        await root.SetupApi(vApi);
        await vApi.Initialize(token);
        await vApi.Start(token);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }
}
