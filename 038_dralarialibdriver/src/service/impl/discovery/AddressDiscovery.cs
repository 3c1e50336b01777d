/*
 * Finds IPv4 hosts that answer ping and caches the result for three minutes. GetAvailableAddresses
 * holds a one-slot semaphore while it checks or rebuilds the cache. A rebuild takes candidates
 * from two sources: every address in each configured IPv4 address/mask pair, and hosts 1–254 of
 * the /24 around each local non-loopback interface address. All candidates are pinged
 * concurrently, and only those that respond are kept. Callers then stream the cached list.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

using dralaria.lib.driver.module.consts;
using dralaria.lib.driver.service.option;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using Timer = System.Timers.Timer;

namespace dralaria.lib.driver.service.impl.discovery;

public sealed class AddressDiscovery : IAddressDiscovery, IService
{
    /// <summary>
    /// Holds the time of the last scan and its responders; null forces a rescan.
    /// </summary>
    private (DateTime, IEnumerable<IPAddress>)?     _lastUpdate;
    private readonly IOptions<DiscoveryNet>         _options;
    private readonly ILogger                        _logger;
    public           string               ServiceType  => "Ping discovery";
    public           string               AsmName      => "dralaria.lib.driver";
    public           Guid                 ServiceUid   { get; } = Guid.NewGuid();
    private readonly SemaphoreSlim        _slim         = new(1, 1);

    public AddressDiscovery(
        ILogger<AddressDiscovery>              logger,
        IOptions<DiscoveryNet>                 options
        )
    {
        _logger = logger;
        _options = options;
    }

    public async IAsyncEnumerable<IPAddress?> GetAvailableAddresses([EnumeratorCancellation] CancellationToken token)
    {
        await _slim.WaitAsync(token);
        // Drops cached results older than three minutes so the block below rescans.
        if (_lastUpdate is not null && DateTime.Now - _lastUpdate.Value.Item1 > TimeSpan.FromMinutes(3))
        {
            debugLog("Update is needed");
            _lastUpdate = null;
        }

        if (_lastUpdate is null)
        {
            var pingable        =  new List<IPAddress>();
            
            // Scans configured subnets first: each entry's address and mask are parsed, an
            // unparsable pair yields nothing, and a missing IPv4 section yields an empty list.
            foreach(IPAddress? item in await getPingableIPs(_options.Value?.IPv4?.SelectMany(x=>getAccessableIpByMask(IPAddress.TryParse(x?.Address, out IPAddress?  addr)? addr : null,IPAddress.TryParse(x?.Mask, out IPAddress?  mask)? mask : null))! ?? new List<IPAddress>(), token))
            {
                pingable.Add(item);
            }

            // Then scans the local interfaces' /24 ranges; an address found in both sources is
            // added twice.
            foreach (IPAddress? item in (await getPingableIPs(getAccessableIp(IPAddress.Any,token), token)))
            {
                pingable.Add(item);
            }

            _lastUpdate = (DateTime.Now, pingable);
        }

        // Releases the semaphore before yielding so other callers are not blocked while this one
        // enumerates.
        _slim.Release();

        if (_lastUpdate?.Item2 is null)
        {
            warningLog("There are no suitable adresses");
            yield break;
        };
        foreach (IPAddress? availableAddress in _lastUpdate?.Item2!)
        {
            yield return availableAddress;
        };
    }

    private IEnumerable<IPAddress> getAccessableIpByMask(IPAddress? addr, IPAddress? mask)
    {
        if (addr is null || mask is null) yield break;
        if (IPAddress.IsLoopback(addr)) yield break; 
        // Reversing the network-order bytes makes ToUInt32 read the address as its numeric value
        // on little-endian hosts.
        uint intIp   = BitConverter.ToUInt32(addr.GetAddressBytes().Reverse().ToArray());
        uint intMask = BitConverter.ToUInt32(mask.GetAddressBytes().Reverse().ToArray());
        uint baseIntIp = intIp & intMask;
        for (uint i = baseIntIp; i < baseIntIp + (uint.MaxValue - intMask); i++)
        { 
            var ip = BitConverter.GetBytes(i);
            yield return IPAddress.Parse($"{ip[3]}.{ip[2]}.{ip[1]}.{ip[0]}");
        }
    }

    private IEnumerable<IPAddress> getAccessableIp(
        IPAddress                              addr,
        CancellationToken                      token)
    {
        IEnumerable<IPAddress> addresses = Array.Empty<IPAddress>();
        if (addr == IPAddress.Any)
        {
            addresses = NetworkInterface.GetAllNetworkInterfaces()
                                        .SelectMany(x=>x.GetIPProperties().UnicastAddresses)
                                        .Select(x=>x.Address)
                                        .Where(x=>x.AddressFamily is System.Net.Sockets.AddressFamily.InterNetwork)
                                        .Where(x=>!x.Equals(IPAddress.Loopback));
        }
        else
        {
            addresses = new[] { addr };
        }
        foreach (var ip in addresses.Select(x => x.GetAddressBytes()))
        {
            if (ip.Length != 4)
            {
                continue;
            }
            // Covers host parts .1 to .254 of the address's /24, whatever its real mask.
            for (byte i = 1; i < 255; i++)
            {
                yield return new IPAddress(new[] {ip[0], ip[1], ip[2], i});
            }
        }
    }

    /// <summary>
    /// Pings every candidate at once; failed addresses become IPAddress.None and are then filtered
    /// out.
    /// </summary>
    private static async Task<IEnumerable<IPAddress>> getPingableIPs(
        IEnumerable<IPAddress> ips,
        CancellationToken      token) =>
        (await Task.WhenAll(ips.Select(
                                async ip => await checkIp(ip) ? ip : IPAddress.None))).Where(x => x != IPAddress.None);

    private static async Task<bool> checkIp(IPAddress address)
    {
        using var p = new Ping();
        try
        {
            // Uses a 15 ms timeout; any exception counts as unreachable.
            return (await p.SendPingAsync(address, 15)).Status == IPStatus.Success;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Both log helpers tag messages with LibDriver.LogID and this service's type, assembly name
    /// and instance Guid.
    /// </summary>
    private                   void debugLog(string data) =>
        _logger.LogDebug(LibDriver.LogID, "{ServiceType} {ServiceOwner} {ServiceUid} : {data}", ServiceType, AsmName, ServiceUid, data);

    private                  void warningLog(string data) =>
        _logger.LogWarning(LibDriver.LogID, "{ServiceType} {ServiceOwner} {ServiceUid} : {data}", ServiceType, AsmName, ServiceUid, data);
    public void Dispose()
    {
      _slim.Dispose();
    }
}
