/*
 * Two request messages each carry an owner id and a field id, both as nested Uuid messages, plus a
 * value, a create-operation flag and a saved-field-context enum. In
 * SetAdditionalDoubleValueRequest the value is a nullable double sent as a wrapper message. In
 * SetAdditionalColorValueRequest it is a byte string. Each type writes through InternalWriteTo,
 * predicts the byte count in CalculateSize and reads through InternalMergeFrom. The public WriteTo
 * and MergeFrom(CodedInputStream) hand off to those buffer-based methods. Every writer skips
 * default values (null, empty, false, zero), so CalculateSize must test exactly the same
 * conditions as InternalWriteTo.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.networkservicecore {
  /// <summary>Holder for setting additional value of field of type double.</summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SetAdditionalDoubleValueRequest : pb::IMessage<SetAdditionalDoubleValueRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for the type; its factory lambda gives every parse a fresh, empty instance
    /// to merge into.
    /// </summary>
    private static readonly pb::MessageParser<SetAdditionalDoubleValueRequest> _parser = new pb::MessageParser<SetAdditionalDoubleValueRequest>(() => new SetAdditionalDoubleValueRequest());
    /// <summary>
    /// Holds any tag the parse switch does not match, so re-serializing keeps those bytes; it stays
    /// null until the first unmatched tag arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "owner_id" field.</summary>
    public const int OwnerIdFieldNumber = 1;
    /// <summary>
    /// A null reference means the field is absent; it is then neither written nor counted in the
    /// size.
    /// </summary>
    private dralaria.driver.beltano.grpc.common.Uuid ownerId_;

    /// <summary>Field number for the "field_id" field.</summary>
    public const int FieldIdFieldNumber = 2;
    private dralaria.driver.beltano.grpc.common.Uuid fieldId_;

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 3;
    /// <summary>
    /// The codec's tag 26 is field 3 with wire type 2 ((3 &lt;&lt; 3) | 2). The double travels as a
    /// nested wrapper message, so a present 0.0 can be told apart from an absent value.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_value_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    /// <summary>
    /// Null means absent. 0.0 is a real, present value and is written, hashed and compared as such.
    /// </summary>
    private double? value_;

    /// <summary>Field number for the "part_of_create_operation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 4;
    private bool partOfCreateOperation_;

    /// <summary>Field number for the "saved_field_context" field.</summary>
    public const int SavedFieldContextFieldNumber = 5;
    /// <summary>
    /// Zero is the enum default and is never put on the wire.
    /// </summary>
    private dralaria.driver.beltano.grpc.common.SavedFieldContext savedFieldContext_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetAdditionalDoubleValueRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position 125 in the message-type list of the reflection descriptor.
      get { return InetworkServiceCoreReflection.Descriptor.MessageTypes[125]; }
    }

    /// <summary>Gets a reference to the message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructs a new instance of the <see cref="SetAdditionalDoubleValueRequest"/> class.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAdditionalDoubleValueRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAdditionalDoubleValueRequest(SetAdditionalDoubleValueRequest other) : this() {
      // The Uuid fields are cloned, so the copy and the source never share a nested message that
      // one side could mutate.
      ownerId_ = other.ownerId_ != null ? other.ownerId_.Clone() : null;
      fieldId_ = other.fieldId_ != null ? other.fieldId_.Clone() : null;
      // The nullable double, bool and enum are value types, so plain assignment already copies
      // them.
      Value = other.Value;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      savedFieldContext_ = other.savedFieldContext_;
      // Unknown fields are cloned as well, so the copy re-serializes the same unrecognized bytes
      // as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>Creates a deep clone of this object.</summary>
    /// <returns>A deep clone of this object.</returns>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAdditionalDoubleValueRequest Clone() {
      // Goes through the copy constructor, so nested messages are deep-copied rather than shared.
      return new SetAdditionalDoubleValueRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.Uuid OwnerId {
      get { return ownerId_; }
      set {
        // Null is accepted here and simply clears the field, which then drops out of
        // serialization.
        ownerId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.Uuid FieldId {
      get { return fieldId_; }
      set {
        fieldId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double? Value {
      get { return value_; }
      set {
        // Assigning null marks the value absent; assigning 0.0 keeps it present.
        value_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
      get { return partOfCreateOperation_; }
      set {
        partOfCreateOperation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.SavedFieldContext SavedFieldContext {
      get { return savedFieldContext_; }
      set {
        savedFieldContext_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null after the cast, so the typed
      // overload returns false.
      return Equals(other as SetAdditionalDoubleValueRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SetAdditionalDoubleValueRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and null versus non-null as unequal, and otherwise
      // defers to Uuid's own Equals.
      if (!object.Equals(OwnerId, other.OwnerId)) return false;
      if (!object.Equals(FieldId, other.FieldId)) return false;
      // Doubles are compared by their bit patterns: NaN equals NaN with identical bits, 0.0 and
      // -0.0 differ, and null only equals null.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Value, other.Value)) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      if (SavedFieldContext != other.SavedFieldContext) return false;
      // Two messages with the same known fields still differ if they kept different unrecognized
      // bytes.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that hold non-default values, so messages that Equals
      // calls equal produce the same hash.
      int hash = 1;
      if (ownerId_ != null) hash ^= OwnerId.GetHashCode();
      if (fieldId_ != null) hash ^= FieldId.GetHashCode();
      if (value_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Value);
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
      if (SavedFieldContext != 0) hash ^= SavedFieldContext.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Gives a JSON-style rendering of the message, which the DebuggerDisplay attribute on the
      // class shows in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order and only when set. Tag 10 is field 1 with wire
      // type 2, a length-prefixed nested message.
      if (ownerId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(OwnerId);
      }
      if (fieldId_ != null) {
        // Tag 18 is (2 << 3) | 2: field 2 as a length-prefixed message.
        output.WriteRawTag(18);
        output.WriteMessage(FieldId);
      }
      if (value_ != null) {
        // Only null is skipped here, so a value of 0.0 is still written as a wrapper carrying
        // zero.
        _single_value_codec.WriteTagAndValue(ref output, Value);
      }
      if (PartOfCreateOperation != false) {
        // Tag 32 is (4 << 3) | 0, a varint, and is written only for true.
        output.WriteRawTag(32);
        output.WriteBool(PartOfCreateOperation);
      }
      if (SavedFieldContext != 0) {
        output.WriteRawTag(40);
        // Tag 40 is (5 << 3) | 0. The enum goes out as its integer value and is skipped when zero.
        output.WriteEnum((int) SavedFieldContext);
      }
      if (_unknownFields != null) {
        // Unrecognized fields read earlier are appended after the known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Every branch mirrors a branch of InternalWriteTo. Each known tag is below 128 and so costs
      // one byte, which is the leading 1 in most terms.
      int size = 0;
      if (ownerId_ != null) {
        // ComputeMessageSize includes the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OwnerId);
      }
      if (fieldId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FieldId);
      }
      if (value_ != null) {
        size += _single_value_codec.CalculateSizeWithTag(Value);
      }
      if (PartOfCreateOperation != false) {
        // One byte for tag 32 and one for the varint 1 that encodes true.
        size += 1 + 1;
      }
      if (SavedFieldContext != 0) {
        // A small enum value such as 3 takes one varint byte, giving 2 in total; a negative value
        // is sign-extended and takes ten bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SavedFieldContext);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SetAdditionalDoubleValueRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A nested Uuid is merged field by field rather than replaced; an empty one is created first
      // when this side has none.
      if (other.ownerId_ != null) {
        if (ownerId_ == null) {
          OwnerId = new dralaria.driver.beltano.grpc.common.Uuid();
        }
        OwnerId.MergeFrom(other.OwnerId);
      }
      if (other.fieldId_ != null) {
        if (fieldId_ == null) {
          FieldId = new dralaria.driver.beltano.grpc.common.Uuid();
        }
        FieldId.MergeFrom(other.FieldId);
      }
      if (other.value_ != null) {
        // A present value from the other message wins unless it is zero and this side already has
        // a value. For example, this 2.5 merged with other 0.0 stays 2.5, while this null merged
        // with other 0.0 becomes 0.0; -0.0 compares equal to 0D and is skipped the same way.
        if (value_ == null || other.Value != 0D) {
          Value = other.Value;
        }
      }
      // Only non-default scalars overwrite, so merging cannot turn true back to false or reset the
      // enum to zero.
      if (other.PartOfCreateOperation != false) {
        PartOfCreateOperation = other.PartOfCreateOperation;
      }
      if (other.SavedFieldContext != 0) {
        SavedFieldContext = other.SavedFieldContext;
      }
      // Unrecognized fields from both messages are combined rather than one set replacing the
      // other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing merges into the current state instead of resetting it, following the same rules as
      // the message overload.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of zero means the input or the current length limit is exhausted, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 closes a group, so control returns to whichever caller is parsing the
        // enclosing group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag not listed below goes here, including a known field number sent with an
            // unexpected wire type; for instance, field 4 sent length-delimited arrives as tag 34
            // and is kept as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each occurrence merges into the same Uuid
            // instance.
            if (ownerId_ == null) {
              OwnerId = new dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(OwnerId);
            break;
          }
          case 18: {
            if (fieldId_ == null) {
              FieldId = new dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(FieldId);
            break;
          }
          case 26: {
            // Same rule as MergeFrom: a later zero does not overwrite a value already read, but it
            // does set one that was absent.
            double? value = _single_value_codec.Read(ref input);
            if (value_ == null || value != 0D) {
              Value = value;
            }
            break;
          }
          case 32: {
            // For scalars, when a field repeats in the input, the last occurrence wins.
            PartOfCreateOperation = input.ReadBool();
            break;
          }
          case 40: {
            // Any integer is cast to the enum without a range check, so numbers outside the
            // declared members are kept as they are.
            SavedFieldContext = (dralaria.driver.beltano.grpc.common.SavedFieldContext) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>Holder for setting additional value of field of type color.</summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SetAdditionalColorValueRequest : pb::IMessage<SetAdditionalColorValueRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory yields a fresh, empty instance for every parse.
    /// </summary>
    private static readonly pb::MessageParser<SetAdditionalColorValueRequest> _parser = new pb::MessageParser<SetAdditionalColorValueRequest>(() => new SetAdditionalColorValueRequest());
    /// <summary>
    /// Keeps unmatched tags so they survive re-serialization; null until one is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "owner_id" field.</summary>
    public const int OwnerIdFieldNumber = 1;
    /// <summary>
    /// Null means absent, and the field is then left out of writes and size.
    /// </summary>
    private dralaria.driver.beltano.grpc.common.Uuid ownerId_;

    /// <summary>Field number for the "field_id" field.</summary>
    public const int FieldIdFieldNumber = 2;
    private dralaria.driver.beltano.grpc.common.Uuid fieldId_;

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 3;
    /// <summary>
    /// Never null: the field starts as the empty byte string, and an empty value counts as absent,
    /// so unlike the double variant there is no separate unset state.
    /// </summary>
    private pb::ByteString value_ = pb::ByteString.Empty;

    /// <summary>Field number for the "part_of_create_operation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 4;
    private bool partOfCreateOperation_;

    /// <summary>Field number for the "saved_field_context" field.</summary>
    public const int SavedFieldContextFieldNumber = 5;
    /// <summary>
    /// Zero is the enum default and is omitted from the wire.
    /// </summary>
    private dralaria.driver.beltano.grpc.common.SavedFieldContext savedFieldContext_ = 0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetAdditionalColorValueRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position 126 in the message-type list of the reflection descriptor.
      get { return InetworkServiceCoreReflection.Descriptor.MessageTypes[126]; }
    }

    /// <summary>Gets a reference to the message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructs a new instance of the <see cref="SetAdditionalColorValueRequest"/> class.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAdditionalColorValueRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAdditionalColorValueRequest(SetAdditionalColorValueRequest other) : this() {
      // The nested Uuid messages are cloned so the copy owns them.
      ownerId_ = other.ownerId_ != null ? other.ownerId_.Clone() : null;
      fieldId_ = other.fieldId_ != null ? other.fieldId_.Clone() : null;
      // ByteString is immutable, so sharing the same instance is enough to copy it.
      value_ = other.value_;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      savedFieldContext_ = other.savedFieldContext_;
      // The unknown-field set is cloned along with the known fields.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>Creates a deep clone of this object.</summary>
    /// <returns>A deep clone of this object.</returns>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAdditionalColorValueRequest Clone() {
      // Deep copy through the copy constructor.
      return new SetAdditionalColorValueRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.Uuid OwnerId {
      get { return ownerId_; }
      set {
        // Null clears the owner id.
        ownerId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.Uuid FieldId {
      get { return fieldId_; }
      set {
        fieldId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString Value {
      get { return value_; }
      set {
        // Rejects null with an exception, which keeps value_ non-null so the Length checks
        // elsewhere cannot fail.
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
      get { return partOfCreateOperation_; }
      set {
        partOfCreateOperation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public dralaria.driver.beltano.grpc.common.SavedFieldContext SavedFieldContext {
      get { return savedFieldContext_; }
      set {
        savedFieldContext_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A wrong type or null becomes null after the cast, and the typed overload then returns
      // false.
      return Equals(other as SetAdditionalColorValueRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SetAdditionalColorValueRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals covers null on either side before deferring to Uuid's Equals.
      if (!object.Equals(OwnerId, other.OwnerId)) return false;
      if (!object.Equals(FieldId, other.FieldId)) return false;
      // ByteString's != compares contents, not references.
      if (Value != other.Value) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      if (SavedFieldContext != other.SavedFieldContext) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XORs only non-default fields into a starting value of 1, keeping the hash consistent with
      // Equals.
      int hash = 1;
      if (ownerId_ != null) hash ^= OwnerId.GetHashCode();
      if (fieldId_ != null) hash ^= FieldId.GetHashCode();
      // An empty value is the default and adds nothing to the hash.
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
      if (SavedFieldContext != 0) hash ^= SavedFieldContext.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Diagnostic JSON text, shown by the class's DebuggerDisplay attribute.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 as a length-prefixed message, written only when present.
      if (ownerId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(OwnerId);
      }
      if (fieldId_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FieldId);
      }
      // Tag 26 is (3 << 3) | 2. The bytes are length-prefixed, and an empty value is not written
      // at all.
      if (Value.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(Value);
      }
      if (PartOfCreateOperation != false) {
        output.WriteRawTag(32);
        output.WriteBool(PartOfCreateOperation);
      }
      if (SavedFieldContext != 0) {
        output.WriteRawTag(40);
        output.WriteEnum((int) SavedFieldContext);
      }
      // Unrecognized fields go last, after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each condition must match the one in InternalWriteTo, or the predicted size and the
      // written bytes disagree.
      int size = 0;
      if (ownerId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OwnerId);
      }
      if (fieldId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FieldId);
      }
      if (Value.Length != 0) {
        // ComputeBytesSize counts the length prefix plus the content; a 3-byte value costs 1 + 1 +
        // 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Value);
      }
      if (PartOfCreateOperation != false) {
        size += 1 + 1;
      }
      if (SavedFieldContext != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SavedFieldContext);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SetAdditionalColorValueRequest other) {
      // A null source makes the merge a no-op.
      if (other == null) {
        return;
      }
      // The nested Uuid merges into the existing instance, after creating an empty one if none
      // exists.
      if (other.ownerId_ != null) {
        if (ownerId_ == null) {
          OwnerId = new dralaria.driver.beltano.grpc.common.Uuid();
        }
        OwnerId.MergeFrom(other.OwnerId);
      }
      if (other.fieldId_ != null) {
        if (fieldId_ == null) {
          FieldId = new dralaria.driver.beltano.grpc.common.Uuid();
        }
        FieldId.MergeFrom(other.FieldId);
      }
      // An empty source value cannot clear a non-empty one; a non-empty value replaces this side
      // outright.
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
      if (other.PartOfCreateOperation != false) {
        PartOfCreateOperation = other.PartOfCreateOperation;
      }
      if (other.SavedFieldContext != 0) {
        SavedFieldContext = other.SavedFieldContext;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges parsed fields into existing state instead of starting fresh.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends at tag zero, meaning the end of the input or of the current length limit.
      while ((tag = input.ReadTag()) != 0) {
        // An end-group tag (wire type 4) hands control back to the caller parsing the enclosing
        // group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unlisted tags, including known numbers sent with the wrong wire type, are stored as
            // unknown fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 keeps merging into one Uuid instance.
            if (ownerId_ == null) {
              OwnerId = new dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(OwnerId);
            break;
          }
          case 18: {
            if (fieldId_ == null) {
              FieldId = new dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(FieldId);
            break;
          }
          case 26: {
            // The last occurrence wins, and an empty payload sets the value back to empty.
            Value = input.ReadBytes();
            break;
          }
          case 32: {
            PartOfCreateOperation = input.ReadBool();
            break;
          }
          case 40: {
            // The integer is cast without validation, so enum numbers outside the declared members
            // are kept.
            SavedFieldContext = (dralaria.driver.beltano.grpc.common.SavedFieldContext) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}
