/*
 * Supplies the SNMP API objects a driver session uses. Grubber and event APIs are built new on
 * each call for a given root node, from the cache, options, logger, localizer and
 * configuration-change observable injected here. Command APIs are instead resolved from the
 * service provider by a key chosen from the protocol version. Nothing here holds per-call state,
 * so one instance can serve many roots.
 */
using System;
using System.Threading;
using dralaria.driver.snmp.module.api.impl;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.snmp.module.services;

internal class SnmpApi : ISnmpApi, IDisposable
{
    public SnmpApi(IServiceProvider serviceProvider, IOptions<SnmpOptions> options, ICache cache, ILogger<SnmpApi> logger, IStringLocalizer<SnmpDriver> localizer, IConfigurationChangesObservable configurationChanges)
    {
        _sp = serviceProvider;
        _options = options;
        _cache = cache;
        _logger = logger;
        _localizer = localizer;
        _configurationChanges = configurationChanges;
    }

    public IGrubberApi GetGrubberApi(RootNode<ISession> root)
        => new GrubberApi(this, root, _cache, _options, _localizer, _logger);

    /// <summary>
    /// V1 and V3 map to their own keys, and any other version code falls to "api_v2".
    /// GetRequiredKeyedService throws if the chosen key has no registration.
    /// </summary>
    public ICommandApi GetCommandApi(VersionCode version)
        => version switch
           {
               VersionCode.V1 => _sp.GetRequiredKeyedService<ICommandApi>("api_v1"),
               VersionCode.V3 => _sp.GetRequiredKeyedService<ICommandApi>("api_v3"),
               _ => _sp.GetRequiredKeyedService<ICommandApi>("api_v2")
           };

    /// <summary>
    /// EventApi receives the resolved options value, while GrubberApi receives the IOptions wrapper
    /// itself. The cancellation token is handed on to the event API.
    /// </summary>
    public IEventApi GetEventApi(RootNode<ISession> root, CancellationToken token)
        => new EventApi(this,root, _logger, _localizer, _options.Value, _configurationChanges, token);

    /// <summary>
    /// Dispose releases nothing, because the fields only hold injected references.
    /// </summary>
    public void Dispose() { }

    private readonly IServiceProvider _sp;
    private readonly IOptions<SnmpOptions> _options;
    private readonly ICache _cache;
    private readonly ILogger<SnmpApi> _logger;
    private readonly IStringLocalizer<SnmpDriver> _localizer;
    private readonly IConfigurationChangesObservable _configurationChanges;
}
