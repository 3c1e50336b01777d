/*
 * Defines a protocol buffer request message that holds a list of update packets. Each packet
 * carries either a full biometric descriptor or a guid string in a one-of slot named model, plus
 * optional removed and added collections of access-level descriptors. The public WriteTo and
 * MergeFrom(CodedInputStream) methods hand off to the IBufferMessage InternalWriteTo and
 * InternalMergeFrom methods, which switch on wire tags. Every class keeps an UnknownFieldSet, so
 * fields it does not recognise survive a parse and are written back out. Clone uses a copy
 * constructor that clones repeated fields and any set nested messages, while MergeFrom(other)
 * appends lists, merges nested messages and overwrites strings.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class UpdateBiometricRequest : pb::IMessage<UpdateBiometricRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser instance is shared by all callers, and its factory builds an empty message to parse
  /// into; the Parser property exposes it.
  /// </summary>
  private static readonly pb::MessageParser<UpdateBiometricRequest> _parser = new pb::MessageParser<UpdateBiometricRequest>(() => new UpdateBiometricRequest());
  /// <summary>
  /// Holds fields read from input whose tags this message does not handle. It stays null until such
  /// a field arrives, which is why every use checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<UpdateBiometricRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns entry 13 of the message types listed by the biometrics reflection class, so this
    // index must match that type's position in the descriptor's list.
    get { return global::Ixraren.Am.AmServiceBiometricsReflection.Descriptor.MessageTypes[13]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  /// <summary>
  /// Created eagerly and readonly, so BiometricPackets is never null; callers add to or clear the
  /// list instead of replacing it. The copy constructor can still reassign it because it runs
  /// inside a constructor.
  /// </summary>
  private readonly pbc::RepeatedField<global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricUpdatePacket> biometricPackets_ = new pbc::RepeatedField<global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricUpdatePacket>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdateBiometricRequest() {
    // OnConstruction is a partial hook; if no other part of the class implements it, C# drops the
    // call.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdateBiometricRequest(UpdateBiometricRequest other) : this() {
    // The copy gets its own list, so later edits to either message's packets do not show up in the
    // other.
    biometricPackets_ = other.biometricPackets_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    OnConstruction();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public UpdateBiometricRequest Clone() {
    return new UpdateBiometricRequest(this);
  }

  /// <summary>Field number for the "biometricPackets" field.</summary>
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public const int BiometricPacketsFieldNumber = 1;
  /// <summary>
  /// Field 1 with wire type 2 (length-delimited) gives tag 1 * 8 + 2 = 10, a single byte; the
  /// parser reads each packet.
  /// </summary>
  private static readonly pb::FieldCodec<global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricUpdatePacket> _repeated_biometricPackets_codec
      = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricUpdatePacket.Parser);
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricUpdatePacket> BiometricPackets {
    get { return biometricPackets_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as cast yields null for a null argument or another type, and the typed Equals then
    // returns false.
    return Equals(other as UpdateBiometricRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(UpdateBiometricRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // List equality checks the count and then each element in order, so the same packets in a
    // different order make two requests unequal.
    if(!biometricPackets_.Equals(other.biometricPackets_)) return false;
    // The static object.Equals treats two null unknown-field sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the list hash, so two requests that Equals deems equal also share a
    // hash code.
    int hash = 1;
    hash ^= biometricPackets_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text, which the DebuggerDisplay attribute on the class shows in
    // the debugger.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each packet is written as tag 10, a length prefix and its body; an empty list writes nothing
    // at all.
    biometricPackets_.WriteTo(ref output, _repeated_biometricPackets_codec);
    if (_unknownFields != null) {
      // Unknown fields go after the known ones, so a request that is parsed and then written again
      // keeps data this code did not understand.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Per packet this counts one tag byte, the length prefix and the body. It must agree with
    // InternalWriteTo, because the size is used as the length prefix when this message is nested
    // inside another.
    size += biometricPackets_.CalculateSize(_repeated_biometricPackets_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(UpdateBiometricRequest other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Appends the other request's packets after the existing ones without removing duplicates;
    // merging 3 packets into 2 leaves 5.
    biometricPackets_.Add(other.biometricPackets_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls InternalMergeFrom, so parsing into a non-empty instance merges into it
    // instead of resetting it.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input or at the end of the current length-limited message,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag, including field 1 sent with a different wire type, is kept as an
            // unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 adds one packet, so packets spread across the input are
            // gathered in the order they appear.
            biometricPackets_.AddEntriesFrom(ref input, _repeated_biometricPackets_codec);
            break;
          }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the UpdateBiometricRequest message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static partial class Types {
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed partial class BiometricCollections : pb::IMessage<BiometricCollections>
        , pb::IBufferMessage
    {
      /// <summary>
      /// Shared parser for the collection type, building an empty instance for each parse.
      /// </summary>
      private static readonly pb::MessageParser<BiometricCollections> _parser = new pb::MessageParser<BiometricCollections>(() => new BiometricCollections());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<BiometricCollections> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // This type is nested type 0 of the request's descriptor, so the index must match its
        // declaration position there.
        get { return global::Ixraren.Am.UpdateBiometricRequest.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }
      /// <summary>
      /// List of access-level descriptors, created eagerly so AccessLevels is never null.
      /// </summary>
      private readonly pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor> accessLevels_ = new pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public BiometricCollections() {
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public BiometricCollections(BiometricCollections other) : this() {
        // Clones the list so the copy and the source no longer share it.
        accessLevels_ = other.accessLevels_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        OnConstruction();
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public BiometricCollections Clone() {
        return new BiometricCollections(this);
      }

      /// <summary>Field number for the "AccessLevels" field.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public const int AccessLevelsFieldNumber = 11;
      /// <summary>
      /// Field 11 with wire type 2 gives tag 11 * 8 + 2 = 90, which is below 128 and so fits in one
      /// varint byte.
      /// </summary>
      private static readonly pb::FieldCodec<global::Ixraren.Am.AccessLevelDescriptor> _repeated_accessLevels_codec
          = pb::FieldCodec.ForMessage(90, global::Ixraren.Am.AccessLevelDescriptor.Parser);
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor> AccessLevels {
        get { return accessLevels_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as BiometricCollections);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(BiometricCollections other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Compared in order, just like the packet list of the outer request.
        if(!accessLevels_.Equals(other.accessLevels_)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        hash ^= accessLevels_.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Each descriptor is written with tag 90 and a length prefix; an empty list writes
        // nothing.
        accessLevels_.WriteTo(ref output, _repeated_accessLevels_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        size += accessLevels_.CalculateSize(_repeated_accessLevels_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(BiometricCollections other) {
        if (other == null) {
          return;
        }
        // Appends the other collection's access levels after this one's own.
        accessLevels_.Add(other.accessLevels_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 90: {
              // Every occurrence of tag 90 appends one descriptor, in input order.
              accessLevels_.AddEntriesFrom(ref input, _repeated_accessLevels_codec);
              break;
            }
        }
        }
      }

    }

    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed partial class BiometricUpdatePacket : pb::IMessage<BiometricUpdatePacket>
        , pb::IBufferMessage
    {
      /// <summary>
      /// Shared parser for packets, building an empty packet for each parse.
      /// </summary>
      private static readonly pb::MessageParser<BiometricUpdatePacket> _parser = new pb::MessageParser<BiometricUpdatePacket>(() => new BiometricUpdatePacket());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<BiometricUpdatePacket> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // This type is nested type 1 of the request's descriptor.
        get { return global::Ixraren.Am.UpdateBiometricRequest.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public BiometricUpdatePacket() {
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public BiometricUpdatePacket(BiometricUpdatePacket other) : this() {
        // Removed and Added are cloned only when set, so a null in the source stays null in the
        // copy.
        removed_ = other.removed_ != null ? other.removed_.Clone() : null;
        added_ = other.added_ != null ? other.added_.Clone() : null;
        // Only the active branch of the model one-of is copied. Going through the property setters
        // also sets modelCase_ to match.
        switch (other.ModelCase) {
          case ModelOneofCase.Biometric:
            Biometric = other.Biometric.Clone();
            break;
          case ModelOneofCase.Guid:
            // Strings in .NET are immutable, so sharing the reference is enough.
            Guid = other.Guid;
            break;
        }

        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        OnConstruction();
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public BiometricUpdatePacket Clone() {
        return new BiometricUpdatePacket(this);
      }

      /// <summary>Field number for the "biometric" field.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public const int BiometricFieldNumber = 20;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Ixraren.Am.BiometricDescriptorNoLinks Biometric {
        // model_ holds either branch as object. The getter casts only when the case is Biometric
        // and otherwise returns null, even while a Guid is set.
        get { return modelCase_ == ModelOneofCase.Biometric ? (global::Ixraren.Am.BiometricDescriptorNoLinks) model_ : null; }
        set {
          model_ = value;
          // Assigning null clears the one-of entirely; assigning a descriptor replaces any Guid
          // held.
          modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Biometric;
        }
      }

      /// <summary>Field number for the "guid" field.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public const int GuidFieldNumber = 21;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string Guid {
        // When unset this reads as an empty string, so HasGuid is the only way to tell an empty
        // guid from no guid.
        get { return HasGuid ? (string) model_ : ""; }
        set {
          // CheckNotNull throws ArgumentNullException on null. Setting a Guid replaces any
          // Biometric held in the same slot.
          model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          modelCase_ = ModelOneofCase.Guid;
        }
      }
      /// <summary>Gets whether the "guid" field is set</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool HasGuid {
        get { return modelCase_ == ModelOneofCase.Guid; }
      }
      /// <summary> Clears the value of the oneof if it's currently set to "guid" </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void ClearGuid() {
        // Clears only when the guid branch is active, leaving a set Biometric untouched.
        if (HasGuid) {
          ClearModel();
        }
      }

      /// <summary>Field number for the "removed" field.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public const int RemovedFieldNumber = 31;
      /// <summary>
      /// Unlike the repeated lists, this stays null until it is set or parsed, and null is how its
      /// absence is detected when writing and merging.
      /// </summary>
      private global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections removed_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections Removed {
        get { return removed_; }
        set {
          removed_ = value;
        }
      }

      /// <summary>Field number for the "added" field.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public const int AddedFieldNumber = 32;
      /// <summary>
      /// Same presence rule as removed_: null means the added collection is absent.
      /// </summary>
      private global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections added_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections Added {
        get { return added_; }
        set {
          added_ = value;
        }
      }

      /// <summary>
      /// Single storage slot shared by both one-of branches; modelCase_ records which type it
      /// currently holds.
      /// </summary>
      private object model_;
      /// <summary>Enum of possible cases for the "model" oneof.</summary>
      public enum ModelOneofCase {
        /// <summary>
        /// Each value equals its branch's field number, with None for neither.
        /// </summary>
        None = 0,
        Biometric = 20,
        Guid = 21,
      }
      /// <summary>
      /// Defaults to None, so a new packet has no model.
      /// </summary>
      private ModelOneofCase modelCase_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public ModelOneofCase ModelCase {
        get { return modelCase_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void ClearModel() {
        // Resets the case and the value together so the two fields never disagree.
        modelCase_ = ModelOneofCase.None;
        model_ = null;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as BiometricUpdatePacket);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(BiometricUpdatePacket other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Both getters fall back to null or empty when their branch is inactive, so comparing them
        // works across different cases.
        if (!object.Equals(Biometric, other.Biometric)) return false;
        if (Guid != other.Guid) return false;
        if (!object.Equals(Removed, other.Removed)) return false;
        if (!object.Equals(Added, other.Added)) return false;
        // The case is needed as well: a packet whose Guid is set to an empty string and one with
        // no model both read Guid as empty and Biometric as null, but they differ here.
        if (ModelCase != other.ModelCase) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // Only set parts contribute; XORing the case value in too keeps the two states from the
        // Equals example apart.
        if (modelCase_ == ModelOneofCase.Biometric) hash ^= Biometric.GetHashCode();
        if (HasGuid) hash ^= Guid.GetHashCode();
        if (removed_ != null) hash ^= Removed.GetHashCode();
        if (added_ != null) hash ^= Added.GetHashCode();
        hash ^= (int) modelCase_;
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Fields are written in ascending number order: 20, 21, 31, then 32.
        if (modelCase_ == ModelOneofCase.Biometric) {
          // Field 20 with wire type 2 gives tag 162, a two-byte varint: 162 & 127 = 34 plus the
          // continuation bit gives 162, then 162 >> 7 gives 1.
          output.WriteRawTag(162, 1);
          output.WriteMessage(Biometric);
        }
        if (HasGuid) {
          // Field 21 gives tag 21 * 8 + 2 = 170, written as the varint bytes 170 and 1.
          output.WriteRawTag(170, 1);
          output.WriteString(Guid);
        }
        if (removed_ != null) {
          // Field 31 gives tag 250, written as the varint bytes 250 and 1.
          output.WriteRawTag(250, 1);
          output.WriteMessage(Removed);
        }
        if (added_ != null) {
          // Field 32 gives tag 258, whose low seven bits are 2, so the bytes are 2 + 128 = 130 and
          // then 258 >> 7 = 2.
          output.WriteRawTag(130, 2);
          output.WriteMessage(Added);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (modelCase_ == ModelOneofCase.Biometric) {
          // The 2 is the tag length, since all four tags lie between 128 and 16383.
          // ComputeMessageSize adds the length prefix and the body.
          size += 2 + pb::CodedOutputStream.ComputeMessageSize(Biometric);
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

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(BiometricUpdatePacket other) {
        if (other == null) {
          return;
        }
        // Nested collections are merged rather than replaced, which appends their access-level
        // lists.
        if (other.removed_ != null) {
          if (removed_ == null) {
            // Created before merging, so an empty but set Removed on the other packet still leaves
            // this one with a non-null Removed.
            Removed = new global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections();
          }
          Removed.MergeFrom(other.Removed);
        }
        if (other.added_ != null) {
          if (added_ == null) {
            Added = new global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections();
          }
          Added.MergeFrom(other.Added);
        }
        // A Biometric merges into an existing one. If this packet held a Guid, the getter returns
        // null, so a fresh descriptor replaces it. A Guid overwrites either branch, and if the
        // other packet has no model this one keeps its own.
        switch (other.ModelCase) {
          case ModelOneofCase.Biometric:
            if (Biometric == null) {
              Biometric = new global::Ixraren.Am.BiometricDescriptorNoLinks();
            }
            Biometric.MergeFrom(other.Biometric);
            break;
          case ModelOneofCase.Guid:
            Guid = other.Guid;
            break;
        }

        // Unknown fields from both packets are combined rather than replaced.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            // Tag 162 is field 20, length-delimited.
            case 162: {
              global::Ixraren.Am.BiometricDescriptorNoLinks subBuilder = new global::Ixraren.Am.BiometricDescriptorNoLinks();
              // If a Biometric is already active, the new bytes are merged on top of it, so
              // repeated occurrences of field 20 combine. Otherwise parsing starts fresh and any
              // Guid is discarded.
              if (modelCase_ == ModelOneofCase.Biometric) {
                subBuilder.MergeFrom(Biometric);
              }
              input.ReadMessage(subBuilder);
              // Assigning through the setter after reading sets modelCase_ to Biometric.
              Biometric = subBuilder;
              break;
            }
            case 170: {
              // Tag 170 is field 21. It replaces any Biometric, and the last occurrence in the
              // input wins.
              Guid = input.ReadString();
              break;
            }
            case 250: {
              // Removed is created on its first occurrence; later occurrences of tag 250 merge
              // into the same instance and append their access levels.
              if (removed_ == null) {
                Removed = new global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections();
              }
              input.ReadMessage(Removed);
              break;
            }
            // Tag 258 is field 32 (32 * 8 + 2), handled like removed: created once, then merged
            // into.
            case 258: {
              if (added_ == null) {
                Added = new global::Ixraren.Am.UpdateBiometricRequest.Types.BiometricCollections();
              }
              input.ReadMessage(Added);
              break;
            }
        }
        }
      }

    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
