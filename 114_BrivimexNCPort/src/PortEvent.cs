/*
 * Describes one event received from a device: when it happened, which source raised it (the
 * controller or one of two access points), its code and an optional payload that DataGetAs
 * reinterprets as a typed structure.
 */
using System;
using System.Buffers.Binary;
using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.NC.Port {

public enum PortEventSourceType : byte {
	[System.Runtime.Serialization.EnumMember(Value = "controller"    )] Controller   = 0x0,
	[System.Runtime.Serialization.EnumMember(Value = "access_point_0")] AccessPoint0 = 0x1,
	[System.Runtime.Serialization.EnumMember(Value = "access_point_1")] AccessPoint1 = 0x2,
}
	



public class PortEvent {
	
	[JsonProperty(PropertyName = "timestamp"), JsonRequired]
	public DateTime Timestamp { get; set; }

	[JsonProperty(PropertyName = "source"), JsonRequired]
	public PortEventSourceType Source { get; set; } 

	[JsonProperty(PropertyName = "code"), JsonRequired]
	public byte Code { get; set; }

	[JsonProperty(PropertyName = "data"), JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
	public byte[] Data { get; set; }



	
	/// <summary>
	/// T needs a parameterless constructor so that ProjectAs can build it; Data is passed straight
	/// through, including when it is null.
	/// </summary>
	public T DataGetAs<T>() where T : IBinaryProjectable, new()
	{
		return Data.ProjectAs<T>();
	}




}


}
