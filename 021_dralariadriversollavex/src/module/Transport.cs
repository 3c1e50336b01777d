/*
 * Receives device events over HTTP and hands them to a consumer as an async stream.
 * EventsListening builds and starts a web host that maps POST on "/" plus apiKey to SyncSettings.
 * SyncSettings writes each posted event into the shared channel. The same enumeration then reads
 * that channel and yields the events until the token is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using dralaria.driver.sollavex.api;
using dralaria.driver.sollavex.module.consts;
using dralaria.driver.sollavex.service;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sollavex.module;

public class Transport : IDisposable
{
    private readonly ILogger<SollavexDriver> _logger;

    /// <summary>
    /// Unbounded, so writers never wait for space, and events queue here until they are enumerated.
    /// </summary>
    private readonly Channel<EventDevice> _eventChannel = Channel.CreateUnbounded<EventDevice>();
    
    public Transport(ILogger<SollavexDriver> logger)
    {
        _logger = logger;
    }
    
    [HttpPost]
    public async void SyncSettings([FromBody] EventDevice ev, CancellationToken ctoken)
    {
        _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, "New message " + ev.Event);
        await _eventChannel.Writer.WriteAsync(ev, ctoken);
    }
    
    public async IAsyncEnumerable<EventDevice> EventsListening(string apiKey, int port, 
        [EnumeratorCancellation]CancellationToken token)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        
        // The using declaration disposes the host when the enumeration finishes or is cancelled.
        using var app = builder.Build();
        
        app.MapPost("/" + apiKey, SyncSettings);
        // The wildcard host binds the port on every interface.
        app.Urls.Add($"http://*:{port}");
        await app.StartAsync(token);

        await foreach (var ev in _eventChannel.Reader.ReadAllAsync(token))
        {
            yield return ev;
        }
    }
    
    
    public void Dispose()
    {
    }
}
