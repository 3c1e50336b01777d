/*
 * Hosts a small HTTP listener that receives event notifications as XML posts, turns each one into
 * a NotificationEvent and hands it to the matching device's consumer. Start builds the web host
 * and runs it until its token is cancelled. For each request, NotifyEvent parses the body, maps it
 * through the injected IMapper and looks up the device in the shared endpoint by address.
 */
using System.Text;
using System.Xml.Serialization;
using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.devices;
using dralaria.driver.integral.module.interfaces;
using dralaria.driver.integral.module.services;
using dralaria.driver.integral.module.utils;
using AutoMapper;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.integral.module.server;

public class EventServer : IEventServer
{
    private readonly ILogger                _logger;
    private readonly IMapper                _mapper;
    private readonly IIntegralEndpoint      _integralEndpoint;
    private readonly ILoggerProvider        _loggerProvider;
    private readonly IOptions<IntegralOptions> _options;

    public EventServer(ILogger<EventServer> logger, 
                       IMapper mapper, 
                       IIntegralEndpoint integralEndpoint,
                       ILoggerProvider loggerProvider,
                       IOptions<IntegralOptions> options)
    {
        _logger = logger;
        _mapper = mapper;
        _integralEndpoint = integralEndpoint;
        _loggerProvider = loggerProvider;
        _options = options;
    }
    

    public async Task Start(string address, CancellationToken token)
    {
        string basePath = $"http://{address}:{_options.Value.EventPort}";
        
        var builder = WebApplication.CreateBuilder();
        // Clearing the default providers first sends all host logging through the injected
        // provider alone.
        builder.Logging.ClearProviders();
        builder.Logging.AddProvider(_loggerProvider);
        
        var eventApp = builder.Build();
        
        try
        {
            eventApp.MapPost("/onvif/events/NotifyEvent", NotifyEvent);

            eventApp.Urls.Add(basePath);
            
            _logger.LogDebug(PARAMS.LoggerID, "Starting event server {0}", basePath);
            await eventApp.RunAsync(token);
            _logger.LogDebug(PARAMS.LoggerID, "Event server shuts down {0}", basePath);
        }
        finally
        {
            (eventApp as IDisposable)?.Dispose();
        }
        
    }

    /// <summary>
    /// Any failure to read or deserialize the body is swallowed and answered with 400. Mapping and
    /// device processing run outside that try, so their exceptions are not caught here. An event
    /// whose device cannot be found is still answered with 200 and dropped.
    /// </summary>
    private async ValueTask<IActionResult> NotifyEvent(HttpContext context)
    {
        _logger.LogDebug(PARAMS.LoggerID, "Event received");
        
        string data = null;
        EventEnvelope? @event = null;
        try
        {
            using (var reader = new StreamReader(context.Request.Body, Encoding.UTF8))
            {
                data = await reader.ReadToEndAsync();

                var serializer = new XmlSerializer(typeof(EventEnvelope));
                using var stringReader = new StringReader(data);
                @event = serializer.Deserialize(stringReader) as EventEnvelope;
            }
        }
        catch (Exception)
        {
        }

        if (@event == null)
            return await Task.FromResult(new BadRequestObjectResult($"event = null"));

        var notification = _mapper.Map<NotificationEvent>(@event);
        
        var device = _integralEndpoint.GetDevice(notification.IPAddress);
        // Falls back to the TCP peer address when the notification's own address matches no
        // device, and records that address on the notification so the consumer can tell which one
        // was used.
        if (device == null)
        {
            device = _integralEndpoint.GetDevice(context.Connection.RemoteIpAddress);
            if (device != null)
            {
                notification.UseContextAddress = true;
                notification.ContextAddress = context.Connection.RemoteIpAddress;
            }
        }
        if (device != null)
            await device.Consumer.ProcessMessage(notification, context.RequestAborted);
        return await Task.FromResult(new OkObjectResult("OK"));
    }
}
