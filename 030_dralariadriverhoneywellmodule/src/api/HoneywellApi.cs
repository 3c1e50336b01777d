/*
 * Wraps a remote Honeywell service so that each operation creates a fresh client from the factory
 * with the stored URL, makes one call on it, logs start and finish, and disposes the client before
 * returning. Besides the constructor fields there is no shared state, so calls can come in any
 * order. AlarmReset is built from three Disarm calls in a row. Poll runs a background loop that
 * pushes events from the client into a channel and yields them to the caller. When that loop
 * fails, it adds an all-null marker event before closing the stream.
 */
using System.Threading.Channels;
using Microsoft.Extensions.Logging;
using dralaria.driver.honeywell.module.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.honeywell.module.api;

public class HoneywellApi : IHoneywellApi, IDisposable
{
    private readonly ILogger<HoneywellApi> _logger;
    /// <summary>
    /// Base address passed to the factory on every call. It is set once in the constructor and
    /// never changes.
    /// </summary>
    private readonly string _url;
    private readonly IHoneywellApiFactory _apiFactory;

    public HoneywellApi(ILogger<HoneywellApi> logger, IHoneywellApiFactory apiFactory, string url)
    {
        _logger = logger;
        _apiFactory = apiFactory;
        _url = url;
    }

    public async ValueTask<HoneywellArmDisarmPartitionResult> Arm(string mac, int partition, ArmType armType,
        string code, CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID,
            $"Api: Arm method started. Parameters: mac={mac}, partition={partition}, armType={armType}");

        // A new client per call, disposed by the using declaration when the method exits, so no
        // connection is reused between operations.
        using var client = _apiFactory.CreateHttpClient(_url);
        var result = await client.Arm(mac, partition, armType, code, token);

        _logger.LogInformation(DriverConstants.LogID, "Api: Arm method finished");
        return result;
    }

    public async ValueTask<HoneywellArmDisarmPartitionResult> Disarm(string mac, int partition, string code,
        CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID,
            $"Api: Disarm method started. Parameters: mac={mac}, partition={partition}");

        using var client = _apiFactory.CreateHttpClient(_url);
        var result = await client.Disarm(mac, partition, code, token);

        _logger.LogInformation(DriverConstants.LogID, "Api: Disarm method finished");
        return result;
    }

    public async Task<List<HoneywellArmDisarmPartitionResult>> AlarmReset(string mac, int partition, string code, CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID,
            $"Api: AlarmReset method started. Parameters: mac={mac}, partition={partition}");
        var results=new List<HoneywellArmDisarmPartitionResult>();
        // Disarm runs three times in sequence, each with its own client, and every result is kept
        // in call order. A normal return therefore holds exactly three results. If any call
        // throws, the exception propagates and the results gathered so far are not returned.
        for (int i = 0; i < 3; i++)
        {
            var disarmResult = await Disarm(mac, partition, code, token);
            results.Add(disarmResult);
        }

        _logger.LogInformation(DriverConstants.LogID, "Api: AlarmReset method finished");
        return results;
    }

    public async ValueTask<HoneywellArmDisarmPartitionResult> Bypass(IUnit cnt, string zones,
        CancellationToken token)
    {
        // The second argument to Get is the fallback used for the MAC address and PIN passed to
        // Bypass.
        var mac = cnt.Settings.Get("mac", "00-00-00-00-00-00");
        var pin = cnt.Settings.Get("pin", "12342");
        _logger.LogInformation(DriverConstants.LogID,
            $"Api: Bypass method started. Parameters: mac={mac}, zones=" + zones);

        using var client = _apiFactory.CreateHttpClient(_url);
        var result = await client.Bypass(mac, zones, pin, token);

        _logger.LogInformation(DriverConstants.LogID, "Api: Bypass method finished");
        return result;
    }

    public void Dispose()
    {
        // Only writes a log entry. Each client is already disposed inside the method that created
        // it.
        _logger.LogInformation(DriverConstants.LogID, "Api: Dispose method called.");
    }

    public async ValueTask<HoneywellConfiguration> GetConfiguration(CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Api: GetConfiguration method started.");

        using var client = _apiFactory.CreateHttpClient(_url);
        var rvalue = await client.GetConfiguration(token);

        _logger.LogInformation(DriverConstants.LogID, "Api: GetConfiguration method finished.");
        return rvalue;
    }

    public async ValueTask<HoneywellZone[]> GetZonesConfiguration(string mac, int partNum, CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Api: GetConfiguration method started.");
        
        using var client = _apiFactory.CreateHttpClient(_url);
        var rvalue = await client.GetZonesConfiguration(mac, partNum, token);

        _logger.LogInformation(DriverConstants.LogID, "Api: GetConfiguration method finished.");
        return rvalue;
    }

    public async ValueTask<HoneywellStates> GetStates(CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Api: GetStates method started.");
        
        using var client = _apiFactory.CreateHttpClient(_url);
        var rvalue = await client.GetState(token);

        _logger.LogInformation(DriverConstants.LogID, "Api: GetStates method finished.");
        return rvalue;
    }

    /// <summary>
    /// The client lives for the whole enumeration. Events reach the caller through a channel filled
    /// by a separate task, so slow reading by the caller does not pause GetEvent.
    /// </summary>
    public async IAsyncEnumerable<HoneywellProtocol> Poll(CancellationToken token, HoneywelCount hc)
    {
        _logger.LogDebug(DriverConstants.LogID, "Api: Poll has been started.");
        using var client = _apiFactory.CreateHttpClient(_url);
        if (client == null)
        {
            _logger.LogError(DriverConstants.LogID, "Api: HttpClient creation failed.");
            throw new ArgumentException(nameof(client));
        }

        // Unbounded, so the producer's writes complete without waiting for the reader.
        var channel = Channel.CreateUnbounded<HoneywellProtocol>();
        _ = Task.Run(async () => 
        {
            try 
            {
                // Each time the GetEvent stream ends without error, the loop calls it again. It
                // stops only on cancellation or an exception.
                while (!token.IsCancellationRequested)
                {
                    await foreach (var recvRes in client.GetEvent(hc, token))
                    {
                        await channel.Writer.WriteAsync(recvRes, token);
                        // Short pause after each forwarded event before the next is read.
                        await Task.Delay(1, token);
                    }
                }
            }
            catch (Exception ex) 
            {
                _logger.LogError(DriverConstants.LogID, $"Api: Connection lost. Exception: {ex.Message}");
                // A HoneywellProtocol with all three values null tells the consumer that the
                // connection was lost. It is written before the channel closes, so it is the last
                // item read.
                await channel.Writer.WriteAsync(new HoneywellProtocol(null, null, null), token);
            }
            finally 
            {
                // Completing the writer lets ReadAllAsync below finish, which ends the caller's
                // enumeration.
                channel.Writer.Complete();
            }
        }, token);

        // Ends once the writer completes or the token is cancelled.
        await foreach (var item in channel.Reader.ReadAllAsync(token))
        {
            yield return item;
        }

        _logger.LogDebug(DriverConstants.LogID, "Api: Poll has been finished.");
    }
    
    /// <summary>
    /// Returns the client's boolean result for the port change without changing it.
    /// </summary>
    public async ValueTask<bool> SetPort(int port, CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Api: SetPort method started.");
        
        using var client = _apiFactory.CreateHttpClient(_url);
        var rvalue = await client.SetPort(port, token);

        _logger.LogInformation(DriverConstants.LogID, "Api: SetPort method finished.");
        return rvalue;
    }
}
