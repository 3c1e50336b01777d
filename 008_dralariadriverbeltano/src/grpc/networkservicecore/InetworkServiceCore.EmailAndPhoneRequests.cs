#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using Google.Protobuf;
using Google.Protobuf.Reflection;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.grpc.networkservicecore;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class RemoveEmailAddressRequest : IMessage<RemoveEmailAddressRequest>, IMessage, System.IEquatable<RemoveEmailAddressRequest>, IDeepCloneable<RemoveEmailAddressRequest>, IBufferMessage {
    private static readonly MessageParser<RemoveEmailAddressRequest> _parser = new MessageParser<RemoveEmailAddressRequest>(() => new RemoveEmailAddressRequest());
    private UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<RemoveEmailAddressRequest> Parser { get { return _parser; } }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor {
        get { return InetworkServiceCoreReflection.Descriptor.MessageTypes[317]; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor {
        get { return Descriptor; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveEmailAddressRequest() {
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveEmailAddressRequest(RemoveEmailAddressRequest other) : this() {
        ids_ = other.ids_.Clone();
        partOfCreateOperation_ = other.partOfCreateOperation_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveEmailAddressRequest Clone() {
        return new RemoveEmailAddressRequest(this);
    }

    /// <summary>Field number for the "ids" field.</summary>
    public const int IdsFieldNumber = 1;
    private static readonly FieldCodec<dralaria.driver.beltano.grpc.common.Uuid> _repeated_ids_codec
        = FieldCodec.ForMessage(10, dralaria.driver.beltano.grpc.common.Uuid.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<dralaria.driver.beltano.grpc.common.Uuid> ids_ = new Google.Protobuf.Collections.RepeatedField<dralaria.driver.beltano.grpc.common.Uuid>();

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Google.Protobuf.Collections.RepeatedField<dralaria.driver.beltano.grpc.common.Uuid> Ids {
        get { return ids_; }
    }

    /// <summary>Field number for the "PartOfCreateOperation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 2;
    private bool partOfCreateOperation_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
        get { return partOfCreateOperation_; }
        set {
            partOfCreateOperation_ = value;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as RemoveEmailAddressRequest);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(RemoveEmailAddressRequest other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (!ids_.Equals(other.ids_)) return false;
        if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        hash ^= ids_.GetHashCode();
        if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
        ids_.WriteTo(ref output, _repeated_ids_codec);
        if (PartOfCreateOperation != false) {
            output.WriteRawTag(16);
            output.WriteBool(PartOfCreateOperation);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        size += ids_.CalculateSize(_repeated_ids_codec);
        if (PartOfCreateOperation != false) {
            size += 1 + 1;
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(RemoveEmailAddressRequest other) {
        if (other == null) {
            return;
        }
        ids_.Add(other.ids_);
        if (other.PartOfCreateOperation != false) {
            PartOfCreateOperation = other.PartOfCreateOperation;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            if ((tag & 7) == 4) {
                // Abort on any end group tag.
                return;
            }
            switch(tag) {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    ids_.AddEntriesFrom(ref input, _repeated_ids_codec);
                    break;
                }
                case 16: {
                    PartOfCreateOperation = input.ReadBool();
                    break;
                }
            }
        }
    }

}

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class AddPhoneNumberRequest : IMessage<AddPhoneNumberRequest>, IMessage, System.IEquatable<AddPhoneNumberRequest>, IDeepCloneable<AddPhoneNumberRequest>, IBufferMessage {
    private static readonly MessageParser<AddPhoneNumberRequest> _parser = new MessageParser<AddPhoneNumberRequest>(() => new AddPhoneNumberRequest());
    private UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<AddPhoneNumberRequest> Parser { get { return _parser; } }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor {
        get { return InetworkServiceCoreReflection.Descriptor.MessageTypes[318]; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor {
        get { return Descriptor; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AddPhoneNumberRequest() {
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AddPhoneNumberRequest(AddPhoneNumberRequest other) : this() {
        owner_ = other.owner_;
        ownerId_ = other.ownerId_ != null ? other.ownerId_.Clone() : null;
        data_ = other.data_ != null ? other.data_.Clone() : null;
        partOfCreateOperation_ = other.partOfCreateOperation_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AddPhoneNumberRequest Clone() {
        return new AddPhoneNumberRequest(this);
    }

    /// <summary>Field number for the "owner" field.</summary>
    public const int OwnerFieldNumber = 1;
    private dralaria.driver.beltano.grpc.common.PhoneNumberOwner owner_ = 0;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.PhoneNumberOwner Owner {
        get { return owner_; }
        set {
            owner_ = value;
        }
    }

    /// <summary>Field number for the "ownerId" field.</summary>
    public const int OwnerIdFieldNumber = 2;
    private dralaria.driver.beltano.grpc.common.Uuid ownerId_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.Uuid OwnerId {
        get { return ownerId_; }
        set {
            ownerId_ = value;
        }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 3;
    private PhoneNumberSaveData data_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PhoneNumberSaveData Data {
        get { return data_; }
        set {
            data_ = value;
        }
    }

    /// <summary>Field number for the "PartOfCreateOperation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 4;
    private bool partOfCreateOperation_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
        get { return partOfCreateOperation_; }
        set {
            partOfCreateOperation_ = value;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as AddPhoneNumberRequest);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AddPhoneNumberRequest other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Owner != other.Owner) return false;
        if (!object.Equals(OwnerId, other.OwnerId)) return false;
        if (!object.Equals(Data, other.Data)) return false;
        if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (Owner != 0) hash ^= Owner.GetHashCode();
        if (ownerId_ != null) hash ^= OwnerId.GetHashCode();
        if (data_ != null) hash ^= Data.GetHashCode();
        if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
        if (Owner != 0) {
            output.WriteRawTag(8);
            output.WriteEnum((int) Owner);
        }
        if (ownerId_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(OwnerId);
        }
        if (data_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(Data);
        }
        if (PartOfCreateOperation != false) {
            output.WriteRawTag(32);
            output.WriteBool(PartOfCreateOperation);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (Owner != 0) {
            size += 1 + CodedOutputStream.ComputeEnumSize((int) Owner);
        }
        if (ownerId_ != null) {
            size += 1 + CodedOutputStream.ComputeMessageSize(OwnerId);
        }
        if (data_ != null) {
            size += 1 + CodedOutputStream.ComputeMessageSize(Data);
        }
        if (PartOfCreateOperation != false) {
            size += 1 + 1;
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AddPhoneNumberRequest other) {
        if (other == null) {
            return;
        }
        if (other.Owner != 0) {
            Owner = other.Owner;
        }
        if (other.ownerId_ != null) {
            if (ownerId_ == null) {
                OwnerId = new dralaria.driver.beltano.grpc.common.Uuid();
            }
            OwnerId.MergeFrom(other.OwnerId);
        }
        if (other.data_ != null) {
            if (data_ == null) {
                Data = new PhoneNumberSaveData();
            }
            Data.MergeFrom(other.Data);
        }
        if (other.PartOfCreateOperation != false) {
            PartOfCreateOperation = other.PartOfCreateOperation;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            if ((tag & 7) == 4) {
                // Abort on any end group tag.
                return;
            }
            switch(tag) {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8: {
                    Owner = (dralaria.driver.beltano.grpc.common.PhoneNumberOwner) input.ReadEnum();
                    break;
                }
                case 18: {
                    if (ownerId_ == null) {
                        OwnerId = new dralaria.driver.beltano.grpc.common.Uuid();
                    }
                    input.ReadMessage(OwnerId);
                    break;
                }
                case 26: {
                    if (data_ == null) {
                        Data = new PhoneNumberSaveData();
                    }
                    input.ReadMessage(Data);
                    break;
                }
                case 32: {
                    PartOfCreateOperation = input.ReadBool();
                    break;
                }
            }
        }
    }

}

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class SavePhoneNumberRequest : IMessage<SavePhoneNumberRequest>, IMessage, System.IEquatable<SavePhoneNumberRequest>, IDeepCloneable<SavePhoneNumberRequest>, IBufferMessage {
    private static readonly MessageParser<SavePhoneNumberRequest> _parser = new MessageParser<SavePhoneNumberRequest>(() => new SavePhoneNumberRequest());
    private UnknownFieldSet _unknownFields;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<SavePhoneNumberRequest> Parser { get { return _parser; } }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor {
        get { return InetworkServiceCoreReflection.Descriptor.MessageTypes[319]; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor {
        get { return Descriptor; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePhoneNumberRequest() {
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePhoneNumberRequest(SavePhoneNumberRequest other) : this() {
        id_ = other.id_ != null ? other.id_.Clone() : null;
        data_ = other.data_ != null ? other.data_.Clone() : null;
        partOfCreateOperation_ = other.partOfCreateOperation_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePhoneNumberRequest Clone() {
        return new SavePhoneNumberRequest(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private dralaria.driver.beltano.grpc.common.Uuid id_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.Uuid Id {
        get { return id_; }
        set {
            id_ = value;
        }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 2;
    private PhoneNumberSaveData data_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PhoneNumberSaveData Data {
        get { return data_; }
        set {
            data_ = value;
        }
    }

    /// <summary>Field number for the "PartOfCreateOperation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 3;
    private bool partOfCreateOperation_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
        get { return partOfCreateOperation_; }
        set {
            partOfCreateOperation_ = value;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as SavePhoneNumberRequest);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SavePhoneNumberRequest other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (!object.Equals(Id, other.Id)) return false;
        if (!object.Equals(Data, other.Data)) return false;
        if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (id_ != null) hash ^= Id.GetHashCode();
        if (data_ != null) hash ^= Data.GetHashCode();
        if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output) {
        if (id_ != null) {
            output.WriteRawTag(10);
            output.WriteMessage(Id);
        }
        if (data_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(Data);
        }
        if (PartOfCreateOperation != false) {
            output.WriteRawTag(24);
            output.WriteBool(PartOfCreateOperation);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (id_ != null) {
            size += 1 + CodedOutputStream.ComputeMessageSize(Id);
        }
        if (data_ != null) {
            size += 1 + CodedOutputStream.ComputeMessageSize(Data);
        }
        if (PartOfCreateOperation != false) {
            size += 1 + 1;
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SavePhoneNumberRequest other) {
        if (other == null) {
            return;
        }
        if (other.id_ != null) {
            if (id_ == null) {
                Id = new dralaria.driver.beltano.grpc.common.Uuid();
            }
            Id.MergeFrom(other.Id);
        }
        if (other.data_ != null) {
            if (data_ == null) {
                Data = new PhoneNumberSaveData();
            }
            Data.MergeFrom(other.Data);
        }
        if (other.PartOfCreateOperation != false) {
            PartOfCreateOperation = other.PartOfCreateOperation;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            if ((tag & 7) == 4) {
                // Abort on any end group tag.
                return;
            }
            switch(tag) {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    if (id_ == null) {
                        Id = new dralaria.driver.beltano.grpc.common.Uuid();
                    }
                    input.ReadMessage(Id);
                    break;
                }
                case 18: {
                    if (data_ == null) {
                        Data = new PhoneNumberSaveData();
                    }
                    input.ReadMessage(Data);
                    break;
                }
                case 24: {
                    PartOfCreateOperation = input.ReadBool();
                    break;
                }
            }
        }
    }

}

#endregion
