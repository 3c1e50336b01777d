/*
 * Finds devices on the network and turns each into a configured unit built from a template node.
 * Discovery collects every candidate IP address, probes them all concurrently, and for each one
 * that returns a MAC yields a copy of the template root. That copy's properties are rebuilt from
 * settings holding the IP and MAC. getProps builds those properties, taking labels and constraints
 * from matching template parameters.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.lib.driver.service;
using dralaria.primitives.dto.meta;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.peridect_plus.module.services;

internal sealed class PeridectPlusDiscovery(
    IFactory factory,
    IPeridectDiscovery peridectDiscovery,
    IAddressDiscovery addressDiscovery,
    IEnumerable<IUnitFactory> unitFactories,
    ILogger<PeridectPlusDiscovery> logger) : IDiscovery
{
    private readonly ILogger _logger = logger;
    private readonly IFactory _factory = factory;
    private readonly IPeridectDiscovery _peridectDiscovery = peridectDiscovery;
    private readonly IAddressDiscovery _addressDiscovery = addressDiscovery;
    /// <summary>
    /// If no registered factory has this assembly name, the field is null and Discovery yields
    /// nothing.
    /// </summary>
    private readonly IUnitFactory? _unitFactory = unitFactories.FirstOrDefault(x => x.AsmName == "dralaria.driver.peridect_plus");

    public string Model { get; } = "Punktir-C";

    public string Brand { get; } = "Avgit";

    public string AsmName { get; } = "dralaria.driver.peridect_plus";

    public Guid ServiceUid { get; } = Guid.NewGuid();

    public async IAsyncEnumerable<Unit> Discovery([EnumeratorCancellation] CancellationToken token)
    {
        if (_unitFactory is not null)
        {
            _logger.LogTrace(Driver.LogId, "Start: PeridectPlus discovery");

            // Addresses are collected in full before probing because Task.WhenAll needs the
            // complete set.
            IEnumerable<IPAddress> addresses = Array.Empty<IPAddress>();
            await foreach (var address in _addressDiscovery.GetAvailableAddresses(token))
                addresses = addresses.Append(address);

            // Results come back in the same order as the addresses.
            var results = await Task.WhenAll(addresses.Select(TryDiscovery));

            var node = await _unitFactory.GetNode(token);

            // A null MAC means the probe found no device at that address, so the entry is skipped.
            foreach (var x in results.Where(x => x.Mac is not null))
            {
                _logger.LogDebug(Driver.LogId, "PeridectPlus discovery: address {0}", x.Address);

                // The MAC is formatted as uppercase two-digit hex bytes joined by colons; for
                // example, bytes 0x0A and 0xFF give "0A:FF".
                var unit = new PeridectConfig
                (
                    string.Empty,
                    "DRALARIA_PERIDECT_PLUS",
                    new Dictionary<string, object?>
                    {
                        { "ip_address", x.Address?.ToString() },
                        { "mac", string.Join(':', x.Mac?.GetAddressBytes().Select(b => b.ToString("X2")) ?? []) },
                    },
                    []
                );

                // The with expression copies the template root and replaces only its properties,
                // leaving the shared node unchanged for the next device.
                var modifiedUnit = node.Root with { Properties = getProps(node.Root.Properties, _factory.CreateSettings(unit.Settings)) };
                yield return modifiedUnit;
            }
        }

        // This local function captures the outer cancellation token and pairs each address with
        // its probe result.
        async Task<(IPAddress? Address, PhysicalAddress? Mac)> TryDiscovery(IPAddress x)
        {
            _logger.LogTrace(Driver.LogId, "PeridectPlus try ip: {0}", x);
            return (x, await _peridectDiscovery.Discovery(x.ToString(), token));
        }
    }

    private static Param[] getProps(Param[] @params, ISettings settings)
    {
        return settings
            .Names
            .Select(x =>
            {
                // When no template parameter has this id, pd is the default value, so the name
                // falls back to the setting id and the default value falls back to the current
                // value.
                var pd = @params.FirstOrDefault(pdx => pdx.Id == x);

                // The type string comes from the value's runtime type, so 5 gives "int32", 5L
                // gives "int64", and anything else, including null, gives "string".
                var type = settings.Get(x) switch
                {
                    bool => "bool",
                    int => "int32",
                    long => "int64",
                    float => "float",
                    _ => "string"
                };

                return new Param
                {
                    Id = x,
                    Name = pd.Name ?? x,
                    Type = type,
                    Value = settings.Get(x),
                    Description = "",
                    Internal = pd == default || pd.Internal,
                    Readonly = false,
                    DefaultValue = pd.DefaultValue ?? settings.Get(x),
                    EnumConstraint = pd.EnumConstraint,
                    RangeConstraint = pd.RangeConstraint,
                    UniqueConstraint = pd.UniqueConstraint,
                };
            })
            .ToArray();
    }
}
