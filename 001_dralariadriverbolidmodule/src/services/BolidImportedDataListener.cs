/*
 * Queues imported Person records and links each person's external id to the person's Uid on every
 * Bolid device. OnNext writes each record into a bounded channel. A loop started from the
 * constructor reads the channel and, for each device uid of the Bolid driver, replaces the stored
 * link for that outer id. Dispose stops the loop and closes the channel.
 */
using System;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Channels;
using dralaria.lib.driver.abstraction;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.model;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.service;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.services;

internal class BolidImportedDataListener : IImportedDataListener<Person>
{
    public string AsmName => "dralaria.driver.bolid";

    private readonly IDriverContext _driverContext;
    private readonly ILogger _logger;
    private readonly IBolidRepository _repository;
    /// <summary>
    /// The channel holds up to 50 persons; when it is full, WriteAsync waits until the loop reads
    /// one.
    /// </summary>
    private Channel<Person> _channel = Channel.CreateBounded<Person>(50);
    private CancellationTokenSource _cts = new CancellationTokenSource();

    public BolidImportedDataListener(IDriverContext driverContext, IBolidRepository repository, ILogger<BolidImportedDataListener> logger)
    {
        _driverContext = driverContext;
        _repository = repository;
        _logger = logger;
        // If the driver lookup at the start of the loop fails, the loop returns and nothing reads
        // the channel.
        process(_cts.Token);
    }
    
    public void Dispose()
    {
        // Cancelling ends the loop's ReadAllAsync; completing the writer makes later writes throw
        // ChannelClosedException.
        _cts.Cancel();
        _cts.Dispose();
        _channel.Writer.Complete();
    }

    public void OnCompleted()
    {
    }

    public void OnError(Exception error)
    {
    }
    
    /// <summary>
    /// Because this is async void, the caller returns at the first await, and writes after Dispose
    /// are ignored.
    /// </summary>
    public async void OnNext(Person value) 
    {
        try { await _channel.Writer.WriteAsync(value); }
        catch (ChannelClosedException) { }
    }
    
    private async Task process(CancellationToken token)
    {
        var dc = _driverContext.GetDeviceControllerByAsm(AsmName);
        if (dc is not BolidDriver driver)
        {
            _logger.LogWarning(Driver.LogId, "[{service}] Failed to get device. Asm: {uid}", nameof(BolidImportedDataListener), AsmName);
            return;
        }

        await foreach (var person in _channel.Reader.ReadAllAsync(token))
        {
            // A failure on one uid is logged and the next uid is still handled for the same
            // person.
            foreach (string uid in driver.Uids)
            {
                RootNode<IContextOrionApi> root;
                try { root = driver.GetRoot(uid); }
                catch (Exception ex)
                {
                    _logger.LogWarning(Driver.LogId, ex, "Failed to get root node. Uid: {uid}", uid);
                    continue;
                }
                if (root.DeviceLogic == null) 
                {
                    _logger.LogWarning(Driver.LogId, "Failed to process imported person. Device logic is not initialized. Uid: {uid}", uid);
                    continue;
                }
                var orionApi = root.DeviceLogic;
                try 
                {
                    // For example, an external_id of "42" gives bcid 42; a missing or non-numeric
                    // value skips linking for this uid.
                    if (person.AdditionalParams.TryGetValue("external_id", out var value) && int.TryParse(value.ToString(), out var bcid))
                    {
                        // This device's links with OuterId equal to bcid are deleted before the
                        // new link maps bcid to person.Uid.
                        await _repository.DeleteLink<BolidPersonLink>(orionApi.Context.DeviceId, i => i.BolidPersonLinks, c => c.OuterId == bcid, token);
                        var link = new BolidPersonLink{ BolidDeviceId = orionApi.Context.DeviceId, OuterId = bcid, InnerId = person.Uid };
                        await _repository.UpdateLink(i => i.BolidPersonLinks, link, token);
                    }  
                }
                catch (Exception ex) { _logger.LogWarning(Driver.LogId, ex, "Failed to process imported person. Uid: {uid}", person.Uid); continue; }
            }
        }
    }
}
