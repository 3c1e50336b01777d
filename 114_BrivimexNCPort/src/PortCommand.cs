/*
 * Holds one outgoing command as a byte code plus an optional payload, which JSON carries as hex;
 * the factory methods build it from a raw code or an enum, taking the payload bytes from an
 * IBinaryProjectable.
 */
using System;
using System.Buffers.Binary;
using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.NC.Port {




public class PortCommand {

	[JsonProperty(PropertyName = "code"), JsonRequired]
	public byte Code { get; set; }
	
	[JsonProperty(PropertyName = "data"), JsonConverter(typeof(ByteArrayAsHexJsonConverter))]
	public byte[] Data { get; set; }


	

	public static PortCommand Create<TData>(byte code, TData data) where TData : IBinaryProjectable {
		return new PortCommand {
			Code = code,
			Data = data.ToArray()
		};
	}
	

	/// <summary>
	/// TData appears in no parameter, so it cannot be inferred and callers must name it explicitly.
	/// </summary>
	public static PortCommand Create<TCommand, TData>(TCommand command, byte[] data = null) where TCommand : Enum {
		return new PortCommand {
			Code = command.ToByte(),
			Data = data
		};
	}
	

	public static PortCommand Create<TCommand, TData>(TCommand command, TData data) where TCommand : Enum where TData : IBinaryProjectable {
		return new PortCommand {
			Code = command.ToByte(),
			Data = data.ToArray()
		};
	}
	


}



}
