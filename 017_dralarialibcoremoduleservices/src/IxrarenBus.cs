/*
 * Puts a System.Threading.Channels channel behind IDataBus. Write waits or drops according to the
 * configured full mode, and Read and ReadAll take items in order. Dispose completes the writer, so
 * ReadAll ends once the remaining items are drained.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;

namespace dralaria.lib.core.module.services ;

/// <summary>
/// Bounded channel shared by many writers and drained by one reader; capacity and full-mode come
/// from the "IxrarenChannel" configuration section.
/// </summary>
internal class IxrarenBus<T> : IDataBus<T> {
    public Guid ServiceUid { get; } = Guid.NewGuid();

    private readonly IConfiguration _configuration;

    public IxrarenBus(IConfiguration configuration) {
        _configuration = configuration;
        // _configuration must be assigned first, because getOptions reads it.
        _channel       = Channel.CreateBounded<T>(getOptions()) ;
    }

    private BoundedChannelOptions getOptions() {
        var section = _configuration.GetSection("IxrarenChannel");
        // A missing ChannelCapacity reads as 0, which BoundedChannelOptions rejects because
        // capacity must be at least 1. A missing full mode reads as the enum default, Wait.
        var options = new BoundedChannelOptions(section.GetValue<int>("ChannelCapacity"))
        {
            FullMode      = section.GetValue<BoundedChannelFullMode>("BoundedChannelFullMode"),
            SingleReader  = true,
            SingleWriter  = false
        };
        return options ;
    }

    readonly Channel<T> _channel;

    ChannelReader<T> _reader => _channel.Reader ;
    ChannelWriter<T> _writer => _channel.Writer ;
    
    public bool CanPeek => _channel.Reader.CanPeek ;

    public string ServiceType => "DataBus";
    
    public string ServiceOwner => "server_bus";
    
    public string AsmName => "dralaria";

    public void Dispose() {
        // After completion, further writes fail, and readers finish once the buffered items are
        // consumed.
        _channel?.Writer.Complete(null) ;
    }

    public IAsyncEnumerable<T> ReadAll(CancellationToken token = default) => _reader.ReadAllAsync(token) ;

    /// <summary>
    /// ReadAsync throws ChannelClosedException when the channel is completed and empty.
    /// </summary>
    public async ValueTask<T> Read(CancellationToken token = default) => await _reader.ReadAsync(token) ;

    public async Task Write(T model, CancellationToken token = default) => await _writer.WriteAsync(model, token) ;
}
