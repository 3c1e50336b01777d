/*
 * Holds one construction-site record and converts it to and from the protobuf wire format. The
 * record is an optional nested ConstructionSiteInfo plus a list of
 * ConstructionSite2AccessPointInfo entries. Writing runs WriteTo into InternalWriteTo, and reading
 * runs MergeFrom(stream) into InternalMergeFrom, both through the library's buffer contexts.
 * CalculateSize must count exactly the bytes InternalWriteTo emits. Fields the reader does not
 * recognise are kept in _unknownFields and carried through cloning, merging, equality and output,
 * so they survive a round trip.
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
  public sealed partial class ConstructionSiteFullInfo : pb::IMessage<ConstructionSiteFullInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory creates an empty instance, which the library then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ConstructionSiteFullInfo> _parser = new pb::MessageParser<ConstructionSiteFullInfo>(() => new ConstructionSiteFullInfo());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why every method tests
    /// it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ConstructionSiteFullInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken by position 187 in the reflection class's message list, so it
      // relies on that list's order.
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[187]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConstructionSiteFullInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConstructionSiteFullInfo(ConstructionSiteFullInfo other) : this() {
      // A null Base stays null in the copy, so the copy reports the field as absent just like the
      // source.
      base_ = other.base_ != null ? other.base_.Clone() : null;
      accessPoints_ = other.accessPoints_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ConstructionSiteFullInfo Clone() {
      return new ConstructionSiteFullInfo(this);
    }

    /// <summary>Field number for the "Base" field.</summary>
    public const int BaseFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.ConstructionSiteInfo base_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.ConstructionSiteInfo Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    /// <summary>Field number for the "AccessPoints" field.</summary>
    public const int AccessPointsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited): (2 &lt;&lt; 3) | 2 = 18, the same
    /// value InternalMergeFrom switches on.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.ConstructionSite2AccessPointInfo> _repeated_accessPoints_codec
        = pb::FieldCodec.ForMessage(18, global::dralaria.driver.beltano.grpc.common.ConstructionSite2AccessPointInfo.Parser);
    /// <summary>
    /// Exposed through a getter only, so callers add or remove entries in place and the list
    /// reference can never become null.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ConstructionSite2AccessPointInfo> accessPoints_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ConstructionSite2AccessPointInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ConstructionSite2AccessPointInfo> AccessPoints {
      get { return accessPoints_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ConstructionSiteFullInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ConstructionSiteFullInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null Base values as equal and a null against a set value as
      // unequal; otherwise it defers to ConstructionSiteInfo's own Equals.
      if (!object.Equals(Base, other.Base)) return false;
      // Lists are compared element by element in order, so the same entries in a different order
      // make the messages unequal.
      if(!accessPoints_.Equals(other.accessPoints_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An absent Base adds nothing, which keeps the hash consistent with Equals treating two null
      // Base values as equal.
      if (base_ != null) hash ^= Base.GetHashCode();
      hash ^= accessPoints_.GetHashCode();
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
      if (base_ != null) {
        // Tag 10 is field 1, wire type 2: (1 << 3) | 2 = 10. It fits in one byte, which is why
        // CalculateSize adds 1 for it.
        output.WriteRawTag(10);
        output.WriteMessage(Base);
      }
      // Writes one tag-18 length-delimited record per entry; an empty list writes nothing.
      accessPoints_.WriteTo(ref output, _repeated_accessPoints_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (base_ != null) {
        // Adds 1 byte for tag 10, plus the length prefix and body that ComputeMessageSize counts.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      size += accessPoints_.CalculateSize(_repeated_accessPoints_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ConstructionSiteFullInfo other) {
      if (other == null) {
        return;
      }
      if (other.base_ != null) {
        if (base_ == null) {
          // A missing Base is created empty first, so other's values are merged into this
          // message's own instance rather than sharing other's object.
          Base = new global::dralaria.driver.beltano.grpc.common.ConstructionSiteInfo();
        }
        Base.MergeFrom(other.Base);
      }
      // Entries are appended, not replaced: merging a message with 2 access points into one with 3
      // leaves 5.
      accessPoints_.Add(other.accessPoints_);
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
      // The low three bits of a tag are the wire type. Wire type 4 marks an end of group, which
      // ends this message's body.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, so InternalWriteTo writes them
            // back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, later occurrences merge into the
            // same Base instead of replacing it.
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.ConstructionSiteInfo();
            }
            input.ReadMessage(Base);
            break;
          }
          case 18: {
            // AddEntriesFrom appends, so entries accumulate across repeated tag-18 records, just
            // as MergeFrom appends.
            accessPoints_.AddEntriesFrom(ref input, _repeated_accessPoints_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
