/*
 * Finds Perco S-30 devices on the network in two passes and turns each one into a Unit built from
 * the module's template node. First, for every address the address-discovery service yields, it
 * sends a UDP init packet to port 18900 from one shared UdpClient. It also queries that address
 * over the v3 JSON API for sysinfo and yields a unit when the query succeeds. Then it reads UDP
 * replies on the same client for up to 15 seconds and splits them into 38-byte device records.
 * Both paths turn their data into ISettings, which getProps merges with the template's parameters.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text.Json;

using dralaria.driver.perco.module.api;
using dralaria.driver.perco.module.api.model.v2;
using dralaria.driver.perco.module.api.model.v2.config;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.model.v3.config.system;
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.services.perco;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.service;

public class PercoDiscovery : IDiscovery
{
    #region Fields

    private readonly ILogger
        _logger;

    private readonly IFactory
        _factory;

    private readonly IAddressDiscovery
        _addressDiscovery;

    /// <summary>
    /// Null when no registered unit factory matches AsmName, in which case Discovery yields
    /// nothing.
    /// </summary>
    private readonly IUnitFactory?
        _unitFactory;

    private readonly ApiFactoryV3
        _factoryV3;

    #endregion
    #region Properties

    public string
        AsmName
            => "dralaria.driver.perco";

    public string
        Model { get; } = "S-30";

    public string
        Brand { get; } = "Perco";

    public string
        ServiceType { get; } = "DiscoveryService";

    public string
        ServiceOwner { get; } = "DRALARIA_PERCO";

    /// <summary>
    /// A new value is generated for each instance.
    /// </summary>
    public Guid
        ServiceUid { get; } = Guid.NewGuid();

    #endregion

    public PercoDiscovery(
        ILogger<PercoDiscovery>
            logger,
        IFactory
            factory,
        ITransportFactory<ITransport<string>>
            transportFactory,
        IAddressDiscovery
            addressDiscovery,
        ApiFactoryV3
            factoryV3,
        IEnumerable<IUnitFactory>
            unitFactories)
    {
        var logger1 = logger;
        var factory1 = factory;
        var addressDiscovery1 = addressDiscovery;
        var factoryV31 = factoryV3;
        // Picks the first unit factory whose AsmName equals this service's AsmName; if none
        // matches, the field stays null.
        var unitFactory = unitFactories.FirstOrDefault(x => x.AsmName == AsmName);

        _logger            = logger1;
        _factory           = factory1;
        _addressDiscovery  = addressDiscovery1;
        _factoryV3         = factoryV31;
        _unitFactory       = unitFactory;
    }

    #region IService Discovery

    public async IAsyncEnumerable<Unit>
        Discovery([EnumeratorCancellation] CancellationToken token)
    {
        // Port 0 binds an ephemeral local port. The same client sends the init packets in the
        // first pass and receives the replies in getDevices, so it has to span both phases.
        UdpClient client    = new(0);
        var       addresses = new List<IPAddress>();

        if (_unitFactory is null) yield break;

        await using (var driverAddresses = _addressDiscovery.GetAvailableAddresses(token).GetAsyncEnumerator())
        {
            while (await driverAddresses.MoveNextAsync())
            {
                IPAddress localDevice = driverAddresses.Current;
                addresses.Add(localDevice);

                _logger.LogTrace(new EventId(108, "Perco S-30"), "Perco discovery: try {ip}", localDevice);
                
                // Each address is probed on UDP port 18900 with the init packet; replies to it are
                // only read later, in the listening phase.
                IPEndPoint   endPoint = new(localDevice, 18900);
                PercoPacket  packet   = new(DataDevice.GetInit());
                Byte[]       bytes    = packet.Serialize().ToArray();

                try
                {
                    client.SendAsync(bytes, bytes.Length, endPoint);
                }
                catch(Exception ex)
                {
                    _logger.LogWarning(new EventId(108, "Perco S-30"), "Discovery exception: {ex}", ex);
                }
            
                // A template node is fetched for each address before it is known whether the
                // device answers the v3 query.
                var template = await _unitFactory.GetNode(token);
                ReadConfigResponse? info = null;

                // Any failure of the v3 query, such as a timeout or transport error, is swallowed,
                // so the address simply yields no unit in this pass.
                try { info = await GetInfo(localDevice, token); } catch { /* ignored */ }
                if (info is not null)
                {
                    yield return template!.Root with {Properties = getProps(template.Root.Properties, getSettings(info))};
                }
            }
        }

        using (var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(token))
        {
            // The listening phase is limited to 15 seconds from this point, or ends sooner if the
            // caller's token is cancelled.
            tokenSource.CancelAfter(TimeSpan.FromSeconds(15));

            await foreach (var device in getDevices(client, tokenSource.Token))
            {
                var template = await _unitFactory.GetNode(token);
                yield return template!.Root with {Properties = getProps(template.Root.Properties, getSettings(device))};
            }
        }
    }

    #endregion
    #region Private & Internal

    /// <summary>
    /// Builds one Param per setting name, in the order of settings.Names, taking name, default,
    /// constraints and uniqueness from the template entry with the same Id. The type string follows
    /// the runtime type of the value. For example, cards = 12 (Int32) gives "int32", the address
    /// string gives "string", and any other type also falls back to "string".
    /// </summary>
    private static Param[] getProps(Param[] @params, ISettings settings)
        => settings.Names
            .Select(
                x =>
                {
                    var pdx = @params.FirstOrDefault(pdx => pdx.Id == x);

                    var
                        type = (settings.Get(x)) switch
                        {
                            Boolean => "bool",
                            Int32   => "int32",
                            Int64   => "int64",
                            Single  => "float",
                            _       => "string"
                        };
                    
                    // Internal is true when no template entry matched (pdx equals default). Name
                    // falls back to the setting name, and DefaultValue falls back to the current
                    // value, when the template leaves them null.
                    return new Param()
                    {
                        Id           = x,
                        Name         = pdx.Name ?? x,
                        Type         = type,
                        Value        = settings.Get(x),
                        Description  = "",
                        Internal     = pdx == default || pdx.Internal,
                        Readonly     = false,
                        DefaultValue = pdx.DefaultValue ?? settings.Get(x),

                        EnumConstraint  = pdx.EnumConstraint,
                        RangeConstraint = pdx.RangeConstraint,
                        Unique          = pdx.Unique
                    };
                    
                })



            .ToArray();

    private ISettings
        getSettings(ReadConfigResponse r)
        => _factory.CreateSettings<Object>(r.Settings);

    /// <summary>
    /// Asks one device for sysinfo over the v3 API under a 15-second limit linked to the caller's
    /// token. The reply is wrapped as a ReadConfigResponse whose settings hold address, MAC, app
    /// version, upper-cased product name and is_server 0. Errors and timeouts are not caught here;
    /// Discovery absorbs them.
    /// </summary>
    internal async Task<ReadConfigResponse>
        GetInfo(IPAddress address, CancellationToken token)
    {
        using var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);
        tokenSource.CancelAfter(TimeSpan.FromSeconds(15));

        var tr = await _factoryV3.GetTransport<string>(address.ToString(), null, tokenSource.Token);

        _logger.LogDebug(new EventId(108, "Perco S-30"), "Discovery API Perco v3: address {address}", address);

        var get = new GetCommand { Get = "sysinfo" };

        var j = JsonSerializer.Serialize(get);

        // The request has to be sent before Receive, which reads the single sysinfo reply.
        await tr.Send(j, tokenSource.Token);

        var str = await tr.Receive(tokenSource.Token);
        var info = JsonSerializer.Deserialize<Sysinfo>(str);

        return new ReadConfigResponse(
            "",
            "DRALARIA_PERCO",
            new Dictionary<String, Object>
            {
                {"address",     address.ToString()},
                {"mac",         info.Body.MAC},
                {"version",     info.Body.VersionApp},
                {"type_device", info.Body.Product.ToUpper()},
                {"is_server",   0},
            },
            Array.Empty<IInternalDevice>()
        );
    }

    /// <summary>
    /// Yields parsed device records from the UDP replies received on the shared client. The loop
    /// runs until the token is cancelled and no bytes remain available.
    /// </summary>
    private async IAsyncEnumerable<DataDevice>
        getDevices(UdpClient client, [EnumeratorCancellation] CancellationToken token)
    {
        do
        {
            Byte[] buffer;

            try
            {
                buffer = (await client.ReceiveAsync(token)).Buffer;
            }
            catch (Exception ex)
            {
                // Receive errors are logged and the loop goes on, unless the token is cancelled.
                _logger.LogError(new EventId(108, "Perco S-30"), "Perco discovery UDP ex {ex}", ex);
                if (token.IsCancellationRequested) break;
                continue;
            }

            // One datagram can carry several 38-byte records. For example, 76 bytes gives records
            // at offsets 0 and 38, and a trailing part shorter than 38 bytes is still passed to
            // Parse.
            for (var i = 0; i < buffer.Length; i +=  38)
            {
                yield return DataDevice.Parse(buffer.Skip(i).Take(38));
            }

            // Waits 30 ms, observing the token, before the loop condition decides whether to read
            // again.
            await Task.Delay(TimeSpan.FromMilliseconds(30), token);
        } while (client.Available > 0 || !token.IsCancellationRequested);
    }

    /// <summary>
    /// Turns one UDP record into settings: address, MAC and mask as formatted strings, the card
    /// capacity and count, and the device type cast to Int32, so getProps types it as "int32".
    /// </summary>
    private ISettings getSettings(DataDevice d)
        => _factory.CreateSettings<Object>(new Dictionary<String, Object>
        {
            {"address", d.IP.ToString("d", ".")},
            {"mac", d.Mac.ToString("X", ":")},
            {"mask", d.NetMask.ToString("d", ".")},
            {"max_cards", d.MaxCardCount},
            {"cards", d.CardCount},
            {"type_device", (Int32)d.DeviceType},
        });

    #endregion
}
