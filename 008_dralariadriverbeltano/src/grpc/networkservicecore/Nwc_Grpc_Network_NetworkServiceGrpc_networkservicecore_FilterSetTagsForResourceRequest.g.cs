using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.grpc.networkservicecore;
#pragma warning disable 0612, 1591, 8981
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed partial class SetFilterTagsForResourceRequest : pb::IMessage<SetFilterTagsForResourceRequest>
    , pb::IBufferMessage
    , pb::IDeepCloneable<SetFilterTagsForResourceRequest>, global::System.IEquatable<SetFilterTagsForResourceRequest> {
	private pb::UnknownFieldSet _unknownFields;

	/// <summary>Field number for the "id" field.</summary>
	public const int IdFieldNumber = 1;

	private dralaria.driver.beltano.grpc.common.Uuid id_;

	/// <summary>Field number for the "tag_ids" field.</summary>
	public const int TagIdsFieldNumber = 2;

	private readonly pbc::RepeatedField<dralaria.driver.beltano.grpc.common.Uuid> tagIds_ = new pbc::RepeatedField<dralaria.driver.beltano.grpc.common.Uuid>();
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static pb::MessageParser<SetFilterTagsForResourceRequest> Parser => _parser;

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static pbr::MessageDescriptor Descriptor => InetworkServiceCoreReflection.Descriptor.MessageTypes[324];

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public SetFilterTagsForResourceRequest() {
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public SetFilterTagsForResourceRequest(SetFilterTagsForResourceRequest other)
		: this() {
		id_ = ((other.id_ != null) ? other.id_.Clone() : null);
		tagIds_ = other.tagIds_.Clone();
		_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public SetFilterTagsForResourceRequest Clone() {
		return new SetFilterTagsForResourceRequest(this);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public Uuid Id {
		get { return id_; }
		set {
			id_ = value;
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public pbc::RepeatedField<dralaria.driver.beltano.grpc.common.Uuid> TagIds => tagIds_;

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override bool Equals(object other) {
		return Equals(other as SetFilterTagsForResourceRequest);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public bool Equals(SetFilterTagsForResourceRequest other) {
		if (other == null) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!object.Equals(Id, other.Id)) {
			return false;
		}
		if (!tagIds_.Equals(other.tagIds_)) {
			return false;
		}
		return object.Equals(_unknownFields, other._unknownFields);
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override int GetHashCode() {
		int num = 1;
		if (id_ != null) {
			num ^= Id.GetHashCode();
		}
		num ^= tagIds_.GetHashCode();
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
		if (id_ != null) {
			output.WriteRawTag(10);
			output.WriteMessage(Id);
		}
		tagIds_.WriteTo(ref output, _repeated_tagIds_codec);
		if (_unknownFields != null) {
			_unknownFields.WriteTo(ref output);
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public int CalculateSize() {
		int num = 0;
		if (id_ != null) {
			num += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
		}
		num += tagIds_.CalculateSize(_repeated_tagIds_codec);
		if (_unknownFields != null) {
			num += _unknownFields.CalculateSize();
		}
		return num;
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(SetFilterTagsForResourceRequest other) {
		if (other == null) {
			return;
		}
		if (other.id_ != null) {
			if (id_ == null) {
				Id = new dralaria.driver.beltano.grpc.common.Uuid();
			}
			Id.MergeFrom(other.Id);
		}
		tagIds_.Add(other.tagIds_);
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
					if (id_ == null) {
						Id = new dralaria.driver.beltano.grpc.common.Uuid();
					}
					input.ReadMessage(Id);
				break;
				case 18:
					tagIds_.AddEntriesFrom(ref input, _repeated_tagIds_codec);
				break;
				default:
					_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
				break;
			}
		}
	}

	private static readonly pb::MessageParser<SetFilterTagsForResourceRequest> _parser = new pb::MessageParser<SetFilterTagsForResourceRequest>(() => new SetFilterTagsForResourceRequest());

	private static readonly pb::FieldCodec<dralaria.driver.beltano.grpc.common.Uuid> _repeated_tagIds_codec = pb::FieldCodec.ForMessage(18u, dralaria.driver.beltano.grpc.common.Uuid.Parser);
}
#pragma warning restore 0612, 1591, 8981
