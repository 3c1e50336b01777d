#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

  #region Messages

  /// <summary>
  /// access rule property update for timezone shift belt selection
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class TimezoneShiftIntervalPropertyUpdate : pb::IMessage<TimezoneShiftIntervalPropertyUpdate>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser per type. Its factory lambda makes a fresh empty message for each parse,
    /// so parsed instances never share state.
    /// </summary>
    private static readonly pb::MessageParser<TimezoneShiftIntervalPropertyUpdate> _parser = new pb::MessageParser<TimezoneShiftIntervalPropertyUpdate>(() => new TimezoneShiftIntervalPropertyUpdate());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in. Every method below checks for
    /// null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<TimezoneShiftIntervalPropertyUpdate> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the type up by its fixed position in the reflection descriptor's message list. The
      // position must match this message's place in that list, or reflection and JSON output would
      // describe the wrong type.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface form that forwards to the static Descriptor, so code holding only an
      // IMessage gets the same descriptor.
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public TimezoneShiftIntervalPropertyUpdate() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public TimezoneShiftIntervalPropertyUpdate(TimezoneShiftIntervalPropertyUpdate other) : this() {
      // Sub-messages are cloned rather than shared, so editing the copy's OldOne or NewOne never
      // changes the source. A null sub-message stays null in the copy.
      oldOne_ = other.oldOne_ != null ? other.oldOne_.Clone() : null;
      newOne_ = other.newOne_ != null ? other.newOne_.Clone() : null;
      // Unknown fields are copied too, so a clone writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public TimezoneShiftIntervalPropertyUpdate Clone() {
      return new TimezoneShiftIntervalPropertyUpdate(this);
    }

    /// <summary>Field number for the "old_one" field.</summary>
    public const int OldOneFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. A non-null but empty descriptor is still written, as a
    /// zero-length entry, so the two states stay distinct on the wire.
    /// </summary>
    private PropertyValueDescriptor oldOne_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.ObsoleteAttribute]
    public PropertyValueDescriptor OldOne {
      get { return oldOne_; }
      set {
        // Unlike the string fields in the other classes, this setter accepts null, and assigning
        // null clears the field.
        oldOne_ = value;
      }
    }

    /// <summary>Field number for the "new_one" field.</summary>
    public const int NewOneFieldNumber = 2;
    private PropertyValueDescriptor newOne_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.ObsoleteAttribute]
    public PropertyValueDescriptor NewOne {
      get { return newOne_; }
      set {
        newOne_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as TimezoneShiftIntervalPropertyUpdate);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(TimezoneShiftIntervalPropertyUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise defers to PropertyValueDescriptor's
      // own Equals. Equality is therefore by value, not by reference.
      if (!object.Equals(OldOne, other.OldOne)) return false;
      if (!object.Equals(NewOne, other.NewOne)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present part. Absent fields add nothing, so messages that
      // Equals reports as equal always hash the same.
      int hash = 1;
      if (oldOne_ != null) hash ^= OldOne.GetHashCode();
      if (newOne_ != null) hash ^= NewOne.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Produces JSON text for debugging, which is also what the DebuggerDisplay attribute shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream calls back into InternalWriteTo below, so the field-writing logic lives in one
      // place.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (oldOne_ != null) {
        // Tag 10 is field 1 with wire type 2, length-delimited: (1 << 3) | 2 = 10. The length
        // prefix comes from WriteMessage.
        output.WriteRawTag(10);
        output.WriteMessage(OldOne);
      }
      if (newOne_ != null) {
        // Tag 18 is field 2, length-delimited: (2 << 3) | 2 = 18.
        output.WriteRawTag(18);
        output.WriteMessage(NewOne);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, in the order they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (oldOne_ != null) {
        // Counts one byte for the tag, plus the length prefix and body that ComputeMessageSize
        // returns. Any change to the write path must be mirrored here, or the size will disagree
        // with the bytes written.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OldOne);
      }
      if (newOne_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewOne);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(TimezoneShiftIntervalPropertyUpdate other) {
      if (other == null) {
        return;
      }
      // A present sub-message in other is merged field by field into ours, not swapped in. Fields
      // set only on our side survive, and other's object is never shared.
      if (other.oldOne_ != null) {
        if (oldOne_ == null) {
          OldOne = new global::Ixraren.Am.Dynamic.PropertyValueDescriptor();
        }
        OldOne.MergeFrom(other.OldOne);
      }
      if (other.newOne_ != null) {
        if (newOne_ == null) {
          NewOne = new global::Ixraren.Am.Dynamic.PropertyValueDescriptor();
        }
        NewOne.MergeFrom(other.NewOne);
      }
      // Combines both unknown-field sets. The result stays null only if both were null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      // Like WriteTo, this routes parsing through InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the message or input ends, which stops the loop. Parsing merges
      // into the current contents instead of resetting them first.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored, not dropped. A tag sent with an unexpected
            // wire type also lands here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears twice, the second body is merged into the first, following
            // protobuf's rule for repeated embedded messages.
            if (oldOne_ == null) {
              OldOne = new global::Ixraren.Am.Dynamic.PropertyValueDescriptor();
            }
            input.ReadMessage(OldOne);
            break;
          }
          case 18: {
            // Same handling as field 1: a missing NewOne is created before reading, so ReadMessage
            // always has a target.
            if (newOne_ == null) {
              NewOne = new global::Ixraren.Am.Dynamic.PropertyValueDescriptor();
            }
            input.ReadMessage(NewOne);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// identifier level descriptor
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class IdentifierLevelDescriptor : pb::IMessage<IdentifierLevelDescriptor>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<IdentifierLevelDescriptor> _parser = new pb::MessageParser<IdentifierLevelDescriptor>(() => new IdentifierLevelDescriptor());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<IdentifierLevelDescriptor> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Position 34 in the same descriptor list. It must stay aligned with this type's place
      // there.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[34]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public IdentifierLevelDescriptor() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public IdentifierLevelDescriptor(IdentifierLevelDescriptor other) : this() {
      // Strings are immutable, so sharing the references gives an independent copy without
      // cloning.
      identifierId_ = other.identifierId_;
      accessLevelId_ = other.accessLevelId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public IdentifierLevelDescriptor Clone() {
      return new IdentifierLevelDescriptor(this);
    }

    /// <summary>Field number for the "identifier_id" field.</summary>
    public const int IdentifierIdFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string and never holds null, because the setter rejects null. The
    /// empty string counts as "not set" throughout the class.
    /// </summary>
    private string identifierId_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string IdentifierId {
      get { return identifierId_; }
      set {
        // Throws ArgumentNullException on null. To clear the field, assign "" instead.
        identifierId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "access_level_id" field.</summary>
    public const int AccessLevelIdFieldNumber = 2;
    private string accessLevelId_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string AccessLevelId {
      get { return accessLevelId_; }
      set {
        accessLevelId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as IdentifierLevelDescriptor);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(IdentifierLevelDescriptor other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is ordinal and case-sensitive, so ids differing only in case are
      // unequal.
      if (IdentifierId != other.IdentifierId) return false;
      if (AccessLevelId != other.AccessLevelId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are skipped, matching how they are skipped on write.
      if (IdentifierId.Length != 0) hash ^= IdentifierId.GetHashCode();
      if (AccessLevelId.Length != 0) hash ^= AccessLevelId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // An empty id is not written at all, so a default message serialises to zero bytes.
      if (IdentifierId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(IdentifierId);
      }
      if (AccessLevelId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(AccessLevelId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (IdentifierId.Length != 0) {
        // For IdentifierId "abc": 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IdentifierId);
      }
      if (AccessLevelId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessLevelId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(IdentifierLevelDescriptor other) {
      if (other == null) {
        return;
      }
      // An empty string in other cannot clear a value here. Merging only ever fills in or
      // overwrites with non-empty ids.
      if (other.IdentifierId.Length != 0) {
        IdentifierId = other.IdentifierId;
      }
      if (other.AccessLevelId.Length != 0) {
        AccessLevelId = other.AccessLevelId;
      }
      // Unknown fields from both sides are combined, as in the other MergeFrom methods.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the tag repeats, the last value read wins. An empty string on the wire is
            // accepted and reads back as unset.
            IdentifierId = input.ReadString();
            break;
          }
          case 18: {
            AccessLevelId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// biometric level descriptor
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class BiometricLevelDescriptor : pb::IMessage<BiometricLevelDescriptor>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<BiometricLevelDescriptor> _parser = new pb::MessageParser<BiometricLevelDescriptor>(() => new BiometricLevelDescriptor());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<BiometricLevelDescriptor> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Position 35 in the descriptor list. It must match this type's place there.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public BiometricLevelDescriptor() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public BiometricLevelDescriptor(BiometricLevelDescriptor other) : this() {
      // Same shallow copy as IdentifierLevelDescriptor; immutable strings make it a full copy.
      biometricId_ = other.biometricId_;
      accessLevelId_ = other.accessLevelId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public BiometricLevelDescriptor Clone() {
      return new BiometricLevelDescriptor(this);
    }

    /// <summary>Field number for the "biometric_id" field.</summary>
    public const int BiometricIdFieldNumber = 1;
    private string biometricId_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string BiometricId {
      get { return biometricId_; }
      set {
        // Null is rejected here as well, so BiometricId is always non-null and the Length checks
        // below cannot throw.
        biometricId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "access_level_id" field.</summary>
    public const int AccessLevelIdFieldNumber = 2;
    private string accessLevelId_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string AccessLevelId {
      get { return accessLevelId_; }
      set {
        accessLevelId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as BiometricLevelDescriptor);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(BiometricLevelDescriptor other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both ids and the unknown fields must match. Two empty messages compare equal.
      if (BiometricId != other.BiometricId) return false;
      if (AccessLevelId != other.AccessLevelId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (BiometricId.Length != 0) hash ^= BiometricId.GetHashCode();
      if (AccessLevelId.Length != 0) hash ^= AccessLevelId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Field 1 uses tag 10 and field 2 uses tag 18, the same layout as IdentifierLevelDescriptor.
      // The two types therefore produce identical bytes for identical strings and can only be told
      // apart by context.
      if (BiometricId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(BiometricId);
      }
      if (AccessLevelId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(AccessLevelId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (BiometricId.Length != 0) {
        // For BiometricId "ab" and AccessLevelId "x": (1+1+2) + (1+1+1) = 7 bytes. The length
        // prefix grows past one byte once a string's UTF-8 length reaches 128.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BiometricId);
      }
      if (AccessLevelId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessLevelId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(BiometricLevelDescriptor other) {
      if (other == null) {
        return;
      }
      // As in the other classes, an empty id in other leaves the current value in place.
      if (other.BiometricId.Length != 0) {
        BiometricId = other.BiometricId;
      }
      if (other.AccessLevelId.Length != 0) {
        AccessLevelId = other.AccessLevelId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends when ReadTag returns 0. A message with no bytes leaves both ids at "".
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // ReadString decodes UTF-8. Assigning through the property keeps the non-null rule,
            // which holds anyway since ReadString does not return null.
            BiometricId = input.ReadString();
            break;
          }
          case 18: {
            AccessLevelId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion
