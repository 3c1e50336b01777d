/*
 * Discovers devices over UDP and turns each reply into a unit description. A socket on port 30303
 * starts listening before a one-byte probe goes to every address from the address discovery
 * service. Replies are collected until the configured timeout and parsed for a MAC address. Each
 * reply is then merged with the node metadata from the unit factory whose assembly name matches.
 * Without such a factory, nothing is yielded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.lib.driver.service;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extensions;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.serializers;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;

namespace dralaria.driver.peridect_plus.module.service;

public class PeridectPlusDiscovery : IDiscovery
{
    private readonly ILogger _logger;
    private readonly IFactory _factory;
    private readonly IPeridectPlusApi _peridectPlusApi;
    private readonly IAddressDiscovery _addressDiscovery;
    private readonly IUnitFactory? _unitFactory;
    private readonly PeridectPlusOptions _options;

    public PeridectPlusDiscovery(IFactory factory, IPeridectPlusApi peridectPlusApi, IAddressDiscovery addressDiscovery, IEnumerable<IUnitFactory> unitFactories,
        IOptions<PeridectPlusOptions> options, ILogger<PeridectPlusDiscovery> logger)
    {
        _peridectPlusApi = peridectPlusApi;
        _options = options.Value;
        _logger = logger;
        _factory = factory;
        _addressDiscovery = addressDiscovery;
        // Stays null when no factory's AsmName matches, which turns Discovery into an empty
        // sequence.
        _unitFactory = unitFactories.FirstOrDefault(x => x.AsmName == AsmName);
    }

    /// <inheritdoc />
    public string Model { get; } = "Punktir-C";

    /// <inheritdoc />
    public string Brand { get; } = "Avgit";

    /// <inheritdoc />
    public string AsmName { get; } = "dralaria.driver.peridect_plus";

    /// <inheritdoc />
    public Guid ServiceUid { get; } = Guid.NewGuid();

    /// <inheritdoc />
    public async IAsyncEnumerable<Unit?> Discovery([EnumeratorCancellation] CancellationToken token)
    {
        if (_unitFactory is not null)
        {
            _logger.LogTrace(Driver.LogId, "Start: PeridectPlus discovery");
            // The local port is fixed at 30303, the same port the probes target; the client is
            // disposed when enumeration finishes.
            using var udp = new UdpClient(30303);
            var ipAddresses = await _addressDiscovery.GetAvailableAddresses(token).ToArrayAsync(token);
            // Receiving starts before sending and is awaited only afterwards, so replies that
            // arrive while probes are still going out are not missed.
            var receivedTask = receive(udp, token);
            await send(udp, ipAddresses, token);
            var metaDevice = await _unitFactory.GetNode(token);
            // Replies are not deduplicated, so a device that answers twice yields two units.
            foreach (var (ip, mac) in await receivedTask)
            {
                _logger.LogDebug(Driver.LogId, $"PeridectPlus discovery: address {ip}");
                // Each reply becomes a DRALARIA_PERIDECT_PLUS config with no children, holding
                // ip_address and mac.
                var peridetConfig = new PeridectConfig("DRALARIA_PERIDECT_PLUS", new Dictionary<string, object>
                {
                    { "ip_address", ip.ToString() },
                    { "mac", mac }
                }, Array.Empty<PeridectConfig>());
                // The with expression copies the node's root unit and replaces only Properties,
                // which are built from the new settings.
                var unit = metaDevice.Root with
                {
                    Properties = getProps(metaDevice.Root.Properties, _factory.CreateSettings<dynamic>(peridetConfig.Settings))
                };
                yield return unit;
            }
        }
    }

    /// <summary>
    /// Builds one Param per settings name, taking metadata from the root param with the same Id.
    /// When there is no match, Name falls back to the setting name, Internal becomes true and
    /// DefaultValue becomes the current value.
    /// </summary>
    private static Param[] getProps(Param[] @params, ISettings settings)
       => settings.Names.Select(x =>
       {
           var param = @params.FirstOrDefault(pdx => pdx.Id == x);
           settings.Get(x);
           // Maps the value's runtime type to a meta type name; for example, an int 5 gives
           // "int32", and any unlisted type, double included, is reported as "string".
           var metaType = settings.Get(x) switch
           {
               bool => "bool",
               int => "int32",
               long => "int64",
               float => "float",
               _ => "string" //string, datetime, time, bytes
           };
           return new Param
           {
               Id = x,
               Name = param.Name ?? x,
               Type = metaType,
               Value = settings.Get(x),
               Description = "",
               Internal = param == default ? true : param.Internal,
               Readonly = false,
               DefaultValue = param.DefaultValue ?? settings.Get(x),
               EnumConstraint = param.EnumConstraint,
               RangeConstraint = param.RangeConstraint,
               Unique = param.Unique
           };
       }
   ).ToArray();

    /// <summary>
    /// Sends the probe to all addresses concurrently; a failed send is logged and counted as zero
    /// bytes, so one bad address does not fail the whole batch.
    /// </summary>
    private async Task send(UdpClient udp, IEnumerable<IPAddress> addresses, CancellationToken token)
    {
        var data = Encoding.Default.GetBytes("D");
        await Task.WhenAll(addresses.Select(async x =>
        {
            _logger.LogTrace(Driver.LogId, "PeridectPlus try ip: {ip}", x);
            try
            {
                return await udp.SendAsync(data, new IPEndPoint(x, 30303), token);
            }
            catch (Exception e)
            {
                _logger.LogWarning(Driver.LogId, $"PeridectPlus discovery exception: {e}");
                return 0;
            }
        }));
    }

    /// <summary>
    /// The linked token ends the wait when DiscoveryTimeout elapses or when the caller cancels,
    /// whichever comes first.
    /// </summary>
    private async Task<IEnumerable<DiscoveryData>> receive(UdpClient udp, CancellationToken token)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        cts.CancelAfter(_options.DiscoveryTimeout);

        var devices = new List<DiscoveryData>();

        // Every error, including the cancellation that ends the wait, is logged and the loop
        // rechecks the token, so it exits once the timeout fires.
        while (!cts.IsCancellationRequested)
            try
            {
                var response = await udp.ReceiveAsync(cts.Token);
                var data = Encoding.Default.GetString(response.Buffer);
                var dataParams = data.Split("\r\n");
                // A reply needs at least two CRLF-separated lines, and the MAC comes from the
                // second one: "00-1a-2b-3c-4d-5e" becomes "00:1A:2B:3C:4D:5E". Replies without a
                // match are dropped.
                if (dataParams.Length >= 2)
                {
                    var mac = Regex.Match(dataParams[1], @"([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})").Value;
                    if (!string.IsNullOrEmpty(mac))
                    {
                        devices.Add(new DiscoveryData(response.RemoteEndPoint.Address, mac.Replace('-', ':').ToUpper()));
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogWarning(Driver.LogId, $"PeridectPlus receive exception: {e}");
            }
        return devices;
    }

    private record struct DiscoveryData(IPAddress ip, string mac);
}
