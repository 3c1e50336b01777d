/*
 * Defines the JSON shapes for a door-state query and its reply. GetDoorStateRoot nests a
 * TdcGetDoorState under the property name "tdc:GetDoorState", so it serializes as
 * {"tdc:GetDoorState":{"Token":"..."}}. The reply's DoorState keeps every field as a raw string.
 * GetDoorStateResponse parses those strings into enum values with Enum.Parse each time a property
 * is read. DriverDoorState carries the same enum-typed values as plain settable properties, with
 * no parsing.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData
{
    public record GetDoorStateRoot
    {
        /// <summary>
        /// The token goes into a new inner object, and the private setter keeps that object fixed
        /// after construction.
        /// </summary>
        public GetDoorStateRoot(string token) => tdcGetDoorState = new() { Token = token };

        [JsonPropertyName("tdc:GetDoorState")]
        public TdcGetDoorState tdcGetDoorState { get; private set; }
    }

    public record TdcGetDoorState
    {
        string _token = string.Empty;

        [JsonPropertyName("Token")]
        public string Token { get => _token; set => _token = value; }
    }

    public record DoorState
    {
        string _doorMode = string.Empty;

        [JsonPropertyName("DoorMode")]
        public string DoorMode { get => _doorMode; set => _doorMode = value; }

        [JsonPropertyName("DoorPhysicalState")]
        public string DoorPhysicalState { get; set; }

        [JsonPropertyName("LockPhysicalState")]
        public string LockPhysicalState { get; set; }

        [JsonPropertyName("DoubleLockPhysicalState")]
        public string DoubleLockPhysicalState { get; set; }

        [JsonPropertyName("Alarm")]
        public string Alarm { get; set; }
    }

    public record GetDoorStateResponse
    {
        [JsonPropertyName("DoorState")]
        public DoorState StateObject { get; set; } = new();

        [JsonIgnore]
        public DoorStates State => (DoorStates)Enum.Parse(typeof(DoorStates), StateObject.DoorMode);

        [JsonIgnore]
        public DoorPhysicalState? DoorPhysicalState => StateObject.DoorPhysicalState is not null ? (DoorPhysicalState)Enum.Parse(typeof(DoorPhysicalState), StateObject.DoorPhysicalState) : null;

        [JsonIgnore]
        public LockPhysicalState? LockPhysicalState => StateObject.LockPhysicalState is not null ? (LockPhysicalState)Enum.Parse(typeof(LockPhysicalState), StateObject.LockPhysicalState) : null;

        [JsonIgnore]
        public LockPhysicalState? DoubleLockPhysicalState => StateObject.DoubleLockPhysicalState is not null ? (LockPhysicalState)Enum.Parse(typeof(LockPhysicalState), StateObject.DoubleLockPhysicalState) : null;

        [JsonIgnore]
        public AlarmState? AlarmState => StateObject.Alarm is not null ? (AlarmState)Enum.Parse(typeof(AlarmState), StateObject.Alarm) : null;
    }

    public record DriverDoorState
    {
        public DoorStates State { get; set; }
        public DoorPhysicalState? DoorPhysicalState { get; set; }
        public LockPhysicalState? LockPhysicalState { get; set; }
        public LockPhysicalState? DoubleLockPhysicalState { get; set; }
        public AlarmState? AlarmState { get; set; }
    }
}
