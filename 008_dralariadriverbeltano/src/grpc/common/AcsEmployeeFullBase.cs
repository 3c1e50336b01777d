/*
 * Holds one employee's full record as a protobuf message and converts it to and from the protobuf
 * wire format. It has passport details, two addresses, two optional long PIN values each with a
 * description, and a nested slim record. Each field is optional: a null reference or null long?
 * means absent. Absent fields are skipped when writing, sizing, hashing and merging. Parsing reads
 * tags in a loop and fills fields one by one. Fields it does not recognise are kept in the
 * unknown-field set and written back after the known ones. Cloning and merging copy nested
 * messages field by field.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

#region Messages
/// <summary>
/// Sealed message type that implements both the general and the buffer-based message interfaces.
/// The public WriteTo and MergeFrom entry points pass straight to the buffer-based InternalWriteTo
/// and InternalMergeFrom below.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class AcsEmployeeFullBase : pb::IMessage<AcsEmployeeFullBase>
    , pb::IBufferMessage
{
  /// <summary>
  /// Holds tags that parsing did not recognise so they survive a round trip. It stays null until
  /// one is seen, or until a merge or clone brings some in.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<AcsEmployeeFullBase> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its fixed position in the shared CommonReflection file
    // descriptor. The position must match the message order in that descriptor, or reflection and
    // JSON formatting will use the wrong type.
    get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[119]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public AcsEmployeeFullBase() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public AcsEmployeeFullBase(AcsEmployeeFullBase other) : this() {
    passportIssue_ = other.passportIssue_ != null ? other.passportIssue_.Clone() : null;
    passportNumber_ = other.passportNumber_ != null ? other.passportNumber_.Clone() : null;
    dateOfIssue_ = other.dateOfIssue_ != null ? other.dateOfIssue_.Clone() : null;
    authority_ = other.authority_ != null ? other.authority_.Clone() : null;
    registrationAddress_ = other.registrationAddress_ != null ? other.registrationAddress_.Clone() : null;
    residentialAddress_ = other.residentialAddress_ != null ? other.residentialAddress_.Clone() : null;
    pINCode_ = other.pINCode_;
    pINCodeDescription_ = other.pINCodeDescription_ != null ? other.pINCodeDescription_.Clone() : null;
    pINCodeUnderPressure_ = other.pINCodeUnderPressure_;
    pINCodeUnderPressureDescription_ = other.pINCodeUnderPressureDescription_ != null ? other.pINCodeUnderPressureDescription_.Clone() : null;
    saveData_ = other.saveData_ != null ? other.saveData_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public AcsEmployeeFullBase Clone() {
    return new AcsEmployeeFullBase(this);
  }

  /// <summary>Field number for the "passport_issue" field.</summary>
  public const int PassportIssueFieldNumber = 1;
  /// <summary>
  /// Absent when null. Nested NullableString instances are written, sized and merged as whole
  /// sub-messages under field 1.
  /// </summary>
  private NullableString passportIssue_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString PassportIssue {
    get { return passportIssue_; }
    set {
      passportIssue_ = value;
    }
  }

  /// <summary>Field number for the "passport_number" field.</summary>
  public const int PassportNumberFieldNumber = 2;
  private NullableString passportNumber_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString PassportNumber {
    get { return passportNumber_; }
    set {
      passportNumber_ = value;
    }
  }

  /// <summary>Field number for the "date_of_issue" field.</summary>
  public const int DateOfIssueFieldNumber = 3;
  private NullableDateTime dateOfIssue_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableDateTime DateOfIssue {
    get { return dateOfIssue_; }
    set {
      dateOfIssue_ = value;
    }
  }

  /// <summary>Field number for the "authority" field.</summary>
  public const int AuthorityFieldNumber = 4;
  private NullableString authority_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString Authority {
    get { return authority_; }
    set {
      authority_ = value;
    }
  }

  /// <summary>Field number for the "registration_address" field.</summary>
  public const int RegistrationAddressFieldNumber = 5;
  private NullableString registrationAddress_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString RegistrationAddress {
    get { return registrationAddress_; }
    set {
      registrationAddress_ = value;
    }
  }

  /// <summary>Field number for the "residential_address" field.</summary>
  public const int ResidentialAddressFieldNumber = 6;
  private NullableString residentialAddress_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString ResidentialAddress {
    get { return residentialAddress_; }
    set {
      residentialAddress_ = value;
    }
  }

  /// <summary>Field number for the "PIN_code" field.</summary>
  public const int PINCodeFieldNumber = 7;
  /// <summary>
  /// Nullable 64-bit value carried by a wrapper codec instead of a sub-message. Null means the
  /// field is not on the wire, which is different from a present value of 0.
  /// </summary>
  private long? pINCode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long? PINCode {
    get { return pINCode_; }
    set {
      pINCode_ = value;
    }
  }

  /// <summary>Field number for the "PIN_code_description" field.</summary>
  public const int PINCodeDescriptionFieldNumber = 8;
  private NullableString pINCodeDescription_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString PINCodeDescription {
    get { return pINCodeDescription_; }
    set {
      pINCodeDescription_ = value;
    }
  }

  /// <summary>Field number for the "PIN_code_under_pressure" field.</summary>
  public const int PINCodeUnderPressureFieldNumber = 9;
  private long? pINCodeUnderPressure_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long? PINCodeUnderPressure {
    get { return pINCodeUnderPressure_; }
    set {
      pINCodeUnderPressure_ = value;
    }
  }

  /// <summary>Field number for the "PIN_code_under_pressure_description" field.</summary>
  public const int PINCodeUnderPressureDescriptionFieldNumber = 10;
  private NullableString pINCodeUnderPressureDescription_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public NullableString PINCodeUnderPressureDescription {
    get { return pINCodeUnderPressureDescription_; }
    set {
      pINCodeUnderPressureDescription_ = value;
    }
  }

  /// <summary>Field number for the "save_data" field.</summary>
  public const int SaveDataFieldNumber = 11;
  /// <summary>
  /// Nested slim employee record. When both sides are set, MergeFrom and parsing merge into the
  /// existing instance instead of replacing it.
  /// </summary>
  private global::dralaria.driver.beltano.grpc.common.AcsEmployeeSlimBase saveData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::dralaria.driver.beltano.grpc.common.AcsEmployeeSlimBase SaveData {
    get { return saveData_; }
    set {
      saveData_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as AcsEmployeeFullBase);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(AcsEmployeeFullBase other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and null against a set value as unequal. So an
    // absent field only matches another absent field.
    if (!object.Equals(PassportIssue, other.PassportIssue)) return false;
    if (!object.Equals(PassportNumber, other.PassportNumber)) return false;
    if (!object.Equals(DateOfIssue, other.DateOfIssue)) return false;
    if (!object.Equals(Authority, other.Authority)) return false;
    if (!object.Equals(RegistrationAddress, other.RegistrationAddress)) return false;
    if (!object.Equals(ResidentialAddress, other.ResidentialAddress)) return false;
    // Lifted comparison on long?: null equals only null, and null does not equal 0. An absent PIN
    // and a PIN of 0 therefore make two messages unequal.
    if (PINCode != other.PINCode) return false;
    if (!object.Equals(PINCodeDescription, other.PINCodeDescription)) return false;
    if (PINCodeUnderPressure != other.PINCodeUnderPressure) return false;
    if (!object.Equals(PINCodeUnderPressureDescription, other.PINCodeUnderPressureDescription)) return false;
    if (!object.Equals(SaveData, other.SaveData)) return false;
    // The unknown fields take part in equality too, so two messages with the same known fields but
    // different unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (passportIssue_ != null) hash ^= PassportIssue.GetHashCode();
    if (passportNumber_ != null) hash ^= PassportNumber.GetHashCode();
    if (dateOfIssue_ != null) hash ^= DateOfIssue.GetHashCode();
    if (authority_ != null) hash ^= Authority.GetHashCode();
    if (registrationAddress_ != null) hash ^= RegistrationAddress.GetHashCode();
    if (residentialAddress_ != null) hash ^= ResidentialAddress.GetHashCode();
    if (pINCode_ != null) hash ^= PINCode.GetHashCode();
    if (pINCodeDescription_ != null) hash ^= PINCodeDescription.GetHashCode();
    if (pINCodeUnderPressure_ != null) hash ^= PINCodeUnderPressure.GetHashCode();
    if (pINCodeUnderPressureDescription_ != null) hash ^= PINCodeUnderPressureDescription.GetHashCode();
    if (saveData_ != null) hash ^= SaveData.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as diagnostic JSON, which also serves the DebuggerDisplay attribute on
    // the class.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (passportIssue_ != null) {
      // WriteMessage writes a length prefix and then the sub-message body. The receiver uses that
      // prefix to know where PassportIssue ends.
      output.WriteRawTag(10);
      output.WriteMessage(PassportIssue);
    }
    if (passportNumber_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(PassportNumber);
    }
    if (dateOfIssue_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(DateOfIssue);
    }
    if (authority_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Authority);
    }
    if (registrationAddress_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(RegistrationAddress);
    }
    if (residentialAddress_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(ResidentialAddress);
    }
    if (pINCode_ != null) {
      // The wrapper codec writes its own tag (58 = 7<<3|2) along with the wrapped long. This is
      // why no raw tag is written here, unlike for the message fields.
      _single_pINCode_codec.WriteTagAndValue(ref output, PINCode);
    }
    if (pINCodeDescription_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(PINCodeDescription);
    }
    if (pINCodeUnderPressure_ != null) {
      _single_pINCodeUnderPressure_codec.WriteTagAndValue(ref output, PINCodeUnderPressure);
    }
    if (pINCodeUnderPressureDescription_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(PINCodeUnderPressureDescription);
    }
    if (saveData_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(SaveData);
    }
    // Unknown fields are written last, so data this type could not interpret is passed on
    // unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (passportIssue_ != null) {
      // Adds one byte for the tag, since every field number here is at most 15 and each tag (at
      // most 90) fits in a single varint byte. ComputeMessageSize adds the length prefix and body
      // size.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PassportIssue);
    }
    if (passportNumber_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PassportNumber);
    }
    if (dateOfIssue_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateOfIssue);
    }
    if (authority_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Authority);
    }
    if (registrationAddress_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RegistrationAddress);
    }
    if (residentialAddress_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ResidentialAddress);
    }
    if (pINCode_ != null) {
      // The codec counts its own tag, so no separate 1 is added here, unlike for the message
      // fields.
      size += _single_pINCode_codec.CalculateSizeWithTag(PINCode);
    }
    if (pINCodeDescription_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PINCodeDescription);
    }
    if (pINCodeUnderPressure_ != null) {
      size += _single_pINCodeUnderPressure_codec.CalculateSizeWithTag(PINCodeUnderPressure);
    }
    if (pINCodeUnderPressureDescription_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PINCodeUnderPressureDescription);
    }
    if (saveData_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SaveData);
    }
    // The unknown-field set reports its own encoded size, including the tags it stored.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(AcsEmployeeFullBase other) {
    if (other == null) {
      return;
    }
    // A missing target is created empty first, so merging into it gives a copy of other's child
    // and never shares the instance with other.
    if (other.passportIssue_ != null) {
      if (passportIssue_ == null) {
        PassportIssue = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      PassportIssue.MergeFrom(other.PassportIssue);
    }
    if (other.passportNumber_ != null) {
      if (passportNumber_ == null) {
        PassportNumber = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      PassportNumber.MergeFrom(other.PassportNumber);
    }
    if (other.dateOfIssue_ != null) {
      if (dateOfIssue_ == null) {
        DateOfIssue = new global::dralaria.driver.beltano.grpc.common.NullableDateTime();
      }
      DateOfIssue.MergeFrom(other.DateOfIssue);
    }
    if (other.authority_ != null) {
      if (authority_ == null) {
        Authority = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      Authority.MergeFrom(other.Authority);
    }
    if (other.registrationAddress_ != null) {
      if (registrationAddress_ == null) {
        RegistrationAddress = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      RegistrationAddress.MergeFrom(other.RegistrationAddress);
    }
    if (other.residentialAddress_ != null) {
      if (residentialAddress_ == null) {
        ResidentialAddress = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      ResidentialAddress.MergeFrom(other.ResidentialAddress);
    }
    // A present 0 in other only fills an empty slot. It never overwrites a value already set. For
    // example, this=5 and other=0 keeps 5; this=null and other=0 gives 0; this=5 and other=9 gives
    // 9.
    if (other.pINCode_ != null) {
      if (pINCode_ == null || other.PINCode != 0L) {
        PINCode = other.PINCode;
      }
    }
    if (other.pINCodeDescription_ != null) {
      if (pINCodeDescription_ == null) {
        PINCodeDescription = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      PINCodeDescription.MergeFrom(other.PINCodeDescription);
    }
    if (other.pINCodeUnderPressure_ != null) {
      if (pINCodeUnderPressure_ == null || other.PINCodeUnderPressure != 0L) {
        PINCodeUnderPressure = other.PINCodeUnderPressure;
      }
    }
    if (other.pINCodeUnderPressureDescription_ != null) {
      if (pINCodeUnderPressureDescription_ == null) {
        PINCodeUnderPressureDescription = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      PINCodeUnderPressureDescription.MergeFrom(other.PINCodeUnderPressureDescription);
    }
    if (other.saveData_ != null) {
      if (saveData_ == null) {
        SaveData = new global::dralaria.driver.beltano.grpc.common.AcsEmployeeSlimBase();
      }
      SaveData.MergeFrom(other.SaveData);
    }
    // Combines both unknown-field sets. The result may be a new set or null when both sides are
    // null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks an end group, which closes an
      // enclosing group and is not a field of this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
        default:
          // Unrecognised tags, including known field numbers sent with an unexpected wire type,
          // are stored with their payload instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // If the field is already set, the new occurrence is merged into the existing instance, so
        // a repeated field on the wire combines instead of replacing.
        case 10: {
          if (passportIssue_ == null) {
            PassportIssue = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(PassportIssue);
          break;
        }
        case 18: {
          if (passportNumber_ == null) {
            PassportNumber = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(PassportNumber);
          break;
        }
        case 26: {
          if (dateOfIssue_ == null) {
            DateOfIssue = new global::dralaria.driver.beltano.grpc.common.NullableDateTime();
          }
          input.ReadMessage(DateOfIssue);
          break;
        }
        case 34: {
          if (authority_ == null) {
            Authority = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(Authority);
          break;
        }
        case 42: {
          if (registrationAddress_ == null) {
            RegistrationAddress = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(RegistrationAddress);
          break;
        }
        case 50: {
          if (residentialAddress_ == null) {
            ResidentialAddress = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(ResidentialAddress);
          break;
        }
        case 58: {
          // The wrapper codec unwraps the length-delimited value into a long?.
          long? value = _single_pINCode_codec.Read(ref input);
          // Same zero rule as MergeFrom: a decoded 0 only fills an empty PINCode, and a later
          // non-zero value replaces an earlier one.
          if (pINCode_ == null || value != 0L) {
            PINCode = value;
          }
          break;
        }
        case 66: {
          if (pINCodeDescription_ == null) {
            PINCodeDescription = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(PINCodeDescription);
          break;
        }
        case 74: {
          long? value = _single_pINCodeUnderPressure_codec.Read(ref input);
          if (pINCodeUnderPressure_ == null || value != 0L) {
            PINCodeUnderPressure = value;
          }
          break;
        }
        case 82: {
          if (pINCodeUnderPressureDescription_ == null) {
            PINCodeUnderPressureDescription = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(PINCodeUnderPressureDescription);
          break;
        }
        case 90: {
          if (saveData_ == null) {
            SaveData = new global::dralaria.driver.beltano.grpc.common.AcsEmployeeSlimBase();
          }
          input.ReadMessage(SaveData);
          break;
        }
      }
    }
  }

  /// <summary>
  /// The factory gives each parse a fresh instance to merge into.
  /// </summary>
  private static readonly pb::MessageParser<AcsEmployeeFullBase> _parser = new pb::MessageParser<AcsEmployeeFullBase>(() => new AcsEmployeeFullBase());
  /// <summary>
  /// Codec for an Int64 wrapper at field 7, whose tag is 7&lt;&lt;3|2 = 58. The tag passed here
  /// must match the case label in InternalMergeFrom. The codec for field 9 below uses 9&lt;&lt;3|2
  /// = 74 in the same way.
  /// </summary>
  private static readonly pb::FieldCodec<long?> _single_pINCode_codec = pb::FieldCodec.ForStructWrapper<long>(58);
  private static readonly pb::FieldCodec<long?> _single_pINCodeUnderPressure_codec = pb::FieldCodec.ForStructWrapper<long>(74);
}

#endregion

}

#endregion Designer generated code
