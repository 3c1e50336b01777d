using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.beltano.grpc.common;
using Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.networkservicecore;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class PhoneNumberSaveData : IMessage<PhoneNumberSaveData>, IBufferMessage
{
    private static readonly MessageParser<PhoneNumberSaveData> _parser = new MessageParser<PhoneNumberSaveData>(() => new PhoneNumberSaveData());
    private UnknownFieldSet _unknownFields;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<PhoneNumberSaveData> Parser
    {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
        get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[892]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PhoneNumberSaveData()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PhoneNumberSaveData(PhoneNumberSaveData other) : this()
    {
        description_ = other.description_ != null ? other.description_.Clone() : null;
        countryCode_ = other.countryCode_ != null ? other.countryCode_.Clone() : null;
        cityCode_ = other.cityCode_ != null ? other.cityCode_.Clone() : null;
        phoneNumber_ = other.phoneNumber_ != null ? other.phoneNumber_.Clone() : null;
        phoneOrder_ = other.phoneOrder_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PhoneNumberSaveData Clone()
    {
        return new PhoneNumberSaveData(this);
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.NullableString description_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Description
    {
        get { return description_; }
        set
        {
            description_ = value;
        }
    }

    /// <summary>Field number for the "CountryCode" field.</summary>
    public const int CountryCodeFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.NullableString countryCode_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString CountryCode
    {
        get { return countryCode_; }
        set
        {
            countryCode_ = value;
        }
    }

    /// <summary>Field number for the "CityCode" field.</summary>
    public const int CityCodeFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.NullableString cityCode_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString CityCode
    {
        get { return cityCode_; }
        set
        {
            cityCode_ = value;
        }
    }

    /// <summary>Field number for the "PhoneNumber" field.</summary>
    public const int PhoneNumberFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.NullableString phoneNumber_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString PhoneNumber
    {
        get { return phoneNumber_; }
        set
        {
            phoneNumber_ = value;
        }
    }

    /// <summary>Field number for the "PhoneOrder" field.</summary>
    public const int PhoneOrderFieldNumber = 5;
    private int phoneOrder_;
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int PhoneOrder
    {
        get { return phoneOrder_; }
        set
        {
            phoneOrder_ = value;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as PhoneNumberSaveData);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(PhoneNumberSaveData other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (!object.Equals(Description, other.Description)) return false;
        if (!object.Equals(CountryCode, other.CountryCode)) return false;
        if (!object.Equals(CityCode, other.CityCode)) return false;
        if (!object.Equals(PhoneNumber, other.PhoneNumber)) return false;
        if (PhoneOrder != other.PhoneOrder) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (description_ != null) hash ^= Description.GetHashCode();
        if (countryCode_ != null) hash ^= CountryCode.GetHashCode();
        if (cityCode_ != null) hash ^= CityCode.GetHashCode();
        if (phoneNumber_ != null) hash ^= PhoneNumber.GetHashCode();
        if (PhoneOrder != 0) hash ^= PhoneOrder.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (description_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(Description);
        }
        if (countryCode_ != null)
        {
            output.WriteRawTag(18);
            output.WriteMessage(CountryCode);
        }
        if (cityCode_ != null)
        {
            output.WriteRawTag(26);
            output.WriteMessage(CityCode);
        }
        if (phoneNumber_ != null)
        {
            output.WriteRawTag(34);
            output.WriteMessage(PhoneNumber);
        }
        if (PhoneOrder != 0)
        {
            output.WriteRawTag(40);
            output.WriteInt32(PhoneOrder);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (description_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(Description);
        }
        if (countryCode_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(CountryCode);
        }
        if (cityCode_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(CityCode);
        }
        if (phoneNumber_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(PhoneNumber);
        }
        if (PhoneOrder != 0)
        {
            size += 1 + CodedOutputStream.ComputeInt32Size(PhoneOrder);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(PhoneNumberSaveData other)
    {
        if (other == null)
        {
            return;
        }
        if (other.description_ != null)
        {
            if (description_ == null)
            {
                Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            Description.MergeFrom(other.Description);
        }
        if (other.countryCode_ != null)
        {
            if (countryCode_ == null)
            {
                CountryCode = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            CountryCode.MergeFrom(other.CountryCode);
        }
        if (other.cityCode_ != null)
        {
            if (cityCode_ == null)
            {
                CityCode = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            CityCode.MergeFrom(other.CityCode);
        }
        if (other.phoneNumber_ != null)
        {
            if (phoneNumber_ == null)
            {
                PhoneNumber = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            PhoneNumber.MergeFrom(other.PhoneNumber);
        }
        if (other.PhoneOrder != 0)
        {
            PhoneOrder = other.PhoneOrder;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10:
                {
                    if (description_ == null)
                    {
                        Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
                    }
                    input.ReadMessage(Description);
                    break;
                }
                case 18:
                {
                    if (countryCode_ == null)
                    {
                        CountryCode = new global::dralaria.driver.beltano.grpc.common.NullableString();
                    }
                    input.ReadMessage(CountryCode);
                    break;
                }
                case 26:
                {
                    if (cityCode_ == null)
                    {
                        CityCode = new global::dralaria.driver.beltano.grpc.common.NullableString();
                    }
                    input.ReadMessage(CityCode);
                    break;
                }
                case 34:
                {
                    if (phoneNumber_ == null)
                    {
                        PhoneNumber = new global::dralaria.driver.beltano.grpc.common.NullableString();
                    }
                    input.ReadMessage(PhoneNumber);
                    break;
                }
                case 40:
                {
                    PhoneOrder = input.ReadInt32();
                    break;
                }
            }
        }
    }
}
