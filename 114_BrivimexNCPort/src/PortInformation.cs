/*
 * Describes a port for JSON: device signature, IP address, whether it is connected, and the relay
 * expander status.
 */
using System.Net;
using Newtonsoft.Json;

namespace Brivimex.NC.Port {



	public class PortInformation
	{


		

		[JsonProperty(PropertyName = "signature"), JsonRequired]
		public DeviceSignature Signature { get; set; } 

		[JsonProperty(PropertyName = "address"), JsonRequired]
		public IPAddress Address { get; set; } 


		
		[JsonProperty(PropertyName = "connected"), JsonRequired]
		public bool Connected { get; set; } = false;


		/// <summary>
		/// Nullable and not JsonRequired, so unlike the fields above this key may be missing from
		/// input.
		/// </summary>
		[JsonProperty(PropertyName = "relay_expander_connected")]
		public bool? RelayExpanderConnected { get; set; }



	}
}
