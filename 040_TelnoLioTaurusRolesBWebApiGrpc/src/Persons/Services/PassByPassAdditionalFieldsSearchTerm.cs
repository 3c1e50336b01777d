/*
 * Holds one search term as a protobuf message: an integer DescriptorId plus at most one typed
 * value in the "Kind" oneof, chosen from integer, double, string, boolean, timestamp, date and
 * id-list entries. Bytes come in through Parser or MergeFrom(CodedInputStream), which pass control
 * to InternalMergeFrom to decode tag by tag. Bytes go out through WriteTo, which reaches
 * InternalWriteTo, and CalculateSize gives the matching byte count. The oneof is kept as the pair
 * kind_ and kindCase_, which the value properties, copy constructor, equality, hashing, merging
 * and serialization all read or write together. Fields with unrecognised tags are kept in
 * _unknownFields and written back out, so they survive a parse and re-serialize.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {

  /// <summary>
  /// The debugger shows the JSON text from ToString rather than the raw fields; implementing
  /// IBufferMessage lets the library's WriteRawMessage and ReadRawMessage call the Internal methods
  /// below.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class PassByPassAdditionalFieldsSearchTerm : pb::IMessage<PassByPassAdditionalFieldsSearchTerm>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty instance for each parse, so parsed messages
    /// never share state through it.
    /// </summary>
    private static readonly pb::MessageParser<PassByPassAdditionalFieldsSearchTerm> _parser = new pb::MessageParser<PassByPassAdditionalFieldsSearchTerm>(() => new PassByPassAdditionalFieldsSearchTerm());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; CalculateSize, InternalWriteTo
    /// and GetHashCode check for null first, while Equals uses the static two-argument Equals, so
    /// two null sets compare equal.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PassByPassAdditionalFieldsSearchTerm> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the entry at index 9 of the message types in the SearchPassReflection file
      // descriptor; reflection-based code such as JsonFormatter reads field names and numbers from
      // it.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit IMessage member, so code holding only the interface reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByPassAdditionalFieldsSearchTerm() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByPassAdditionalFieldsSearchTerm(PassByPassAdditionalFieldsSearchTerm other) : this() {
      // DescriptorId is a value type, so plain assignment is an independent copy.
      descriptorId_ = other.descriptorId_;
      // Only the active oneof case is cloned. The new instance starts with kindCase_ None, and
      // each setter sets both kind_ and the case, so the copy ends with the same case as other but
      // its own sub-message object.
      switch (other.KindCase) {
        case KindOneofCase.IntegerValue:
          IntegerValue = other.IntegerValue.Clone();
          break;
        case KindOneofCase.FloatValue:
          FloatValue = other.FloatValue.Clone();
          break;
        case KindOneofCase.StringValue:
          StringValue = other.StringValue.Clone();
          break;
        case KindOneofCase.BooleanValue:
          BooleanValue = other.BooleanValue.Clone();
          break;
        case KindOneofCase.DateTimeValue:
          DateTimeValue = other.DateTimeValue.Clone();
          break;
        case KindOneofCase.DateValue:
          DateValue = other.DateValue.Clone();
          break;
        case KindOneofCase.DictionaryRecordValue:
          DictionaryRecordValue = other.DictionaryRecordValue.Clone();
          break;
      }

      // Cloning the unknown fields keeps the copy from sharing that set with other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByPassAdditionalFieldsSearchTerm Clone() {
      // Builds a copy through the copy constructor, so the clone gets cloned sub-messages instead
      // of references to this instance's.
      return new PassByPassAdditionalFieldsSearchTerm(this);
    }

    /// <summary>Field number for the "DescriptorId" field.</summary>
    public const int DescriptorIdFieldNumber = 1;
    /// <summary>
    /// Backing field with no range check; 0 is the proto3 default, which InternalWriteTo and
    /// CalculateSize leave out and which MergeFrom never copies over a non-zero value.
    /// </summary>
    private int descriptorId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DescriptorId {
      get { return descriptorId_; }
      set {
        descriptorId_ = value;
      }
    }

    /// <summary>Field number for the "IntegerValue" field.</summary>
    public const int IntegerValueFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.Int64ValueSearchTermEntry IntegerValue {
      // Returns null whenever another case, or none, is active, even though kind_ may hold a
      // different object; the cast only holds because kind_ and kindCase_ are always set together.
      get { return kindCase_ == KindOneofCase.IntegerValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.Int64ValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        // Assigning an object switches the oneof to IntegerValue and drops whatever case was
        // active. Assigning null sets the case to None, which clears the oneof even when another
        // case is active: IntegerValue = null while StringValue is set leaves KindCase at None and
        // StringValue null.
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.IntegerValue;
      }
    }

    /// <summary>Field number for the "FloatValue" field.</summary>
    public const int FloatValueFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DoubleValueSearchTermEntry FloatValue {
      get { return kindCase_ == KindOneofCase.FloatValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DoubleValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        // Same rule as IntegerValue: a non-null value replaces any other case, and null clears the
        // whole oneof.
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.FloatValue;
      }
    }

    /// <summary>Field number for the "StringValue" field.</summary>
    public const int StringValueFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry StringValue {
      get { return kindCase_ == KindOneofCase.StringValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.StringValue;
      }
    }

    /// <summary>Field number for the "BooleanValue" field.</summary>
    public const int BooleanValueFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.BooleanValueSearchTermEntry BooleanValue {
      get { return kindCase_ == KindOneofCase.BooleanValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.BooleanValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.BooleanValue;
      }
    }

    /// <summary>Field number for the "DateTimeValue" field.</summary>
    public const int DateTimeValueFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampValueSearchTermEntry DateTimeValue {
      get { return kindCase_ == KindOneofCase.DateTimeValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        // Same rule as the other value setters; this case keeps its own number, 6, in kindCase_.
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.DateTimeValue;
      }
    }

    /// <summary>Field number for the "DateValue" field.</summary>
    public const int DateValueFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DateValueSearchTermEntry DateValue {
      get { return kindCase_ == KindOneofCase.DateValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DateValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.DateValue;
      }
    }

    /// <summary>Field number for the "DictionaryRecordValue" field.</summary>
    public const int DictionaryRecordValueFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry DictionaryRecordValue {
      get { return kindCase_ == KindOneofCase.DictionaryRecordValue ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        // The last of the seven value setters, following the same replace-or-clear rule.
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.DictionaryRecordValue;
      }
    }

    /// <summary>
    /// Holds the active sub-message as a plain object, typed only through kindCase_; it is null
    /// whenever the case is None.
    /// </summary>
    private object kind_;
    /// <summary>Enum of possible cases for the "Kind" oneof.</summary>
    public enum KindOneofCase {
      /// <summary>
      /// Each case value equals its field number in the message, so (int)KindCase matches the wire
      /// field number, and None, 0, matches no field.
      /// </summary>
      None = 0,
      IntegerValue = 2,
      FloatValue = 3,
      StringValue = 4,
      BooleanValue = 5,
      DateTimeValue = 6,
      DateValue = 7,
      DictionaryRecordValue = 8,
    }
    /// <summary>
    /// Starts at None, so a new or empty message has no value in Kind.
    /// </summary>
    private KindOneofCase kindCase_ = KindOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KindOneofCase KindCase {
      get { return kindCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearKind() {
      // Resets both halves of the oneof together; DescriptorId and the unknown fields are left as
      // they are.
      kindCase_ = KindOneofCase.None;
      kind_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not this type, including null, becomes null through the as cast and
      // compares unequal.
      return Equals(other as PassByPassAdditionalFieldsSearchTerm);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PassByPassAdditionalFieldsSearchTerm other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Comparing every getter works because inactive cases return null on both sides;
      // object.Equals then calls the active sub-message's own Equals. KindCase and the unknown
      // fields are compared after the values.
      if (DescriptorId != other.DescriptorId) return false;
      if (!object.Equals(IntegerValue, other.IntegerValue)) return false;
      if (!object.Equals(FloatValue, other.FloatValue)) return false;
      if (!object.Equals(StringValue, other.StringValue)) return false;
      if (!object.Equals(BooleanValue, other.BooleanValue)) return false;
      if (!object.Equals(DateTimeValue, other.DateTimeValue)) return false;
      if (!object.Equals(DateValue, other.DateValue)) return false;
      if (!object.Equals(DictionaryRecordValue, other.DictionaryRecordValue)) return false;
      if (KindCase != other.KindCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs each part in. DescriptorId 0 is skipped and only the active case's
      // sub-message contributes, so an empty message with no unknown fields hashes to 1 ^ 0 = 1.
      int hash = 1;
      if (DescriptorId != 0) hash ^= DescriptorId.GetHashCode();
      if (kindCase_ == KindOneofCase.IntegerValue) hash ^= IntegerValue.GetHashCode();
      if (kindCase_ == KindOneofCase.FloatValue) hash ^= FloatValue.GetHashCode();
      if (kindCase_ == KindOneofCase.StringValue) hash ^= StringValue.GetHashCode();
      if (kindCase_ == KindOneofCase.BooleanValue) hash ^= BooleanValue.GetHashCode();
      if (kindCase_ == KindOneofCase.DateTimeValue) hash ^= DateTimeValue.GetHashCode();
      if (kindCase_ == KindOneofCase.DateValue) hash ^= DateValue.GetHashCode();
      if (kindCase_ == KindOneofCase.DictionaryRecordValue) hash ^= DictionaryRecordValue.GetHashCode();
      // The case number is mixed in even when it is None, where XOR with 0 leaves the hash
      // unchanged.
      hash ^= (int) kindCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic text, which the DebuggerDisplay attribute on the class also
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is (field number << 3) | wire type. DescriptorId is field 1 as a varint (type 0),
      // giving 8; the sub-messages are fields 2 to 8 as length-delimited (type 2), giving 18, 26,
      // 34, 42, 50, 58 and 66. A zero DescriptorId is not written, since proto3 leaves defaults
      // off the wire.
      if (DescriptorId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(DescriptorId);
      }
      // Only the block matching kindCase_ runs, so at most one value field is written.
      if (kindCase_ == KindOneofCase.IntegerValue) {
        output.WriteRawTag(18);
        // WriteMessage writes the sub-message length prefix before its bytes.
        output.WriteMessage(IntegerValue);
      }
      if (kindCase_ == KindOneofCase.FloatValue) {
        output.WriteRawTag(26);
        output.WriteMessage(FloatValue);
      }
      if (kindCase_ == KindOneofCase.StringValue) {
        output.WriteRawTag(34);
        output.WriteMessage(StringValue);
      }
      if (kindCase_ == KindOneofCase.BooleanValue) {
        output.WriteRawTag(42);
        output.WriteMessage(BooleanValue);
      }
      if (kindCase_ == KindOneofCase.DateTimeValue) {
        output.WriteRawTag(50);
        output.WriteMessage(DateTimeValue);
      }
      if (kindCase_ == KindOneofCase.DateValue) {
        output.WriteRawTag(58);
        output.WriteMessage(DateValue);
      }
      if (kindCase_ == KindOneofCase.DictionaryRecordValue) {
        output.WriteRawTag(66);
        output.WriteMessage(DictionaryRecordValue);
      }
      // Unknown fields go last, after the known ones, so a parsed message keeps them when sent on.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must add up the same fields as InternalWriteTo. Each tag fits in one byte because every
      // field number is under 16, hence the 1 +. For DescriptorId 5 that is 1 + 1 = 2 bytes; a
      // negative DescriptorId is sign-extended to a 10-byte varint, giving 11.
      int size = 0;
      if (DescriptorId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DescriptorId);
      }
      if (kindCase_ == KindOneofCase.IntegerValue) {
        // ComputeMessageSize counts the length prefix plus the sub-message's own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IntegerValue);
      }
      if (kindCase_ == KindOneofCase.FloatValue) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloatValue);
      }
      if (kindCase_ == KindOneofCase.StringValue) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StringValue);
      }
      if (kindCase_ == KindOneofCase.BooleanValue) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BooleanValue);
      }
      if (kindCase_ == KindOneofCase.DateTimeValue) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateTimeValue);
      }
      if (kindCase_ == KindOneofCase.DateValue) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateValue);
      }
      if (kindCase_ == KindOneofCase.DictionaryRecordValue) {
        // Same count as the other cases; only the active one can add bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DictionaryRecordValue);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PassByPassAdditionalFieldsSearchTerm other) {
      // A null other leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A non-zero DescriptorId in other overwrites this one; 0 counts as unset and keeps the
      // current value.
      if (other.DescriptorId != 0) {
        DescriptorId = other.DescriptorId;
      }
      // When other's case differs from this one's, the getter here returns null, so a new
      // sub-message is created and its setter replaces the current case. When the cases match,
      // other's value is merged into the existing sub-message object in place, and anyone holding
      // that object sees the change.
      switch (other.KindCase) {
        case KindOneofCase.IntegerValue:
          if (IntegerValue == null) {
            IntegerValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.Int64ValueSearchTermEntry();
          }
          IntegerValue.MergeFrom(other.IntegerValue);
          break;
        case KindOneofCase.FloatValue:
          if (FloatValue == null) {
            FloatValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DoubleValueSearchTermEntry();
          }
          FloatValue.MergeFrom(other.FloatValue);
          break;
        case KindOneofCase.StringValue:
          if (StringValue == null) {
            StringValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry();
          }
          StringValue.MergeFrom(other.StringValue);
          break;
        case KindOneofCase.BooleanValue:
          if (BooleanValue == null) {
            BooleanValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.BooleanValueSearchTermEntry();
          }
          BooleanValue.MergeFrom(other.BooleanValue);
          break;
        case KindOneofCase.DateTimeValue:
          if (DateTimeValue == null) {
            DateTimeValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampValueSearchTermEntry();
          }
          DateTimeValue.MergeFrom(other.DateTimeValue);
          break;
        case KindOneofCase.DateValue:
          if (DateValue == null) {
            DateValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DateValueSearchTermEntry();
          }
          DateValue.MergeFrom(other.DateValue);
          break;
        case KindOneofCase.DictionaryRecordValue:
          if (DictionaryRecordValue == null) {
            DictionaryRecordValue = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry();
          }
          DictionaryRecordValue.MergeFrom(other.DictionaryRecordValue);
          break;
      }

      // Unknown fields from other are combined into this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom; reading merges into the current state
      // instead of resetting it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each pass handles one
      // field.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown field numbers, and known numbers with an unexpected wire type, land here and
            // are kept in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated DescriptorId on the wire overwrites the earlier one, so the last one
            // wins.
            DescriptorId = input.ReadInt32();
            break;
          }
          case 18: {
            // A fresh sub-message is seeded with the current IntegerValue only when that case is
            // already active, then filled from the wire and assigned. Two IntegerValue fields in
            // one stream therefore merge, while any different active case is dropped when the
            // setter switches to IntegerValue.
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.Int64ValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.Int64ValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.IntegerValue) {
              subBuilder.MergeFrom(IntegerValue);
            }
            input.ReadMessage(subBuilder);
            IntegerValue = subBuilder;
            break;
          }
          case 26: {
            // Same seed, read and assign pattern as field 2, for the double entry.
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DoubleValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DoubleValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.FloatValue) {
              subBuilder.MergeFrom(FloatValue);
            }
            input.ReadMessage(subBuilder);
            FloatValue = subBuilder;
            break;
          }
          case 34: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.StringValue) {
              subBuilder.MergeFrom(StringValue);
            }
            input.ReadMessage(subBuilder);
            StringValue = subBuilder;
            break;
          }
          case 42: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.BooleanValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.BooleanValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.BooleanValue) {
              subBuilder.MergeFrom(BooleanValue);
            }
            input.ReadMessage(subBuilder);
            BooleanValue = subBuilder;
            break;
          }
          case 50: {
            // Same pattern for field 6; an earlier DateValue or other case is replaced once this
            // assignment runs.
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.DateTimeValue) {
              subBuilder.MergeFrom(DateTimeValue);
            }
            input.ReadMessage(subBuilder);
            DateTimeValue = subBuilder;
            break;
          }
          case 58: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DateValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.DateValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.DateValue) {
              subBuilder.MergeFrom(DateValue);
            }
            input.ReadMessage(subBuilder);
            DateValue = subBuilder;
            break;
          }
          case 66: {
            // Same pattern for field 8, the last case in the oneof.
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry();
            if (kindCase_ == KindOneofCase.DictionaryRecordValue) {
              subBuilder.MergeFrom(DictionaryRecordValue);
            }
            input.ReadMessage(subBuilder);
            // Assignment comes after ReadMessage, so if reading this sub-message throws, the oneof
            // keeps its earlier value; the seed only copied from it.
            DictionaryRecordValue = subBuilder;
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
