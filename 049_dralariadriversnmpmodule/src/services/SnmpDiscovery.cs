/*
 * Finds SNMP agents on the addresses that an address discovery service returns, and yields one
 * unit for each agent reply, built on the node that the matching unit factory supplies. Discovery
 * starts a background scan and then streams from a channel that the discoverer's AgentFound event
 * fills. The scan completes that channel once every address has been probed. The channel field is
 * shared, and the event handler writes to whichever channel the latest Discovery call installed.
 */
namespace dralaria.driver.snmp.module.services;

using System.Net;

using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.lib.driver.service;
using dralaria.primitives.dto.meta;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.extension;

using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using System.Threading.Channels;

using Unit = primitives.dto.meta.Unit;

public class SnmpDiscovery: IDiscovery
{
	private readonly ILogger _logger;
	private readonly IFactory _factory;
	private readonly IAddressDiscovery _addressDiscovery;
	private readonly IUnitFactory? _unitFactory;
	private readonly SnmpOptions _options;

	private Channel<AgentFoundEventArgs> _channel;
	private Discoverer _discoverer;

	public string Model { get; } = "SNMP";
	public string Brand { get; } = "Generic-protocols";
	public string AsmName { get; } = "dralaria.driver.snmp";
	public Guid ServiceUid { get; } = Guid.NewGuid();

	public SnmpDiscovery(ILogger<SnmpDiscovery> logger, IOptions<SnmpOptions> options, IFactory factory,
		IAddressDiscovery addressDiscovery, IEnumerable<IUnitFactory> unitFactories)
	{
		_logger = logger;
		_factory = factory;
		_options = options.Value;
		_addressDiscovery = addressDiscovery;
		// Only the first factory whose AsmName equals this service's AsmName is kept; with none,
		// Discovery yields nothing.
		_unitFactory = unitFactories.FirstOrDefault(x => x.AsmName == AsmName);

		// A channel exists from construction, so the AgentFound handler has a writer even before
		// Discovery runs.
		_channel = Channel.CreateUnbounded<AgentFoundEventArgs>();
		_discoverer = new Discoverer();
		_discoverer.AgentFound += discovererAgentFound;
		_discoverer.ExceptionRaised += discovererExceptionRaised;
	}

	public async IAsyncEnumerable<Unit> Discovery([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
	{
		if (_unitFactory is null)
			yield break;
		_logger.LogTrace(Driver.LogId, "Start: SNMP discovery");
		// This node, fetched once per call, is the template that every yielded unit is copied
		// from.
		var device = await _unitFactory.GetNode(token);

		// Each call reads its own channel, as discovery() completes the one it fills.
		_channel = Channel.CreateUnbounded<AgentFoundEventArgs>();
		var discoveryTask = discovery(token);

		await foreach (var agentEvent in _channel.Reader.ReadAllAsync(token))
		{
			// Units are yielded as agents answer, before the scan finishes.
			yield return constructUnit(device, agentEvent);
		}

		await discoveryTask;
		_logger.LogTrace(Driver.LogId, "Done: SNMP discovery");
	}

	private async Task discovery(CancellationToken token)
	{
		// Only this endpoint's port is used, paired with each discovered address.
		var endpoint = new IPEndPoint(IPAddress.Any, _options.PollingPort);
		var timeout = (int)_options.DiscoveryTimeout.TotalMilliseconds;
		IEnumerable<IPAddress> ipAddresses = Array.Empty<IPAddress>();
		// All addresses are collected first, so probing waits for the address stream to end.
		await foreach (var address in _addressDiscovery.GetAvailableAddresses(token))
		{
			ipAddresses = ipAddresses.Append(address);
		}
		await Task.WhenAll(ipAddresses.Select(ip =>
		{
			var target = new IPEndPoint(ip, endpoint.Port);
			// Each address is probed on its own task, running V1 and V2 with the configured
			// community, then V3 without one, in order.
			return Task.Run(async () =>
			{
				await _discoverer.DiscoverAsync(Lextm.SharpSnmpLib.VersionCode.V1, target, new OctetString(_options.PublicCommunity), timeout);
				await _discoverer.DiscoverAsync(Lextm.SharpSnmpLib.VersionCode.V2, target, new OctetString(_options.PublicCommunity), timeout);
				await _discoverer.DiscoverAsync(Lextm.SharpSnmpLib.VersionCode.V3, target, null, timeout);
			});

		}));
		// Completing the writer is what lets ReadAllAsync finish.
		_channel.Writer.Complete();
	}

	private void discovererAgentFound(object? sender, AgentFoundEventArgs e)
	{
		_channel.Writer.TryWrite(e);
	}

	private void discovererExceptionRaised(object? sender, ExceptionRaisedEventArgs e)
	{
		_logger.LogError(Driver.LogId, "SNMP discovery error: {0}", e.Exception);
	}

	private Unit constructUnit(MetaDevice device, AgentFoundEventArgs agentEvent)
	{
		_logger.LogDebug(Driver.LogId, "SNMP agent discovery: address {0}", agentEvent.Agent.Address);
		// The reply variable's text names the node, or it is empty when the reply has no variable.
		ConfigNode root = new(agentEvent.Variable?.Data.ToString() ?? string.Empty, "AX_SNMP_AGENT",
			new Dictionary<string, object>
			{
				{"ip_address", agentEvent.Agent.Address.ToString()},
				{"polling_port", agentEvent.Agent.Port}
			}, []);
		// The agent settings are merged as parameters with the root's properties on a copy of the
		// root.
		return device.Root with { Properties = root.Settings.CreateSettings<object>().ToParameters().MergeMetaParams(device.Root.Properties).ToArray() };
	}
}
