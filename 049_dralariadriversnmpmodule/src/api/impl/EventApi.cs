/*
 * Turns periodic SNMP reads into a stream of value-changed events for the variable units under a
 * root node. GetEvents subscribes to configuration changes and registers every child variable
 * unit. It then reads SnmpData items from a bounded channel and yields a localized VALUE_CHANGED
 * event for each OID it still knows. Variables are grouped by polling interval, and each interval
 * gets one PeriodicReadContainer whose loop writes changed values into the shared channel. The
 * observer callbacks add, remove or regroup variables while the stream runs, sharing both
 * dictionaries with GetEvents.
 */
using System.Threading.Channels;
using dralaria.boilerplate.common.@extension;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.snmp.module.api.impl;

internal sealed class EventApi : 
    IEventApi,
    IConfigurationChangesObserver
{
    #region Private fields

    private RootNode<ISession> _root;
    private ILogger _logger;
    private IStringLocalizer _localizer;
    private SnmpOptions _options;
    private IConfigurationChangesObservable _configurationChanges;
    private CancellationToken _token;
    
    /// <summary>
    /// Keyed by polling interval in seconds; each entry holds the container of one running read
    /// loop.
    /// </summary>
    private Dictionary<double, PeriodicReadContainer> _polling;
    /// <summary>
    /// Maps OID text to its unit; GetEvents drops channel items whose OID is missing here.
    /// </summary>
    private Dictionary<string, IVariableUnit> _variableUnits;
    private Channel<SnmpData> _channel;
    private ICommandApi _commandApi;

    #endregion
    
    #region Life cycle

    public EventApi(ISnmpApi api, RootNode<ISession> root, ILogger logger, IStringLocalizer localizer, 
        SnmpOptions options, 
        IConfigurationChangesObservable configurationChanges, CancellationToken token)
    {
        _root = root;
        _logger = logger;
        _localizer = localizer;
        _options = options;
        _configurationChanges = configurationChanges;
        _token = token;
        
        _polling = new Dictionary<double, PeriodicReadContainer>();
        _variableUnits = new Dictionary<string, IVariableUnit>();
        // With the default full mode, read loops wait once 200 values are queued and unread.
        _channel = Channel
            .CreateBounded<SnmpData>(200);
        
        // The version is read once here, so every read loop created later shares this command API.
        _commandApi = api.GetCommandApi(_root.GetSettings().ConnectionSettings.Version);
    }
    
    #endregion

    #region IEventApi implementation
    public async IAsyncEnumerable<IIxrarenModel> GetEvents()
    {
        // subscribe on configuration changes - they can be applied at any time 
        using var subscription = _configurationChanges.Subscribe(this);

        // initial variables to be request
        foreach (var variableUnit in _root
                     .GetChildren()
                     .OfType<IVariableUnit>())
        {
            _variableUnits[variableUnit.OId] = variableUnit;
            Add(variableUnit);
        }
        
        // read changes from the channel and map to IxrarenEvents
        await foreach (var item in _channel.Reader.ReadAllAsync(_token))
        {
            var (oid, data) = item;
            // Values still queued for a unit that has since been removed are skipped here.
            if (!_variableUnits.TryGetValue(oid, out var variableUnit))
                continue;

            var additional = new Dictionary<string, object?>
            {
                { "value", data.ToString() },
                { "oid", oid }
            };
            
            // The value text is passed as the event message and again in settings next to the OID.
            yield return variableUnit.CreateLocalizedEvent(
                "VALUE_CHANGED",
                _localizer, 
                data.ToString()!, 
                settings: new IxrarenSettings<object?>(additional));
        }
    }
    #endregion

    #region Private methods
    private void Add(IVariableUnit variableUnit)
    {
        // A new variable carries Null data, so the read container stores the first result silently
        // instead of emitting an event.
        var variable = new Variable(new ObjectIdentifier(variableUnit.OId));

        // if interval has already been added, add OID to it and exit
        if (_polling.TryGetValue(variableUnit.PollingInterval, out var readContainer))
        {
            // The running loop re-enumerates this concurrent dictionary on each tick, so the added
            // OID is read from the next tick on.
            readContainer.Container[variableUnit.OId] = variable;
            return;
        }
        
        // Add VAR to the new container
        readContainer = new PeriodicReadContainer(new ReadVariablesContainer(
                _root, _channel.Writer, _options, this._commandApi, _logger)
            {
                [variableUnit.OId] = variable
            },
            variableUnit.PollingInterval,
            _logger);

        _polling[variableUnit.PollingInterval] = readContainer; 
        
        // start the async read loop
        _ = readContainer.Handle(_token);
    }

    /// <summary>
    /// Removing the last OID drops the interval entry. Its loop then stops at the next tick, and a
    /// later Add for that interval starts a new loop.
    /// </summary>
    private void Delete(double interval, string oid)
    {
        if (!_polling.TryGetValue(interval, out var container))
            return;
        
        container.Container.Remove(oid, out _);
        if (container.Container.IsEmpty)
            _polling.Remove(interval);
    }
    
    #endregion

    #region IConfigurationChangesObserver implementation
    public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit)
    {
        _channel.Reader.Flush();

        // Each variable unit among the added unit's nodes is registered and polled.
        foreach (var node in ((INode<IUnit>)unit).GetNodes())
        {
            if (node is not IVariableUnit v)
                continue;

            _variableUnits[v.OId] = v;
            Add(v);
        }
    }

    public void NodeIsRemoved(IUnit root, IUnit unit)
    {
        _channel.Reader.Flush();

        foreach (var node in ((INode<IUnit>)unit).GetNodes())
        {
            if (node is not IVariableUnit v)
                continue;

            _variableUnits.Remove(v.OId);
            Delete(v.PollingInterval, v.OId);
        }
    }

    public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object OldValue, object NewValue)> changes)
    {
        if (unit is not IVariableUnit v)
            return;
        
        // Only a polling interval change needs regrouping; other property changes leave the reads
        // as they are.
        if (!changes.TryGetValue("polling_interval", out var interval))
            return;
        
        _channel.Reader.Flush();

        // The old interval finds the container that still holds the OID, and Add uses the new one.
        // For example, a change from 5 to 10 moves the OID from the 5 s loop to the 10 s loop.
        var intervalValue = Convert.ToDouble(interval.OldValue);
        
        Delete(intervalValue, v.OId);
        Add(v);
    }
    #endregion
}
