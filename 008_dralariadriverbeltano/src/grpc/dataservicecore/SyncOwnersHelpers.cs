using System.ComponentModel.DataAnnotations;
using dralaria.driver.beltano.grpc.common;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.dataservicecore;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class AdditionalFieldValue
    : IMessage<AdditionalFieldValue>, IEquatable<AdditionalFieldValue>, IDeepCloneable<AdditionalFieldValue>, IBufferMessage
{
    private static readonly MessageParser<AdditionalFieldValue> _parser = new MessageParser<AdditionalFieldValue>(() => new AdditionalFieldValue());

    private UnknownFieldSet _unknownFields;

    public const int AdditionalFieldInfoFieldNumber = 1;
    private AdditionalFieldBase additionalFieldInfo_;

    public const int OwnerValueFieldNumber = 2;
    private OwnerValueBase ownerValue_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<AdditionalFieldValue> Parser => _parser;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => IdataServiceCoreReflection.Descriptor.MessageTypes[523];

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdditionalFieldValue()
    {
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdditionalFieldValue(AdditionalFieldValue other) : this()
    {
        additionalFieldInfo_ = other.additionalFieldInfo_ != null ? other.additionalFieldInfo_.Clone() : null;
        ownerValue_ = other.ownerValue_ != null ? other.ownerValue_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdditionalFieldValue Clone()
    {
        return new AdditionalFieldValue(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AdditionalFieldBase AdditionalFieldInfo
    {
        get { return additionalFieldInfo_; }
        set { additionalFieldInfo_ = value; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnerValueBase OwnerValue
    {
        get { return ownerValue_; }
        set { ownerValue_ = value; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as AdditionalFieldValue);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AdditionalFieldValue other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (!object.Equals(AdditionalFieldInfo, other.AdditionalFieldInfo))
        {
            return false;
        }
        if (!object.Equals(OwnerValue, other.OwnerValue))
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (additionalFieldInfo_ != null)
        {
            hash ^= AdditionalFieldInfo.GetHashCode();
        }
        if (ownerValue_ != null)
        {
            hash ^= OwnerValue.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (additionalFieldInfo_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(AdditionalFieldInfo);
        }
        if (ownerValue_ != null)
        {
            output.WriteRawTag(18);
            output.WriteMessage(OwnerValue);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (additionalFieldInfo_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(AdditionalFieldInfo);
        }
        if (ownerValue_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(OwnerValue);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AdditionalFieldValue other)
    {
        if (other == null)
        {
            return;
        }
        if (other.additionalFieldInfo_ != null)
        {
            if (additionalFieldInfo_ == null)
            {
                AdditionalFieldInfo = new AdditionalFieldBase();
            }
            AdditionalFieldInfo.MergeFrom(other.AdditionalFieldInfo);
        }
        if (other.ownerValue_ != null)
        {
            if (ownerValue_ == null)
            {
                OwnerValue = new OwnerValueBase();
            }
            OwnerValue.MergeFrom(other.OwnerValue);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    if (additionalFieldInfo_ == null)
                    {
                        AdditionalFieldInfo = new AdditionalFieldBase();
                    }
                    input.ReadMessage(AdditionalFieldInfo);
                    break;
                case 18:
                    if (ownerValue_ == null)
                    {
                        OwnerValue = new OwnerValueBase();
                    }
                    input.ReadMessage(OwnerValue);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class OwnerAdditionalFieldsValue
    : IMessage<OwnerAdditionalFieldsValue>, IEquatable<OwnerAdditionalFieldsValue>, IDeepCloneable<OwnerAdditionalFieldsValue>, IBufferMessage
{
    private static readonly MessageParser<OwnerAdditionalFieldsValue> _parser = new MessageParser<OwnerAdditionalFieldsValue>(() => new OwnerAdditionalFieldsValue());

    private static readonly FieldCodec<AdditionalFieldValue> _repeated_fields_codec = FieldCodec.ForMessage(18, AdditionalFieldValue.Parser);

    private UnknownFieldSet _unknownFields;

    public const int OwnerIDFieldNumber = 1;
    private Uuid ownerID_;

    public const int FieldsFieldNumber = 2;
    private readonly RepeatedField<AdditionalFieldValue> fields_ = new RepeatedField<AdditionalFieldValue>();

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<OwnerAdditionalFieldsValue> Parser => _parser;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => IdataServiceCoreReflection.Descriptor.MessageTypes[524];

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnerAdditionalFieldsValue()
    {
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnerAdditionalFieldsValue(OwnerAdditionalFieldsValue other) : this()
    {
        ownerID_ = other.ownerID_ != null ? other.ownerID_.Clone() : null;
        fields_ = other.fields_.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnerAdditionalFieldsValue Clone()
    {
        return new OwnerAdditionalFieldsValue(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Uuid OwnerID
    {
        get { return ownerID_; }
        set { ownerID_ = value; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RepeatedField<AdditionalFieldValue> Fields
    {
        get { return fields_; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as OwnerAdditionalFieldsValue);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(OwnerAdditionalFieldsValue other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (!object.Equals(OwnerID, other.OwnerID))
        {
            return false;
        }
        if (!fields_.Equals(other.fields_))
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (ownerID_ != null)
        {
            hash ^= OwnerID.GetHashCode();
        }
        hash ^= fields_.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (ownerID_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(OwnerID);
        }
        fields_.WriteTo(ref output, _repeated_fields_codec);
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (ownerID_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(OwnerID);
        }
        size += fields_.CalculateSize(_repeated_fields_codec);
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(OwnerAdditionalFieldsValue other)
    {
        if (other == null)
        {
            return;
        }
        if (other.ownerID_ != null)
        {
            if (ownerID_ == null)
            {
                OwnerID = new Uuid();
            }
            OwnerID.MergeFrom(other.OwnerID);
        }
        fields_.Add(other.fields_);
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    if (ownerID_ == null)
                    {
                        OwnerID = new Uuid();
                    }
                    input.ReadMessage(OwnerID);
                    break;
                case 18:
                    fields_.AddEntriesFrom(ref input, _repeated_fields_codec);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
