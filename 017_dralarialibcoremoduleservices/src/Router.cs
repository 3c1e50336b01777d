/*
 * Relays models from driver buses to every registered product bus. Add sorts each bus by type: a
 * driver bus gets a background loop that runs each model through the registered message processors
 * and fans the result out. Any other bus is wrapped so models can be mapped to its element type,
 * and it is kept until its token is cancelled. PushMessage fans a model out the same way without
 * processing.
 */
#nullable enable
using System.Collections.Concurrent;
using System.Threading.Channels;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.core.module.services;

internal sealed class Router : IIxrarenRouter
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IDriverContext _context;
    public string ServiceOwner => "IxrarenRouter";
    public string ServiceType => "Router";
    public string AsmName => "dralaria";
    public Guid ServiceUid { get; } = Guid.NewGuid();

    private readonly ConcurrentDictionary<Guid, BusDecorator> _productChannels =
        new ConcurrentDictionary<Guid, BusDecorator>();

    public Router(ILogger<Router> logger, IMapper mapper, IDriverContext context)
    {
        _mapper = mapper;
        _logger = logger;
        _context = context;
    }

    public Task<IDataBus<T>> Add<T>(IDataBus<T> dataBus, CancellationToken token)
    {
        // Type-test against IDataBus<IIxrarenModel> decides the role. A product bus of that exact
        // type would be treated as a driver.
        if (dataBus is IDataBus<IIxrarenModel> driverChannel)
        {
            // The returned task is not awaited, so Add returns while the loop keeps reading the
            // driver bus.
            processDriver(driverChannel, token);
        }
        else if (dataBus != null)
        {
            var dec = new ChannelDec<T>(_mapper, dataBus);
            // TryAdd leaves an existing entry with the same ServiceUid in place.
            _productChannels.TryAdd(dataBus.ServiceUid, dec);
            token.Register(() =>
            {
                _logger.LogWarning("Bus is finished: {uid}, {type}", dataBus.ServiceUid, dataBus.AsmName);
                _productChannels.TryRemove(dataBus.ServiceUid, out _);
            });
        }

        return Task.FromResult(dataBus);
    }

    public async ValueTask PushMessage(IIxrarenModel model, CancellationToken token)
    {
        // Buses are written one after another; a slow bus delays the rest, and an exception stops
        // the remaining sends.
        foreach (var bus in _productChannels)
        {
            await bus.Value.Send(model, token);
        }
    }

    private async Task processDriver(IDataBus<IIxrarenModel> driverChannel, CancellationToken token)
    {
        var messageProcessors = _context.GetService<IEnumerable<IMessageProcessor>>().ToList();
        await foreach (var model in driverChannel.ReadAll(token))
        {
            try
            {
                var correctedModel = model;
                // Processors run in registration order and each receives the previous output; one
                // that throws is logged, and the model goes on without its change.
                foreach (var processor in messageProcessors)
                {
                    if (!processor.IsModelSupported(correctedModel)) continue;
                    try
                    {
                        correctedModel = await processor.Process(correctedModel, token);
                    }
                    catch (Exception e)
                    {
                        _logger.LogWarning(e, "[{0}] Failed to process message {ModelUID}", "processor",
                            correctedModel.ModelUID);
                    }
                }

                foreach (var bus in _productChannels)
                {
                    await bus.Value.Send(correctedModel, token);
                }
            }
            catch (Exception e)
            {
                // A failure while fanning out is logged and the loop moves on to the next model,
                // so one bad send does not end the driver loop.
                _logger.LogWarning(e, "Failed to process message: {uid}, {type}", driverChannel.ServiceUid,
                    driverChannel.AsmName);
            }
        }
    }

    /// <summary>
    /// Gives the dictionary one non-generic type for buses of different element types.
    /// </summary>
    private abstract class BusDecorator
    {
        public abstract Task Send(IIxrarenModel model, CancellationToken token);
    }

    private class ChannelDec<T> : BusDecorator
    {
        public IMapper Mapper { get; }
        public IDataBus<T> Bus { get; }

        public ChannelDec(IMapper mapper, IDataBus<T> bus)
        {
            Mapper = mapper;
            Bus = bus;
        }

        public override async Task Send(IIxrarenModel model, CancellationToken token)
        {
            // AutoMapper converts the model to T before the write.
            await Bus.Write(Mapper.Map<T>(model), token);
        }
    }
}
