using System;
using System.Json;
using System.Json.Serialization;
using System.Net;
using Newtonsoft.Json;

namespace Brivimex.Service.NCPort
{
    /// <summary>
    /// Represents snapshot of the state of the NC-Port
    /// </summary>
    [Name("nc_port_state")]
    public struct NCPortState : IEquatable<NCPortState>
    {
        /// <summary>
        /// Signature
        /// </summary>
        [JsonProperty(PropertyName = "signature"), JsonRequired]
        public DeviceSignature Signature { get; set; }

        /// <summary>
        /// Address of the device
        /// </summary>
        [JsonProperty(PropertyName = "address"), JsonRequired]
        public IPAddress Address { get; set; }
                
        /// <summary>
        /// Flag, indicates whether Relay Expander is connected to this NC-Port
        /// </summary>
        [JsonProperty(PropertyName = "relay_expander_connected"), JsonRequired]
        public bool RelayExpanderConnected { get; set; }

        /// <summary>
        /// Flag, indicates whether NC-Port is connected and responds.
        /// </summary>
        [JsonProperty(PropertyName = "connected"), JsonRequired]
        public bool Connected { get; set; }

        /// <summary>
        /// Controller state
        /// </summary>
        [JsonProperty(PropertyName = "controller_state"), JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
        public byte[] ControllerState { get; set; }

        /// <summary>
        /// Operators delegate to Equals, so the value comparison below also drives change detection
        /// with == and !=.
        /// </summary>
        public static bool operator ==(NCPortState lhs, NCPortState rhs) => lhs.Equals(rhs);
        public static bool operator !=(NCPortState lhs, NCPortState rhs) => !lhs.Equals(rhs);

        /// <summary>
        /// ControllerState is compared by content through EqualsDeep, so two snapshots holding
        /// equal bytes in different arrays count as equal; the address is compared with
        /// object.Equals, so two null addresses also match.
        /// </summary>
        public bool Equals(NCPortState other) =>
            Signature == other.Signature &&
            object.Equals(Address, other.Address) &&
            RelayExpanderConnected == other.RelayExpanderConnected &&
            Connected == other.Connected &&
            ControllerState.EqualsDeep(other.ControllerState);

        public override bool Equals(object obj)
        {
            return obj is NCPortState state && Equals(state);
        }

        /// <summary>
        /// Hashes the same five fields Equals compares, to keep equal snapshots in the same hash
        /// bucket; GetHashCodeStable is used on the tuple, including the byte array.
        /// </summary>
        public override int GetHashCode() =>
            (Signature, Address, RelayExpanderConnected, Connected, ControllerState).GetHashCodeStable();
    }
}
