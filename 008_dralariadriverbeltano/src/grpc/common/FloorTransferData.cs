/*
 * Defines a serializable message holding two boolean flags and a list of FloorTransferEntity
 * items, with the protobuf operations over them. Writing goes from WriteTo into InternalWriteTo,
 * which emits fields in field-number order and skips flags that are false. CalculateSize must
 * follow the same skip rules byte for byte, or length prefixes written by enclosing messages will
 * not match the bytes actually emitted. Parsing goes from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, which dispatches on wire tags and keeps unrecognized fields in _unknownFields
 * so they are written back out. Clone, Equals and GetHashCode cover the same three fields plus
 * that unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

#region Messages

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed partial class FloorTransferData : pb::IMessage<FloorTransferData>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory returns a new empty message, so each parse starts from a fresh
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<FloorTransferData> _parser = new pb::MessageParser<FloorTransferData>(() => new FloorTransferData());
    /// <summary>
    /// Fields read from the wire whose tags this type does not recognize; null means none are held,
    /// and the write, size and hash paths all check for that.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<FloorTransferData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
        // Looks up this type's descriptor by its position in the shared descriptor's message list;
        // the JSON formatter behind ToString relies on it for field names.
        get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[181]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FloorTransferData() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FloorTransferData(FloorTransferData other) : this() {
        // Flags copy by value, and the entity list is cloned into a new list, so adding to or
        // removing from the copy's list leaves the original's list as it was.
        useParentFloorTransferData_ = other.useParentFloorTransferData_;
        isRootOwner_ = other.isRootOwner_;
        floorTransferEntities_ = other.floorTransferEntities_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FloorTransferData Clone() {
        return new FloorTransferData(this);
    }

    /// <summary>Field number for the "UseParentFloorTransferData" field.</summary>
    public const int UseParentFloorTransferDataFieldNumber = 1;
    /// <summary>
    /// Defaults to false, and false is never written to the wire, so a reader cannot tell an unset
    /// flag from a false one.
    /// </summary>
    private bool useParentFloorTransferData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool UseParentFloorTransferData {
        get { return useParentFloorTransferData_; }
        set {
            useParentFloorTransferData_ = value;
        }
    }

    /// <summary>Field number for the "IsRootOwner" field.</summary>
    public const int IsRootOwnerFieldNumber = 2;
    private bool isRootOwner_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsRootOwner {
        get { return isRootOwner_; }
        set {
            isRootOwner_ = value;
        }
    }

    /// <summary>Field number for the "FloorTransferEntities" field.</summary>
    public const int FloorTransferEntitiesFieldNumber = 3;
    /// <summary>
    /// Codec for the entity list: 26 is the wire tag (3 &lt;&lt; 3) | 2, field 3 with the
    /// length-delimited wire type, and it has to match case 26 in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.FloorTransferEntity> _repeated_floorTransferEntities_codec
        = pb::FieldCodec.ForMessage(26, global::dralaria.driver.beltano.grpc.common.FloorTransferEntity.Parser);
    /// <summary>
    /// Readonly and created with the message, so the list is never null; callers fill or clear it
    /// through the getter, as there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.FloorTransferEntity> floorTransferEntities_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.FloorTransferEntity>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.FloorTransferEntity> FloorTransferEntities {
        get { return floorTransferEntities_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        // The as cast turns an argument of any other type into null, which the typed overload
        // answers with false.
        return Equals(other as FloorTransferData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(FloorTransferData other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        // Compares field by field; the list compares element by element in order, so the same
        // entities in a different order are unequal, and the unknown-field sets must match too.
        if (UseParentFloorTransferData != other.UseParentFloorTransferData) return false;
        if (IsRootOwner != other.IsRootOwner) return false;
        if(!floorTransferEntities_.Equals(other.floorTransferEntities_)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        // False flags are left out of the hash, just as they are skipped on the wire. Example:
        // both flags false, an empty list and no unknown fields give 1 ^ the empty list's hash.
        int hash = 1;
        if (UseParentFloorTransferData != false) hash ^= UseParentFloorTransferData.GetHashCode();
        if (IsRootOwner != false) hash ^= IsRootOwner.GetHashCode();
        hash ^= floorTransferEntities_.GetHashCode();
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
      // Delegates to InternalWriteTo below; CalculateSize gives the number of bytes it will
      // produce.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 8 is field 1 with the varint wire type, (1 << 3) | 0.
    if (UseParentFloorTransferData != false) {
      output.WriteRawTag(8);
      output.WriteBool(UseParentFloorTransferData);
    }
    if (IsRootOwner != false) {
      // Tag 16 is field 2 with the varint wire type, (2 << 3) | 0.
      output.WriteRawTag(16);
      output.WriteBool(IsRootOwner);
    }
    // Each entity goes out as its own tag-26 record with a length prefix; an empty list writes
    // nothing.
    floorTransferEntities_.WriteTo(ref output, _repeated_floorTransferEntities_codec);
    // Unknown fields are written after all known ones, so data from a wider schema survives a read
    // and write.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (UseParentFloorTransferData != false) {
            // One tag byte plus one byte for the encoded bool. Example: UseParentFloorTransferData
            // true, IsRootOwner false, no entities and no unknown fields give a size of 2.
            size += 1 + 1;
        }
        if (IsRootOwner != false) {
            size += 1 + 1;
        }
        // Counts tag, length prefix and body for every entity in the list.
        size += floorTransferEntities_.CalculateSize(_repeated_floorTransferEntities_codec);
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(FloorTransferData other) {
        // Merging from null changes nothing.
        if (other == null) {
            return;
        }
        // A false flag in other is treated as unset and does not overwrite a true flag here, so
        // merging can set a flag but never clear it.
        if (other.UseParentFloorTransferData != false) {
            UseParentFloorTransferData = other.UseParentFloorTransferData;
        }
        if (other.IsRootOwner != false) {
            IsRootOwner = other.IsRootOwner;
        }
        // Appends other's entities after the existing ones; nothing is replaced and duplicates are
        // kept.
        floorTransferEntities_.Add(other.floorTransferEntities_);
        // Combines both unknown-field sets instead of choosing one.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into the current values without resetting them first, so parsing into a populated
      // message acts like MergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag gives 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognized tags, including a known field number with an unexpected wire type, are
          // kept rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If the same flag tag appears more than once, each read overwrites the last, so the
          // final value on the wire wins.
          UseParentFloorTransferData = input.ReadBool();
          break;
        }
        case 16: {
          IsRootOwner = input.ReadBool();
          break;
        }
        case 26: {
          // Each tag-26 record appends one entity, even when records for this field are
          // interleaved with other fields.
          floorTransferEntities_.AddEntriesFrom(ref input, _repeated_floorTransferEntities_codec);
          break;
        }
      }
    }
    }
}

#endregion

}

#endregion Designer generated code
