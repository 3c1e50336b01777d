/*
 * Defines three protocol buffer message classes for the network service core. One request pairs a
 * cell identifier with pass-info content, and two requests carry email address data, one keyed by
 * an owner and one by an id. Each class stores its fields as private members and reads and writes
 * them through the Google.Protobuf buffer interfaces. Any field that is null, false or the
 * Undefined enum value is left off the wire. Writing runs WriteTo into InternalWriteTo, and
 * CalculateSize applies the same skip rules; parsing runs MergeFrom(CodedInputStream) into
 * InternalMergeFrom, which dispatches on wire tags and keeps unrecognized fields in an
 * unknown-field set.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.networkservicecore {
  /// <summary>
  /// Message with two optional sub-message fields: a cell Uuid as field 1 and
  /// CellContentPassInfoSaveData as field 2. Either may be null, and null means the field is absent
  /// on the wire.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class SetScreenCellContentToPassInfoRequest : pb::IMessage<SetScreenCellContentToPassInfoRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by all callers; its factory lambda supplies the empty instance that each
    /// parse merges the incoming bytes into.
    /// </summary>
    private static readonly pb::MessageParser<SetScreenCellContentToPassInfoRequest> _parser = new pb::MessageParser<SetScreenCellContentToPassInfoRequest>(() => new SetScreenCellContentToPassInfoRequest());
    /// <summary>
    /// Holds fields whose tags this class does not recognize while parsing. It stays null until one
    /// is seen, and it is written back after the known fields, so such data survives a read and
    /// rewrite.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public static pb::MessageParser<SetScreenCellContentToPassInfoRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position in the MessageTypes list of the file descriptor, so this
      // index must match the message's place in that list.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[314]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Forwards to the static Descriptor, so reflection through IMessage and direct static access
      // return the same descriptor object.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public SetScreenCellContentToPassInfoRequest() {
    }

    /// <summary>
    /// Deep copy: sub-messages are cloned rather than shared, so later changes to the copy's CellId
    /// or Data leave the source untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public SetScreenCellContentToPassInfoRequest(SetScreenCellContentToPassInfoRequest other) : this() {
      // A null source field stays null, so an absent field remains absent in the copy.
      cellId_ = other.cellId_ != null ? other.cellId_.Clone() : null;
      data_ = other.data_ != null ? other.data_.Clone() : null;
      // The unknown-field set is copied too, so serializing the clone reproduces data this class
      // does not model.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public SetScreenCellContentToPassInfoRequest Clone() {
      return new SetScreenCellContentToPassInfoRequest(this);
    }

    /// <summary>Field number for the "cellId" field.</summary>
    public const int CellIdFieldNumber = 1;
    /// <summary>
    /// Null means not set. The setter accepts null and does no validation, and assigning null is
    /// how a caller clears the field.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid cellId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.common.Uuid CellId {
      get { return cellId_; }
      set {
        cellId_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 2;
    /// <summary>
    /// Same presence rule as cellId_: when null, it is skipped by writing, sizing, hashing and
    /// merging.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.CellContentPassInfoSaveData data_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.common.CellContentPassInfoSaveData Data {
      get { return data_; }
      set {
        data_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload turns null into false.
      return Equals(other as SetScreenCellContentToPassInfoRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public bool Equals(SetScreenCellContentToPassInfoRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals compares through the sub-message's own Equals and treats two nulls as equal,
      // so an unset field only matches another unset field.
      if (!object.Equals(CellId, other.CellId)) return false;
      if (!object.Equals(Data, other.Data)) return false;
      // Unknown fields take part in equality, so two messages with identical known fields still
      // differ if only one carried unrecognized data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each set field only. Unset fields add nothing, so two
      // messages that are equal under Equals produce the same hash.
      int hash = 1;
      if (cellId_ != null) hash ^= CellId.GetHashCode();
      if (data_ != null) hash ^= Data.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override string ToString() {
      // Renders the message as diagnostic JSON, which is also what the DebuggerDisplay attribute
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (cellId_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10. WriteMessage
        // then writes the length prefix and the body.
        output.WriteRawTag(10);
        output.WriteMessage(CellId);
      }
      if (data_ != null) {
        // Tag 18 is (2 << 3) | 2: field 2, length-delimited.
        output.WriteRawTag(18);
        output.WriteMessage(Data);
      }
      // Unknown fields are written last, after the known fields, which are written in field-number
      // order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public int CalculateSize() {
      // Must skip exactly the fields InternalWriteTo skips, or the computed size no longer matches
      // the bytes written.
      int size = 0;
      if (cellId_ != null) {
        // The 1 is the single-byte tag 10. ComputeMessageSize adds the length prefix and the body,
        // so a 16-byte body costs 1 + 1 + 16 = 18 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CellId);
      }
      if (data_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another message into this one in place; a null argument changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void MergeFrom(SetScreenCellContentToPassInfoRequest other) {
      if (other == null) {
        return;
      }
      if (other.cellId_ != null) {
        // Creates an empty target first, so the incoming sub-message is merged field by field into
        // it rather than replacing an existing CellId wholesale.
        if (cellId_ == null) {
          CellId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        CellId.MergeFrom(other.CellId);
      }
      if (other.data_ != null) {
        if (data_ == null) {
          Data = new global::dralaria.driver.beltano.grpc.common.CellContentPassInfoSaveData();
        }
        Data.MergeFrom(other.Data);
      }
      // Unknown fields from other are merged into this message's set as well.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this existing instance. Fields already set are kept unless the input
      // overwrites them or merges into them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type. Type 4 marks the end of a group, so parsing
      // stops and control returns to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed is stored as an unknown field instead of causing an error. This
            // includes a known field number sent with a different wire type, because the switch
            // matches the whole tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, each later occurrence merges into
            // the existing CellId rather than replacing it.
            if (cellId_ == null) {
              CellId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(CellId);
            break;
          }
          case 18: {
            // Same create-then-merge pattern as case 10, applied to the pass-info content.
            if (data_ == null) {
              Data = new global::dralaria.driver.beltano.grpc.common.CellContentPassInfoSaveData();
            }
            input.ReadMessage(Data);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Request carrying an EmailAddressOwner enum, an owner Uuid, EmailAddressSaveData and a
  /// partOfCreateOperation flag, as fields 1 to 4.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class AddEmailAddressRequest : pb::IMessage<AddEmailAddressRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<AddEmailAddressRequest> _parser = new pb::MessageParser<AddEmailAddressRequest>(() => new AddEmailAddressRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public static pb::MessageParser<AddEmailAddressRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public static pbr::MessageDescriptor Descriptor {
      // Index 315 in the same descriptor list used by the message above.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[315]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public AddEmailAddressRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public AddEmailAddressRequest(AddEmailAddressRequest other) : this() {
      // The enum and the bool are value copies; only the two sub-messages need cloning.
      owner_ = other.owner_;
      ownerId_ = other.ownerId_ != null ? other.ownerId_.Clone() : null;
      data_ = other.data_ != null ? other.data_.Clone() : null;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public AddEmailAddressRequest Clone() {
      return new AddEmailAddressRequest(this);
    }

    /// <summary>Field number for the "owner" field.</summary>
    public const int OwnerFieldNumber = 1;
    /// <summary>
    /// Defaults to Undefined, which this class treats as not set. An Undefined owner is not
    /// written, sized, hashed or merged.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.EmailAddressOwner owner_ = global::dralaria.driver.beltano.grpc.common.EmailAddressOwner.Undefined;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.common.EmailAddressOwner Owner {
      get { return owner_; }
      set {
        owner_ = value;
      }
    }

    /// <summary>Field number for the "ownerId" field.</summary>
    public const int OwnerIdFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.Uuid ownerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.common.Uuid OwnerId {
      get { return ownerId_; }
      set {
        ownerId_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData data_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData Data {
      get { return data_; }
      set {
        data_ = value;
      }
    }

    /// <summary>Field number for the "partOfCreateOperation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 4;
    /// <summary>
    /// false is the unset state and is never written, so a reader cannot tell an explicit false
    /// from an absent field.
    /// </summary>
    private bool partOfCreateOperation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public bool PartOfCreateOperation {
      get { return partOfCreateOperation_; }
      set {
        partOfCreateOperation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override bool Equals(object other) {
      return Equals(other as AddEmailAddressRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public bool Equals(AddEmailAddressRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The enum and the bool compare by value directly, while the two sub-messages go through
      // object.Equals.
      if (Owner != other.Owner) return false;
      if (!object.Equals(OwnerId, other.OwnerId)) return false;
      if (!object.Equals(Data, other.Data)) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default scalars enter the hash, matching the way they are skipped on the wire.
      if (Owner != global::dralaria.driver.beltano.grpc.common.EmailAddressOwner.Undefined) hash ^= Owner.GetHashCode();
      if (ownerId_ != null) hash ^= OwnerId.GetHashCode();
      if (data_ != null) hash ^= Data.GetHashCode();
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Owner != global::dralaria.driver.beltano.grpc.common.EmailAddressOwner.Undefined) {
        // Tag 8 is (1 << 3) | 0: field 1 as a varint, the encoding protobuf uses for enums.
        output.WriteRawTag(8);
        // The enum is written as its underlying int value.
        output.WriteEnum((int) Owner);
      }
      if (ownerId_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(OwnerId);
      }
      if (data_ != null) {
        // Tag 26 is (3 << 3) | 2: field 3, length-delimited.
        output.WriteRawTag(26);
        output.WriteMessage(Data);
      }
      if (PartOfCreateOperation != false) {
        // Tag 32 is (4 << 3) | 0: field 4 as a varint.
        output.WriteRawTag(32);
        output.WriteBool(PartOfCreateOperation);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public int CalculateSize() {
      int size = 0;
      if (Owner != global::dralaria.driver.beltano.grpc.common.EmailAddressOwner.Undefined) {
        // ComputeEnumSize gives the varint length of the int value. An int value of 1 costs 1 + 1
        // = 2 bytes, while a negative value is sign-extended and takes ten bytes of payload.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Owner);
      }
      if (ownerId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OwnerId);
      }
      if (data_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      }
      if (PartOfCreateOperation != false) {
        // One tag byte plus one byte for the varint-encoded true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void MergeFrom(AddEmailAddressRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-Undefined owner is copied, so merging can never reset Owner back to Undefined.
      if (other.Owner != global::dralaria.driver.beltano.grpc.common.EmailAddressOwner.Undefined) {
        Owner = other.Owner;
      }
      if (other.ownerId_ != null) {
        if (ownerId_ == null) {
          OwnerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        OwnerId.MergeFrom(other.OwnerId);
      }
      // EmailAddressSaveData is merged field by field into any Data already present, so fields set
      // here but unset in other are kept.
      if (other.data_ != null) {
        if (data_ == null) {
          Data = new global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData();
        }
        Data.MergeFrom(other.Data);
      }
      // Only true is copied, so a false flag in other never clears a true flag here.
      if (other.PartOfCreateOperation != false) {
        PartOfCreateOperation = other.PartOfCreateOperation;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Reads the raw int and casts it. A number outside the named EmailAddressOwner members
            // is kept as that number, because a C# enum cast does not validate.
            Owner = (global::dralaria.driver.beltano.grpc.common.EmailAddressOwner) input.ReadEnum();
            break;
          }
          case 18: {
            if (ownerId_ == null) {
              OwnerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(OwnerId);
            break;
          }
          case 26: {
            if (data_ == null) {
              Data = new global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData();
            }
            input.ReadMessage(Data);
            break;
          }
          case 32: {
            // Scalars are overwritten, so the last occurrence in the input wins.
            PartOfCreateOperation = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Request naming a record by Uuid as field 1, with EmailAddressSaveData as field 2 and the
  /// partOfCreateOperation flag as field 3. The data and flag use different field numbers than in
  /// AddEmailAddressRequest, so bytes of one cannot be parsed as the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class SaveEmailAddressRequest : pb::IMessage<SaveEmailAddressRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<SaveEmailAddressRequest> _parser = new pb::MessageParser<SaveEmailAddressRequest>(() => new SaveEmailAddressRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public static pb::MessageParser<SaveEmailAddressRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public static pbr::MessageDescriptor Descriptor {
      // Index 316 in the same descriptor list.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[316]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public SaveEmailAddressRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public SaveEmailAddressRequest(SaveEmailAddressRequest other) : this() {
      // The Id and Data sub-messages are cloned deeply, while the flag is copied by value.
      id_ = other.id_ != null ? other.id_.Clone() : null;
      data_ = other.data_ != null ? other.data_.Clone() : null;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public SaveEmailAddressRequest Clone() {
      return new SaveEmailAddressRequest(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Null means no id was supplied; writing, sizing and hashing all skip it.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.common.Uuid Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData data_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData Data {
      get { return data_; }
      set {
        data_ = value;
      }
    }

    /// <summary>Field number for the "partOfCreateOperation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 3;
    private bool partOfCreateOperation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public bool PartOfCreateOperation {
      get { return partOfCreateOperation_; }
      set {
        partOfCreateOperation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override bool Equals(object other) {
      return Equals(other as SaveEmailAddressRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public bool Equals(SaveEmailAddressRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Id and Data compare by value through object.Equals, so two separate Uuid instances with
      // the same content count as equal.
      if (!object.Equals(Id, other.Id)) return false;
      if (!object.Equals(Data, other.Data)) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override int GetHashCode() {
      int hash = 1;
      if (id_ != null) hash ^= Id.GetHashCode();
      if (data_ != null) hash ^= Data.GetHashCode();
      // The flag affects the hash only when true, in step with InternalWriteTo writing it only
      // when true.
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (id_ != null) {
        // Tag 10 marks field 1 as length-delimited, the same tag byte used for the cell id in the
        // first message.
        output.WriteRawTag(10);
        output.WriteMessage(Id);
      }
      if (data_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Data);
      }
      if (PartOfCreateOperation != false) {
        // Tag 24 is (3 << 3) | 0: field 3 as a varint. It differs from the tag 32 used by the flag
        // in AddEmailAddressRequest because the field number differs.
        output.WriteRawTag(24);
        output.WriteBool(PartOfCreateOperation);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public int CalculateSize() {
      int size = 0;
      if (id_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
      }
      if (data_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      }
      if (PartOfCreateOperation != false) {
        // With only the flag set, the whole message is 2 bytes: tag 24 followed by the value 1.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void MergeFrom(SaveEmailAddressRequest other) {
      if (other == null) {
        return;
      }
      // Id is merged into any existing Uuid rather than replaced, following the same
      // create-then-merge rule as the other sub-message fields.
      if (other.id_ != null) {
        if (id_ == null) {
          Id = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        Id.MergeFrom(other.Id);
      }
      if (other.data_ != null) {
        if (data_ == null) {
          Data = new global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData();
        }
        Data.MergeFrom(other.Data);
      }
      // As in AddEmailAddressRequest, merging can set the flag to true but never back to false.
      if (other.PartOfCreateOperation != false) {
        PartOfCreateOperation = other.PartOfCreateOperation;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "27.3.0")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends parsing early, leaving whatever fields were read so far in place.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags, such as a flag sent under a different field number, are kept as
            // unknown fields and written back on serialization.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (id_ == null) {
              Id = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(Id);
            break;
          }
          case 18: {
            // A repeated field 2 merges into the existing Data rather than discarding what earlier
            // bytes set.
            if (data_ == null) {
              Data = new global::dralaria.driver.beltano.grpc.networkservicecore.EmailAddressSaveData();
            }
            input.ReadMessage(Data);
            break;
          }
          case 24: {
            // The flag is overwritten on each occurrence, so the last value in the input wins.
            PartOfCreateOperation = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
