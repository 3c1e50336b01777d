/*
 * Timings and flags for a port, with defaults that stay in place when the JSON omits a key.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.NC.Port {
	
	
	
public class PortConfiguration {


	[JsonProperty(PropertyName = "command_timeout")]
	public TimeSpan CommandTimeout { get; set; } = TimeSpan.FromSeconds(5);
	
	[JsonProperty(PropertyName = "command_retry_count")]
	public int CommandRetryCount { get; set; } = 3;

	[JsonProperty(PropertyName = "keepalive_interval")]
	public TimeSpan KeepAliveInterval { get; set; } = TimeSpan.FromSeconds(3);
	
	/// <summary>
	/// The 12 s default equals four of the default 3 s keepalive intervals.
	/// </summary>
	[JsonProperty(PropertyName = "not_respond_interval")]
	public TimeSpan NotRespondInterval { get; set; } = TimeSpan.FromSeconds(12);

	[JsonProperty(PropertyName = "port_poke_interval")]
	public TimeSpan PortPokeInterval { get; set; } = TimeSpan.FromMilliseconds(200);
	
	/// <summary>
	/// Legacy protocol mode stays on unless the configuration sets it to false.
	/// </summary>
	[JsonProperty(PropertyName = "legacy_protocol_mode")]
	public bool LegacyProtocolMode { get; set; } = true;



}





}
