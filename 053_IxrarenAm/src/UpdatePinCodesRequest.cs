/*
 * Defines the protobuf message that carries a list of pin-code update packets, and two nested
 * message types. The top-level request holds a repeated field of PinCodeUpdatePacket entries. Each
 * packet names its target through a "Model" oneof: either an embedded PinCodeDescriptor or a Guid
 * string. Each packet can also carry optional Removed and Added PinCodeCollections sub-messages.
 * Serialization runs from WriteTo or MergeFrom(CodedInputStream) into the explicit IBufferMessage
 * methods, which write and read fields by their wire tags. Tags the code does not recognize are
 * kept in _unknownFields, so they survive a parse-and-write round trip, a Clone and equality
 * checks.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

/// <summary>
/// The debugger shows the JSON diagnostic text from ToString instead of the type name, so the list
/// of packets is visible while stepping through code.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class UpdatePinCodesRequest : pb::IMessage<UpdatePinCodesRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser builds each instance through the parameterless constructor and then fills it
  /// from input, so parsing never reuses a caller's object.
  /// </summary>
  private static readonly pb::MessageParser<UpdatePinCodesRequest> _parser = new pb::MessageParser<UpdatePinCodesRequest>(() => new UpdatePinCodesRequest());
  /// <summary>
  /// This field stays null until a parse or merge meets a tag this class does not handle. Every
  /// method that reads it checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<UpdatePinCodesRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position, so it depends on AmServicePinCodesReflection
    // listing this message at index 6 of its message types.
    get { return global::Ixraren.Am.AmServicePinCodesReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdatePinCodesRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdatePinCodesRequest(UpdatePinCodesRequest other) : this() {
    // The copy constructor clones the list, so adding to or removing from the copy's
    // PinCodePackets does not change the source's list.
    pinCodePackets_ = other.pinCodePackets_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdatePinCodesRequest Clone() {
    return new UpdatePinCodesRequest(this);
  }

  /// <summary>Field number for the "PinCodePackets" field.</summary>
  public const int PinCodePacketsFieldNumber = 1;
  /// <summary>
  /// The codec writes each element with tag 10, which is field 1 with wire type 2 (1 &lt;&lt; 3 | 2
  /// = 10), followed by a length prefix and the packet bytes. The parser uses the same codec to
  /// read elements back.
  /// </summary>
  private static readonly pb::FieldCodec<global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeUpdatePacket> _repeated_pinCodePackets_codec
      = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeUpdatePacket.Parser);
  /// <summary>
  /// The list is readonly and created up front, so PinCodePackets is never null. Callers change its
  /// contents but cannot replace the list itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeUpdatePacket> pinCodePackets_ = new pbc::RepeatedField<global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeUpdatePacket>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeUpdatePacket> PinCodePackets {
    get { return pinCodePackets_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as UpdatePinCodesRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(UpdatePinCodesRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // List equality compares the packets element by element and in order. The same packets in a
    // different order make the two requests unequal.
    if (!pinCodePackets_.Equals(other.pinCodePackets_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // The hash XORs the list hash with the unknown-field hash when there is one, which matches the
    // fields that Equals compares.
    int hash = 1;
    hash ^= pinCodePackets_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes into the explicit InternalWriteTo below, which does the actual field
    // encoding.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // All packets are written first, each as its own tag-10 record, and any preserved unknown
    // fields follow them. An empty list writes nothing at all.
    pinCodePackets_.WriteTo(ref output, _repeated_pinCodePackets_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // This must add up to exactly the bytes InternalWriteTo emits, because a parent message uses
    // it as this message's length prefix.
    size += pinCodePackets_.CalculateSize(_repeated_pinCodePackets_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(UpdatePinCodesRequest other) {
    if (other == null) {
      return;
    }
    // Merging appends the other request's packets after the current ones and does not deduplicate
    // them. Merging the same request twice leaves every packet in the list twice.
    pinCodePackets_.Add(other.pinCodePackets_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage hands the stream to InternalMergeFrom. Fields read this way are merged into
    // the current contents, not written over a cleared object.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the message or buffer ends, and that stops the loop.
    while ((tag = input.ReadTag()) != 0) {
    // Tag 10 is the only field this class knows. Each occurrence adds one more packet to the list.
    if (tag == 10) {
      pinCodePackets_.AddEntriesFrom(ref input, _repeated_pinCodePackets_codec);
      continue;
    }
      // Any other tag is kept as an unknown field, so data from a newer schema is carried along
      // instead of dropped.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the UpdatePinCodesRequest message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static class Types {
    /// <summary>
    /// PinCodeCollections declares no fields of its own. It only holds whatever unknown fields it
    /// was parsed with, and it writes them back unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class PinCodeCollections : pb::IMessage<PinCodeCollections>
        , pb::IBufferMessage
    {
      private static readonly pb::MessageParser<PinCodeCollections> _parser = new pb::MessageParser<PinCodeCollections>(() => new PinCodeCollections());
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<PinCodeCollections> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Found at position 0 among the nested types of the UpdatePinCodesRequest descriptor.
        get { return global::Ixraren.Am.UpdatePinCodesRequest.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinCodeCollections() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinCodeCollections(PinCodeCollections other) : this() {
        // The only state to copy is the unknown-field set, which is cloned so the two instances do
        // not share it.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinCodeCollections Clone() {
        return new PinCodeCollections(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as PinCodeCollections);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(PinCodeCollections other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // With no declared fields, two instances are equal when their unknown fields match. Two
        // empty instances, both with null sets, compare equal.
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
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
        // An instance with no unknown fields writes zero bytes. Its parent still writes a tag and
        // a zero length for it.
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(PinCodeCollections other) {
        if (other == null) {
          return;
        }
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
        // Every tag is stored as an unknown field, because this message declares none.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
      }

    }

    /// <summary>
    /// PinCodeUpdatePacket pairs a oneof "Model" target, either PinCode or Guid, with optional
    /// Removed and Added collections.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class PinCodeUpdatePacket : pb::IMessage<PinCodeUpdatePacket>
        , pb::IBufferMessage
    {
      private static readonly pb::MessageParser<PinCodeUpdatePacket> _parser = new pb::MessageParser<PinCodeUpdatePacket>(() => new PinCodeUpdatePacket());
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<PinCodeUpdatePacket> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Found at position 1 among the nested types of the UpdatePinCodesRequest descriptor.
        get { return global::Ixraren.Am.UpdatePinCodesRequest.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinCodeUpdatePacket() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinCodeUpdatePacket(PinCodeUpdatePacket other) : this() {
        // Removed and Added are cloned only when present, so a null sub-message stays null in the
        // copy.
        removed_ = other.removed_ != null ? other.removed_.Clone() : null;
        added_ = other.added_ != null ? other.added_.Clone() : null;
        // Only the active oneof case is copied. A PinCode is deep-cloned and a Guid string is
        // assigned directly; when the case is None, nothing is set.
        switch (other.ModelCase) {
          case ModelOneofCase.PinCode:
            PinCode = other.PinCode.Clone();
            break;
          case ModelOneofCase.Guid:
            Guid = other.Guid;
            break;
        }

        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public PinCodeUpdatePacket Clone() {
        return new PinCodeUpdatePacket(this);
      }

      /// <summary>Field number for the "PinCode" field.</summary>
      public const int PinCodeFieldNumber = 20;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Ixraren.Am.PinCodeDescriptor PinCode {
        // The getter returns null whenever the oneof holds a Guid or nothing, even though model_
        // may still hold a string.
        get { return modelCase_ == ModelOneofCase.PinCode ? (global::Ixraren.Am.PinCodeDescriptor) model_ : null; }
        set {
          model_ = value;
          // Assigning null clears the oneof to None. Assigning a descriptor replaces any Guid held
          // before.
          modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.PinCode;
        }
      }

      /// <summary>Field number for the "Guid" field.</summary>
      public const int GuidFieldNumber = 21;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string Guid {
        // When no Guid is set this returns "", so reading Guid cannot tell an unset value from an
        // empty one; use HasGuid for that.
        get { return HasGuid ? (string) model_ : ""; }
        set {
          // CheckNotNull throws on null, so a Guid cannot be cleared by assigning null; ClearGuid
          // or ClearModel does that.
          model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          modelCase_ = ModelOneofCase.Guid;
        }
      }
      /// <summary>Gets whether the "Guid" field is set</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool HasGuid {
        get { return modelCase_ == ModelOneofCase.Guid; }
      }
      /// <summary>Clears the value of the "Guid" field</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void ClearGuid() {
        // The check keeps ClearGuid from wiping a PinCode when the oneof currently holds that
        // case.
        if (HasGuid) {
          ClearModel();
        }
      }

      /// <summary>Field number for the "Removed" field.</summary>
      public const int RemovedFieldNumber = 31;
      /// <summary>
      /// Backing field for Removed. Null means the field is absent and is left out of the output.
      /// </summary>
      private global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections removed_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections Removed {
        get { return removed_; }
        set {
          removed_ = value;
        }
      }

      /// <summary>Field number for the "Added" field.</summary>
      public const int AddedFieldNumber = 32;
      /// <summary>
      /// Backing field for Added. Null means the field is absent and is left out of the output.
      /// </summary>
      private global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections added_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections Added {
        get { return added_; }
        set {
          added_ = value;
        }
      }

      /// <summary>
      /// Holds either a PinCodeDescriptor or a string. modelCase_ says which one, and each getter
      /// casts only when its own case is active.
      /// </summary>
      private object model_;
      /// <summary>Enum of possible cases for the "Model" oneof.</summary>
      public enum ModelOneofCase {
        None = 0,
        PinCode = 20,
        Guid = 21,
      }
      /// <summary>
      /// The enum values match the field numbers 20 and 21, so the case number equals the tag's
      /// field number.
      /// </summary>
      private ModelOneofCase modelCase_ = ModelOneofCase.None;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public ModelOneofCase ModelCase {
        get { return modelCase_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void ClearModel() {
        // Resetting both the case and the object means no getter can read a stale value after the
        // oneof is cleared.
        modelCase_ = ModelOneofCase.None;
        model_ = null;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as PinCodeUpdatePacket);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(PinCodeUpdatePacket other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // PinCode and Guid are compared through their getters, which give null and "" when
        // inactive.
        if (!object.Equals(PinCode, other.PinCode)) return false;
        if (Guid != other.Guid) return false;
        if (!object.Equals(Removed, other.Removed)) return false;
        if (!object.Equals(Added, other.Added)) return false;
        // The case check is needed because a packet with Guid explicitly set to "" and a packet
        // with no Model both give PinCode null and Guid "". Only ModelCase tells them apart.
        if (ModelCase != other.ModelCase) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // Each present field adds its hash, and fields that are absent add nothing. This matches
        // what Equals compares.
        if (modelCase_ == ModelOneofCase.PinCode) hash ^= PinCode.GetHashCode();
        if (HasGuid) hash ^= Guid.GetHashCode();
        if (removed_ != null) hash ^= Removed.GetHashCode();
        if (added_ != null) hash ^= Added.GetHashCode();
        // Mixing in the case number (21 for Guid) keeps an empty-string Guid from hashing the same
        // as an unset Model.
        hash ^= (int) modelCase_;
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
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
        if (modelCase_ == ModelOneofCase.PinCode) {
          // Bytes 162 and 1 are the varint of tag 162, which is field 20 with wire type 2 (20 << 3
          // | 2). Since 162 is at least 128, it takes two bytes: (162 & 127) | 128 = 162, then 162
          // >> 7 = 1.
          output.WriteRawTag(162, 1);
          output.WriteMessage(PinCode);
        }
        if (HasGuid) {
          // Tag 170 is field 21 with wire type 2, encoded as the two varint bytes 170 and 1. Only
          // one of PinCode and Guid is ever written, because they share the oneof.
          output.WriteRawTag(170, 1);
          output.WriteString(Guid);
        }
        if (removed_ != null) {
          // Tag 250 is field 31 with wire type 2, encoded as the varint bytes 250 and 1.
          output.WriteRawTag(250, 1);
          output.WriteMessage(Removed);
        }
        if (added_ != null) {
          // Tag 258 is field 32 with wire type 2. Since 258 = 2 * 128 + 2, its varint bytes are (2
          // | 128) = 130 and then 2.
          output.WriteRawTag(130, 2);
          output.WriteMessage(Added);
        }
        // Unknown fields come last, after the known fields, which are written in field-number
        // order.
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (modelCase_ == ModelOneofCase.PinCode) {
          // The 2 counts the two-byte tag that each of these fields needs. The message-size and
          // string-size helpers add the length prefix and the payload.
          size += 2 + pb::CodedOutputStream.ComputeMessageSize(PinCode);
        }
        if (HasGuid) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(Guid);
        }
        if (removed_ != null) {
          size += 2 + pb::CodedOutputStream.ComputeMessageSize(Removed);
        }
        if (added_ != null) {
          size += 2 + pb::CodedOutputStream.ComputeMessageSize(Added);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(PinCodeUpdatePacket other) {
        if (other == null) {
          return;
        }
        // Sub-messages merge recursively. A missing Removed or Added is created empty first, so
        // the other packet's unknown fields land in it.
        if (other.removed_ != null) {
          if (removed_ == null) {
            Removed = new global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections();
          }
          Removed.MergeFrom(other.Removed);
        }
        if (other.added_ != null) {
          if (added_ == null) {
            Added = new global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections();
          }
          Added.MergeFrom(other.Added);
        }
        // If the other packet has no Model case, the current oneof is kept as it is.
        switch (other.ModelCase) {
          case ModelOneofCase.PinCode:
            // The getter returns null unless the case is PinCode, so a current Guid is replaced by
            // a new descriptor. An existing PinCode is merged into instead.
            if (PinCode == null) {
              PinCode = new global::Ixraren.Am.PinCodeDescriptor();
            }
            PinCode.MergeFrom(other.PinCode);
            break;
          case ModelOneofCase.Guid:
            // A Guid from the other packet always overwrites this packet's Model, including a
            // PinCode held before.
            Guid = other.Guid;
            break;
        }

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
          if (tag == 162) {
            // A fresh builder is filled and then assigned, so the oneof switches to PinCode even
            // if a Guid was read earlier.
            global::Ixraren.Am.PinCodeDescriptor subBuilder = new global::Ixraren.Am.PinCodeDescriptor();
            // When field 20 appears more than once, the earlier descriptor is merged into the
            // builder first. The later bytes then combine with it instead of replacing it.
            if (modelCase_ == ModelOneofCase.PinCode) {
              subBuilder.MergeFrom(PinCode);
            }
            input.ReadMessage(subBuilder);
            PinCode = subBuilder;
            continue;
          }
          if (tag == 170) {
            // A repeated field 21 keeps only the last string read, and it displaces any PinCode
            // read before it.
            Guid = input.ReadString();
            continue;
          }
          if (tag == 250) {
            // An existing Removed is read into directly, so repeated occurrences of field 31 merge
            // together. The same happens for field 32 below.
            if (removed_ == null) {
              Removed = new global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections();
            }
            input.ReadMessage(Removed);
            continue;
          }
          // 258 is the full tag value of field 32; the byte pair 130 and 2 seen in InternalWriteTo
          // is only its varint form.
          if (tag == 258) {
            if (added_ == null) {
              Added = new global::Ixraren.Am.UpdatePinCodesRequest.Types.PinCodeCollections();
            }
            input.ReadMessage(Added);
            continue;
          }
          // Unrecognized tags, including known field numbers sent with an unexpected wire type,
          // are kept in _unknownFields and written out again later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        }
      }

    }

  }
  #endregion
}

}

#endregion Designer generated code
