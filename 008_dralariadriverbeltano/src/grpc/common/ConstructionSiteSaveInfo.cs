/*
 * Carries the values for saving a construction site and serialises them as a protobuf message.
 * There are seven optional nested values: Uin, Name, Description and Address as NullableString,
 * DriverId as a Uuid, and two NullableDateTime building dates. Every field is a message type, so a
 * null reference means absent and any non-null one means present. Each method walks the fields in
 * field-number order, testing each for null. Writing runs WriteTo into InternalWriteTo, reading
 * runs MergeFrom(stream) into InternalMergeFrom, and CalculateSize must predict exactly the bytes
 * InternalWriteTo produces. Unrecognised fields kept in _unknownFields travel through copying,
 * merging, equality and output.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ConstructionSiteSaveInfo : pb::IMessage<ConstructionSiteSaveInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory creates an empty instance, which the library then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ConstructionSiteSaveInfo> _parser = new pb::MessageParser<ConstructionSiteSaveInfo>(() => new ConstructionSiteSaveInfo());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, so every use is guarded by a
    /// null test.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ConstructionSiteSaveInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken by position 186 in the reflection class's message list, so it
      // relies on that list's order.
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[186]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConstructionSiteSaveInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConstructionSiteSaveInfo(ConstructionSiteSaveInfo other) : this() {
      // Each present field is copied through its own Clone, and each null field stays null, so
      // absence is preserved in the copy.
      uin_ = other.uin_ != null ? other.uin_.Clone() : null;
      driverId_ = other.driverId_ != null ? other.driverId_.Clone() : null;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      description_ = other.description_ != null ? other.description_.Clone() : null;
      address_ = other.address_ != null ? other.address_.Clone() : null;
      buildingBeginDate_ = other.buildingBeginDate_ != null ? other.buildingBeginDate_.Clone() : null;
      buildingEndDate_ = other.buildingEndDate_ != null ? other.buildingEndDate_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConstructionSiteSaveInfo Clone() {
      return new ConstructionSiteSaveInfo(this);
    }

    /// <summary>Field number for the "Uin" field.</summary>
    public const int UinFieldNumber = 1;
    /// <summary>
    /// A null Uin is neither written nor counted. A non-null one is always written, even when
    /// empty: an empty NullableString still costs 2 bytes, tag 10 plus a zero length prefix.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableString uin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString Uin {
      get { return uin_; }
      set {
        // The setter accepts null, which clears the field so it is no longer serialised.
        uin_ = value;
      }
    }

    /// <summary>Field number for the "DriverId" field.</summary>
    public const int DriverIdFieldNumber = 2;
    /// <summary>
    /// DriverId follows the same rule: null means absent, and any Uuid instance, even an empty one,
    /// is written as field 2.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid driverId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.Uuid DriverId {
      get { return driverId_; }
      set {
        driverId_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.NullableString name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString Name {
      get { return name_; }
      set {
        name_ = value;
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.NullableString description_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString Description {
      get { return description_; }
      set {
        description_ = value;
      }
    }

    /// <summary>Field number for the "Address" field.</summary>
    public const int AddressFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.NullableString address_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString Address {
      get { return address_; }
      set {
        address_ = value;
      }
    }

    /// <summary>Field number for the "BuildingBeginDate" field.</summary>
    public const int BuildingBeginDateFieldNumber = 6;
    /// <summary>
    /// Both date fields are nested messages, so an unset date is a null reference here rather than
    /// a default date value.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableDateTime buildingBeginDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableDateTime BuildingBeginDate {
      get { return buildingBeginDate_; }
      set {
        buildingBeginDate_ = value;
      }
    }

    /// <summary>Field number for the "BuildingEndDate" field.</summary>
    public const int BuildingEndDateFieldNumber = 7;
    private global::dralaria.driver.beltano.grpc.common.NullableDateTime buildingEndDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableDateTime BuildingEndDate {
      get { return buildingEndDate_; }
      set {
        buildingEndDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ConstructionSiteSaveInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ConstructionSiteSaveInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order and the first mismatch returns false.
      // object.Equals makes two nulls equal and a null against a set value unequal.
      if (!object.Equals(Uin, other.Uin)) return false;
      if (!object.Equals(DriverId, other.DriverId)) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (!object.Equals(Description, other.Description)) return false;
      if (!object.Equals(Address, other.Address)) return false;
      if (!object.Equals(BuildingBeginDate, other.BuildingBeginDate)) return false;
      if (!object.Equals(BuildingEndDate, other.BuildingEndDate)) return false;
      // Unrecognised fields are compared last, so two messages with identical known fields but
      // different unknown data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the present fields, so a message with every field absent and
      // no unknown fields hashes to 1.
      int hash = 1;
      if (uin_ != null) hash ^= Uin.GetHashCode();
      if (driverId_ != null) hash ^= DriverId.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (description_ != null) hash ^= Description.GetHashCode();
      if (address_ != null) hash ^= Address.GetHashCode();
      if (buildingBeginDate_ != null) hash ^= BuildingBeginDate.GetHashCode();
      if (buildingEndDate_ != null) hash ^= BuildingEndDate.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (uin_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited); fields are written in ascending
        // field-number order.
        output.WriteRawTag(10);
        output.WriteMessage(Uin);
      }
      if (driverId_ != null) {
        // Tags for fields 2 to 7 follow (n << 3) | 2, giving 18, 26, 34, 42, 50 and 58; for
        // example, field 7 gives 7 * 8 + 2 = 58.
        output.WriteRawTag(18);
        output.WriteMessage(DriverId);
      }
      if (name_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Name);
      }
      if (description_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Description);
      }
      if (address_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Address);
      }
      if (buildingBeginDate_ != null) {
        // Field 6 uses tag 50: (6 << 3) | 2.
        output.WriteRawTag(50);
        output.WriteMessage(BuildingBeginDate);
      }
      if (buildingEndDate_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(BuildingEndDate);
      }
      if (_unknownFields != null) {
        // Unrecognised fields are appended after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (uin_ != null) {
        // Each tag here is below 128, so it encodes as a single varint byte; that byte is the 1
        // added before the nested message size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Uin);
      }
      if (driverId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DriverId);
      }
      if (name_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      if (description_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Description);
      }
      if (address_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Address);
      }
      if (buildingBeginDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BuildingBeginDate);
      }
      if (buildingEndDate_ != null) {
        // The last known field is counted like the others: 1 tag byte plus length prefix and body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BuildingEndDate);
      }
      if (_unknownFields != null) {
        // Unknown fields are included so the total matches what InternalWriteTo writes.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ConstructionSiteSaveInfo other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.uin_ != null) {
        // A missing Uin is created empty and then merged, so other's instance is never shared. A
        // field absent in other leaves this message's value untouched.
        if (uin_ == null) {
          Uin = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Uin.MergeFrom(other.Uin);
      }
      if (other.driverId_ != null) {
        if (driverId_ == null) {
          DriverId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        // Merging delegates to Uuid.MergeFrom, so the result follows that type's field-by-field
        // merge rules rather than a plain replacement.
        DriverId.MergeFrom(other.DriverId);
      }
      if (other.name_ != null) {
        if (name_ == null) {
          Name = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Name.MergeFrom(other.Name);
      }
      if (other.description_ != null) {
        if (description_ == null) {
          Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Description.MergeFrom(other.Description);
      }
      if (other.address_ != null) {
        if (address_ == null) {
          Address = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Address.MergeFrom(other.Address);
      }
      if (other.buildingBeginDate_ != null) {
        // Dates merge the same way: a date set only here is kept, and a date set in other is
        // merged into this one.
        if (buildingBeginDate_ == null) {
          BuildingBeginDate = new global::dralaria.driver.beltano.grpc.common.NullableDateTime();
        }
        BuildingBeginDate.MergeFrom(other.BuildingBeginDate);
      }
      if (other.buildingEndDate_ != null) {
        if (buildingEndDate_ == null) {
          BuildingEndDate = new global::dralaria.driver.beltano.grpc.common.NullableDateTime();
        }
        BuildingEndDate.MergeFrom(other.BuildingEndDate);
      }
      // Unknown fields from other are combined with this message's own rather than replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type; wire type 4 marks an end of group and stops
      // reading this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed below is stored, so fields this type does not know survive the
            // round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once in the input, later occurrences merge into the
            // existing wrapper instead of replacing it.
            if (uin_ == null) {
              Uin = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Uin);
            break;
          }
          case 18: {
            // Tag 18 is field 2, DriverId, read as a length-delimited nested Uuid message.
            if (driverId_ == null) {
              DriverId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(DriverId);
            break;
          }
          case 26: {
            if (name_ == null) {
              Name = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Name);
            break;
          }
          case 34: {
            if (description_ == null) {
              Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Description);
            break;
          }
          case 42: {
            if (address_ == null) {
              Address = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Address);
            break;
          }
          case 50: {
            // Tag 50 is field 6; the nested NullableDateTime parses its own contents from the
            // length-delimited body.
            if (buildingBeginDate_ == null) {
              BuildingBeginDate = new global::dralaria.driver.beltano.grpc.common.NullableDateTime();
            }
            input.ReadMessage(BuildingBeginDate);
            break;
          }
          case 58: {
            // Tag 58 is field 7, the last known field; after it the loop reads the next tag until
            // ReadTag returns 0 at the end of input.
            if (buildingEndDate_ == null) {
              BuildingEndDate = new global::dralaria.driver.beltano.grpc.common.NullableDateTime();
            }
            input.ReadMessage(BuildingEndDate);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
