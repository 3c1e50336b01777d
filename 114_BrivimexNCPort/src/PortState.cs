/*
 * Value snapshot of a port's connection, used as the payload of state change events; equality
 * covers all five fields, with the controller state bytes compared through EqualsDeep, so two
 * snapshots count as different only when a field differs.
 */
using System;
using Newtonsoft.Json;
using System.Net;
using System.Json.Serialization;

namespace Brivimex.NC.Port {
	public struct PortState : IEquatable<PortState> {
		


		[JsonProperty(PropertyName = "signature")]
		public DeviceSignature Signature { get; set; } 

		[JsonProperty(PropertyName = "address")]
		public IPAddress Address { get; set; } 


		[JsonProperty(PropertyName = "connected"), JsonRequired]
		public bool Connected { get; set; }
		

		[JsonProperty(PropertyName = "relay_expander_connected")]
		public bool? RelayExpanderConnected { get; set; }
		
		

		[JsonProperty(PropertyName = "controller_state"), JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
		public byte[] ControllerState { get; set; }


		public static bool operator ==(PortState lhs, PortState rhs) {
			return lhs.Equals(rhs);
		}

		public static bool operator !=(PortState lhs, PortState rhs) {
			return !lhs.Equals(rhs);
		}


		public bool Equals(PortState other) {
			return Signature == other.Signature
				&& Equals(Address, other.Address)
				&& RelayExpanderConnected == other.RelayExpanderConnected
				&& Connected == other.Connected
				&& ControllerState.EqualsDeep(other.ControllerState);
		}

		public override bool Equals(object obj) {
			return obj is PortState arg && Equals(arg);
		}

		public override int GetHashCode() {
			// Hashes the same five fields that Equals compares, so equal states produce equal hash
			// codes.
			return HashCodeStable.Builder
				.With(Signature )
				.With(Address )
				.With(RelayExpanderConnected)
				.With(Connected)
				.With(ControllerState);
		}




	}
}
