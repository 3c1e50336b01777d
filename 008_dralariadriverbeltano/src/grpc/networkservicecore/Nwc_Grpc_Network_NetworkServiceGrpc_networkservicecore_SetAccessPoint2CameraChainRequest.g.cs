using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.grpc.networkservicecore;
#pragma warning disable 0612, 1591, 8981
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed partial class SetAccessPoint2CameraChainRequest : pb::IMessage<SetAccessPoint2CameraChainRequest>
    , pb::IBufferMessage
    , pb::IDeepCloneable<SetAccessPoint2CameraChainRequest>, global::System.IEquatable<SetAccessPoint2CameraChainRequest> {
	private pb::UnknownFieldSet _unknownFields;

	/// <summary>Field number for the "value" field.</summary>
	public const int ValueFieldNumber = 1;

	private dralaria.driver.beltano.grpc.common.Uuid value_;

	/// <summary>Field number for the "firstCameras" field.</summary>
	public const int FirstCamerasFieldNumber = 2;

	private readonly pbc::RepeatedField<AccessPoint2CameraChain> firstCameras_ = new pbc::RepeatedField<AccessPoint2CameraChain>();
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static pb::MessageParser<SetAccessPoint2CameraChainRequest> Parser => _parser;

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static pbr::MessageDescriptor Descriptor => InetworkServiceCoreReflection.Descriptor.MessageTypes[326];

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public SetAccessPoint2CameraChainRequest() {
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public SetAccessPoint2CameraChainRequest(SetAccessPoint2CameraChainRequest other)
		: this() {
		value_ = ((other.value_ != null) ? other.value_.Clone() : null);
		firstCameras_ = other.firstCameras_.Clone();
		_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public SetAccessPoint2CameraChainRequest Clone() {
		return new SetAccessPoint2CameraChainRequest(this);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public Uuid Value {
		get { return value_; }
		set {
			value_ = value;
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public pbc::RepeatedField<AccessPoint2CameraChain> FirstCameras => firstCameras_;

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override bool Equals(object other) {
		return Equals(other as SetAccessPoint2CameraChainRequest);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public bool Equals(SetAccessPoint2CameraChainRequest other) {
		if (other == null) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!object.Equals(Value, other.Value)) {
			return false;
		}
		if (!firstCameras_.Equals(other.firstCameras_)) {
			return false;
		}
		return object.Equals(_unknownFields, other._unknownFields);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override int GetHashCode() {
		int num = 1;
		if (value_ != null) {
			num ^= Value.GetHashCode();
		}
		num ^= firstCameras_.GetHashCode();
		if (_unknownFields != null) {
			num ^= _unknownFields.GetHashCode();
		}
		return num;
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override string ToString() {
		return pb::JsonFormatter.ToDiagnosticString(this);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void WriteTo(pb::CodedOutputStream output) {
		output.WriteRawMessage(this);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
		if (value_ != null) {
			output.WriteRawTag(10);
			output.WriteMessage(Value);
		}
		firstCameras_.WriteTo(ref output, _repeated_firstCameras_codec);
		if (_unknownFields != null) {
			_unknownFields.WriteTo(ref output);
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public int CalculateSize() {
		int num = 0;
		if (value_ != null) {
			num += 1 + pb::CodedOutputStream.ComputeMessageSize(Value);
		}
		num += firstCameras_.CalculateSize(_repeated_firstCameras_codec);
		if (_unknownFields != null) {
			num += _unknownFields.CalculateSize();
		}
		return num;
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(SetAccessPoint2CameraChainRequest other) {
		if (other == null) {
			return;
		}
		if (other.value_ != null) {
			if (value_ == null) {
				Value = new dralaria.driver.beltano.grpc.common.Uuid();
			}
			Value.MergeFrom(other.Value);
		}
		firstCameras_.Add(other.firstCameras_);
		_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(pb::CodedInputStream input) {
		input.ReadRawMessage(this);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
		uint num;
		while ((num = input.ReadTag()) != 0) {
			if ((num & 7u) == 4) {
				break;
			}
			switch (num) {
				case 10:
					if (value_ == null) {
						Value = new dralaria.driver.beltano.grpc.common.Uuid();
					}
					input.ReadMessage(Value);
				break;
				case 18:
					firstCameras_.AddEntriesFrom(ref input, _repeated_firstCameras_codec);
				break;
				default:
					_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
				break;
			}
		}
	}

	private static readonly pb::MessageParser<SetAccessPoint2CameraChainRequest> _parser = new pb::MessageParser<SetAccessPoint2CameraChainRequest>(() => new SetAccessPoint2CameraChainRequest());

	private static readonly pb::FieldCodec<AccessPoint2CameraChain> _repeated_firstCameras_codec = pb::FieldCodec.ForMessage(18u, AccessPoint2CameraChain.Parser);
}
#pragma warning restore 0612, 1591, 8981
