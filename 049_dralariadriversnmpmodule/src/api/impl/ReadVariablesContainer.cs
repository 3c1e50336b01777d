/*
 * Holds the variables polled at one interval, keyed by OID text, and doubles as their last-known
 * value cache. Each Handle pass sends them to the agent in chunks through the command API and
 * stores first results silently. It skips no-such replies and writes only changed values to the
 * shared channel. Other code may add or remove entries while a pass runs.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using dralaria.boilerplate.common.@extension;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.extension;
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.Logging;
                    
namespace dralaria.driver.snmp.module.api.impl;

internal class ReadVariablesContainer : 
    ConcurrentDictionary<string, Variable>, 
    IAsyncHandler
{
    
    private RootNode<ISession> _root;
    private ChannelWriter<SnmpData> _writer;
    private SnmpOptions _options;
    private ICommandApi _commandApi;
    private ILogger _logger;
    
    /// <summary>
    /// This is the reference value for spotting variables that have not been read yet.
    /// </summary>
    private static Null _null = new Null();
    
    #region Public methods

    public ReadVariablesContainer(RootNode<ISession> root, ChannelWriter<SnmpData> writer, SnmpOptions options, ICommandApi commandApi, ILogger logger)
    {
        _root = root;
        _writer = writer;
        _options = options;
        _commandApi = commandApi;
        _logger = logger;
    }

    public async Task Handle(CancellationToken token)
    {
        if (IsEmpty) return;

        var rootSettings = _root.GetSettings();
        var chunkNumber = 0;
        
        // For example, 25 variables with PolledUnitsPerRequest 10 give chunks of 10, 10 and 5,
        // each sent as one Get request.
        foreach (var chunk in Values.Chunk(_options.PolledUnitsPerRequest))
        {
            chunkNumber++;
            
            if (_options.ExtendedLog)
                _logger.LogTrace(Driver.LogId, 
                    "Periodic handler: read chunk. ChunkSize: {0}. ChunkNumber: {1}. Connection: {2}", 
                    chunk.Length, chunkNumber, rootSettings.ConnectionSettings);
            
            var result = await _commandApi.Get(rootSettings, chunk.ToList(), token);
            if (!result.Success)
            {
                _logger.LogWarning(Driver.LogId, "SNMP Get error: {0}", result.Error);
                // A failed chunk keeps its cached values, and the remaining chunks are still
                // requested.
                continue;
            }

            foreach (var variable in result.Result)
            {
                var oid = variable.Id.ToString();

                // This drops replies for OIDs deleted while the request was in flight.
                if (!TryGetValue(oid, out var currentVariable))
                    continue;

                // if no such property in ReadVariablesContainer, do nothing

                if (currentVariable.Data.Equals(_null))
                {
                    // if data is null, its value must be initialized
                    if (_options.ExtendedLog)
                        _logger.LogTrace(Driver.LogId, 
                            "Periodic handler: initialized value. Oid: {0}. Value: {1}. Connection: {2}", 
                            oid, variable.Data, rootSettings.ConnectionSettings);
                    
                    // The first read only seeds the cache, so no event is emitted for the starting
                    // value.
                    this[oid] = variable;
                    continue;
                }

                // The bit test matches any type code that has the NoSuchObject bit set, so
                // NoSuchInstance and EndOfMibView are skipped too, keeping the cached value.
                if ((variable.Data.TypeCode & SnmpType.NoSuchObject) != 0)
                {
                    // do nothing, in my case we expect previous value, though agent returns 0x80xxx
                    // which are handled by API now
                    if (_options.ExtendedLog)
                        _logger.LogTrace(Driver.LogId, 
                            "Periodic handler: bad value. Oid: {0}. Value: {1}. Connection: {2}", 
                            oid, variable.Data, rootSettings.ConnectionSettings);
                    
                    continue;
                }

                if (variable.Data.Equals(currentVariable.Data))
                    // if a value is not changed, do nothing.
                    continue;

                // replace the value AND send variable to the reader
                this[oid] = variable;
                // WriteAsync waits while the bounded channel is full, so a slow event consumer
                // delays this read loop.
                await _writer.WriteAsync(
                    new SnmpData(variable.Id.ToString(), variable.Data),
                    token);
            }
        }
    }

    #endregion
    
}
