/*
 * Defines a serializable record of thirteen fields: nine nullable wrapper messages whose presence
 * is tracked by null, two int32 fields, one bool and a repeated list of KoneElevatorEntity items.
 * Writing goes from WriteTo into InternalWriteTo, which emits present fields in ascending
 * field-number order, skipping null wrappers, zero ints and a false bool. CalculateSize follows
 * exactly the same skip rules so its count matches the bytes written. Parsing goes from
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on full wire tags and reads
 * wrappers into existing instances. MergeFrom(FloorTransferEntity) applies the same rules between
 * two objects, and unrecognized fields are held in _unknownFields and written back out after the
 * known ones.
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
public sealed partial class FloorTransferEntity : pb::IMessage<FloorTransferEntity>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory returns a new empty entity, so each parse starts from a fresh
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<FloorTransferEntity> _parser = new pb::MessageParser<FloorTransferEntity>(() => new FloorTransferEntity());
    /// <summary>
    /// Fields read from the wire whose tags this type does not recognize; null means none are held,
    /// and the write, size and hash paths all check for that.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<FloorTransferEntity> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
        // Looks up this type's descriptor by its position in the shared descriptor's message list;
        // the JSON formatter behind ToString relies on it for field names.
        get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[180]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FloorTransferEntity() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FloorTransferEntity(FloorTransferEntity other) : this() {
        // Each wrapper is copied through its Clone when present and stays null when absent, so the
        // copy has exactly the same set of present fields as the original.
        Id_ = other.Id_ != null ? other.Id_.Clone() : null;
        floorID_ = other.floorID_ != null ? other.floorID_.Clone() : null;
        floorNumber_ = other.floorNumber_ != null ? other.floorNumber_.Clone() : null;
        floorName_ = other.floorName_ != null ? other.floorName_.Clone() : null;
        elevatorGroupDriverID_ = other.elevatorGroupDriverID_ != null ? other.elevatorGroupDriverID_.Clone() : null;
        koneGroupDriverName_ = other.koneGroupDriverName_ != null ? other.koneGroupDriverName_.Clone() : null;
        koneDriverName_ = other.koneDriverName_ != null ? other.koneDriverName_.Clone() : null;
        // CallType, IsAllElevators and Order are value types and copy directly.
        callType_ = other.callType_;
        // The elevator list is cloned into a new list, so adding to or removing from the copy's
        // list leaves the original's list as it was.
        elevators_ = other.elevators_.Clone();
        isAllElevators_ = other.isAllElevators_;
        order_ = other.order_;
        floorKoneID_ = other.floorKoneID_ != null ? other.floorKoneID_.Clone() : null;
        floorSide_ = other.floorSide_ != null ? other.floorSide_.Clone() : null;
        // Unknown fields are carried over as well, so a copy writes the same bytes as its source.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FloorTransferEntity Clone() {
        return new FloorTransferEntity(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent; a present wrapper is written even when it holds nothing,
    /// costing tag 10 plus a zero length byte.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableUuid Id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableUuid Id {
        get { return Id_; }
        set {
            Id_ = value;
        }
    }

    /// <summary>Field number for the "FloorID" field.</summary>
    public const int FloorIDFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.NullableUuid floorID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableUuid FloorID {
        get { return floorID_; }
        set {
            floorID_ = value;
        }
    }

    /// <summary>Field number for the "FloorNumber" field.</summary>
    public const int FloorNumberFieldNumber = 3;
    /// <summary>
    /// Same presence rule as Id: only a null wrapper is left off the wire.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableInt floorNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableInt FloorNumber {
        get { return floorNumber_; }
        set {
            floorNumber_ = value;
        }
    }

    /// <summary>Field number for the "FloorName" field.</summary>
    public const int FloorNameFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.NullableString floorName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString FloorName {
        get { return floorName_; }
        set {
            floorName_ = value;
        }
    }

    /// <summary>Field number for the "ElevatorGroupDriverID" field.</summary>
    public const int ElevatorGroupDriverIDFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.NullableUuid elevatorGroupDriverID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableUuid ElevatorGroupDriverID {
        get { return elevatorGroupDriverID_; }
        set {
            elevatorGroupDriverID_ = value;
        }
    }

    /// <summary>Field number for the "KoneGroupDriverName" field.</summary>
    public const int KoneGroupDriverNameFieldNumber = 6;
    private global::dralaria.driver.beltano.grpc.common.NullableString koneGroupDriverName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString KoneGroupDriverName {
        get { return koneGroupDriverName_; }
        set {
            koneGroupDriverName_ = value;
        }
    }

    /// <summary>Field number for the "KoneDriverName" field.</summary>
    public const int KoneDriverNameFieldNumber = 7;
    private global::dralaria.driver.beltano.grpc.common.NullableString koneDriverName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString KoneDriverName {
        get { return koneDriverName_; }
        set {
            koneDriverName_ = value;
        }
    }

    /// <summary>Field number for the "CallType" field.</summary>
    public const int CallTypeFieldNumber = 8;
    /// <summary>
    /// Plain int32 defaulting to 0; a 0 is never written, so a reader cannot tell an unset CallType
    /// from one set to 0.
    /// </summary>
    private int callType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CallType {
        get { return callType_; }
        set {
            callType_ = value;
        }
    }

    /// <summary>Field number for the "Elevators" field.</summary>
    public const int ElevatorsFieldNumber = 9;
    /// <summary>
    /// Codec for the elevator list: 74 is the wire tag (9 &lt;&lt; 3) | 2, field 9 with the
    /// length-delimited wire type, and it has to match case 74 in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.KoneElevatorEntity> _repeated_elevators_codec
        = pb::FieldCodec.ForMessage(74, global::dralaria.driver.beltano.grpc.common.KoneElevatorEntity.Parser);
    /// <summary>
    /// Readonly and created with the entity, so the list is never null; callers fill or clear it
    /// through the getter, as there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.KoneElevatorEntity> elevators_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.KoneElevatorEntity>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.KoneElevatorEntity> Elevators {
        get { return elevators_; }
    }

    /// <summary>Field number for the "IsAllElevators" field.</summary>
    public const int IsAllElevatorsFieldNumber = 10;
    /// <summary>
    /// Defaults to false, and false is never written, so an unset flag and a false one look the
    /// same on the wire.
    /// </summary>
    private bool isAllElevators_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsAllElevators {
        get { return isAllElevators_; }
        set {
            isAllElevators_ = value;
        }
    }

    /// <summary>Field number for the "Order" field.</summary>
    public const int OrderFieldNumber = 11;
    /// <summary>
    /// Int32 defaulting to 0, which is never written; negative values are allowed but take ten
    /// bytes on the wire.
    /// </summary>
    private int order_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Order {
        get { return order_; }
        set {
            order_ = value;
        }
    }

    /// <summary>Field number for the "FloorKoneID" field.</summary>
    public const int FloorKoneIDFieldNumber = 12;
    private global::dralaria.driver.beltano.grpc.common.NullableInt floorKoneID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableInt FloorKoneID {
        get { return floorKoneID_; }
        set {
            floorKoneID_ = value;
        }
    }

    /// <summary>Field number for the "FloorSide" field.</summary>
    public const int FloorSideFieldNumber = 13;
    private global::dralaria.driver.beltano.grpc.common.NullableInt floorSide_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableInt FloorSide {
        get { return floorSide_; }
        set {
            floorSide_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        // The as cast turns an argument of any other type into null, which the typed overload
        // answers with false.
        return Equals(other as FloorTransferEntity);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(FloorTransferEntity other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        // Wrappers compare through object.Equals: two nulls match, a null against a present
        // wrapper does not even when the wrapper is empty, and two present wrappers defer to their
        // own Equals.
        if (!object.Equals(Id, other.Id)) return false;
        if (!object.Equals(FloorID, other.FloorID)) return false;
        if (!object.Equals(FloorNumber, other.FloorNumber)) return false;
        if (!object.Equals(FloorName, other.FloorName)) return false;
        if (!object.Equals(ElevatorGroupDriverID, other.ElevatorGroupDriverID)) return false;
        if (!object.Equals(KoneGroupDriverName, other.KoneGroupDriverName)) return false;
        if (!object.Equals(KoneDriverName, other.KoneDriverName)) return false;
        if (CallType != other.CallType) return false;
        // The elevator lists compare element by element in order, so the same elevators in a
        // different order make the entities unequal.
        if(!elevators_.Equals(other.elevators_)) return false;
        if (IsAllElevators != other.IsAllElevators) return false;
        if (Order != other.Order) return false;
        if (!object.Equals(FloorKoneID, other.FloorKoneID)) return false;
        if (!object.Equals(FloorSide, other.FloorSide)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        // Each term is added only when the field would be written, so absent wrappers and zero or
        // false scalars leave the hash unchanged.
        int hash = 1;
        if (Id_ != null) hash ^= Id.GetHashCode();
        if (floorID_ != null) hash ^= FloorID.GetHashCode();
        if (floorNumber_ != null) hash ^= FloorNumber.GetHashCode();
        if (floorName_ != null) hash ^= FloorName.GetHashCode();
        if (elevatorGroupDriverID_ != null) hash ^= ElevatorGroupDriverID.GetHashCode();
        if (koneGroupDriverName_ != null) hash ^= KoneGroupDriverName.GetHashCode();
        if (koneDriverName_ != null) hash ^= KoneDriverName.GetHashCode();
        if (CallType != 0) hash ^= CallType.GetHashCode();
        hash ^= elevators_.GetHashCode();
        if (IsAllElevators != false) hash ^= IsAllElevators.GetHashCode();
        if (Order != 0) hash ^= Order.GetHashCode();
        if (floorKoneID_ != null) hash ^= FloorKoneID.GetHashCode();
        if (floorSide_ != null) hash ^= FloorSide.GetHashCode();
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
    // Present wrappers are written as length-delimited records; tag 10 is (1 << 3) | 2, and the
    // other wrapper tags follow the same formula for their field numbers.
    if (Id_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Id);
    }
    if (floorID_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(FloorID);
    }
    if (floorNumber_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(FloorNumber);
    }
    if (floorName_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(FloorName);
    }
    if (elevatorGroupDriverID_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(ElevatorGroupDriverID);
    }
    if (koneGroupDriverName_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(KoneGroupDriverName);
    }
    if (koneDriverName_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(KoneDriverName);
    }
    // Tag 64 is field 8 with the varint wire type, (8 << 3) | 0; a CallType of 0 is skipped.
    if (CallType != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(CallType);
    }
    // The elevator list is written between fields 8 and 10 to keep ascending field-number order;
    // each element becomes its own tag-74 record, and an empty list writes nothing.
    elevators_.WriteTo(ref output, _repeated_elevators_codec);
    if (IsAllElevators != false) {
      // Tag 80 is field 10 with the varint wire type, (10 << 3) | 0.
      output.WriteRawTag(80);
      output.WriteBool(IsAllElevators);
    }
    if (Order != 0) {
      // Tag 88 is field 11 with the varint wire type, (11 << 3) | 0.
      output.WriteRawTag(88);
      output.WriteInt32(Order);
    }
    if (floorKoneID_ != null) {
      // Tag 98 is field 12, length-delimited, (12 << 3) | 2.
      output.WriteRawTag(98);
      output.WriteMessage(FloorKoneID);
    }
    if (floorSide_ != null) {
      // Tag 106 is field 13, length-delimited, (13 << 3) | 2.
      output.WriteRawTag(106);
      output.WriteMessage(FloorSide);
    }
    if (_unknownFields != null) {
      // Unknown fields are written after all known ones, so data from a wider schema survives a
      // read and write.
      _unknownFields.WriteTo(ref output);
    }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (Id_ != null) {
            // One tag byte plus the nested size including its length prefix. Example: an empty
            // wrapper costs 1 + 1 = 2 bytes, matching the tag and zero length that InternalWriteTo
            // emits for it.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
        }
        if (floorID_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloorID);
        }
        if (floorNumber_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloorNumber);
        }
        if (floorName_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloorName);
        }
        if (elevatorGroupDriverID_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ElevatorGroupDriverID);
        }
        if (koneGroupDriverName_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(KoneGroupDriverName);
        }
        if (koneDriverName_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(KoneDriverName);
        }
        if (CallType != 0) {
            // Example: CallType 3 costs 1 + 1 = 2 bytes, while CallType -1 costs 1 + 10 = 11,
            // because negative int32 values are sign-extended to a 64-bit varint.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CallType);
        }
        // Counts tag, length prefix and body for every elevator in the list.
        size += elevators_.CalculateSize(_repeated_elevators_codec);
        if (IsAllElevators != false) {
            // One tag byte plus one byte for the encoded bool.
            size += 1 + 1;
        }
        if (Order != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Order);
        }
        if (floorKoneID_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloorKoneID);
        }
        if (floorSide_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FloorSide);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(FloorTransferEntity other) {
        // Merging from null changes nothing.
        if (other == null) {
            return;
        }
        // A present wrapper in other is merged into this entity's wrapper, creating an empty one
        // first when it is absent; an existing wrapper is updated in place rather than replaced,
        // so any other holder of that instance sees the change.
        if (other.Id_ != null) {
            if (Id_ == null) {
                Id = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
            }
            Id.MergeFrom(other.Id);
        }
        if (other.floorID_ != null) {
            if (floorID_ == null) {
                FloorID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
            }
            FloorID.MergeFrom(other.FloorID);
        }
        if (other.floorNumber_ != null) {
            if (floorNumber_ == null) {
                FloorNumber = new global::dralaria.driver.beltano.grpc.common.NullableInt();
            }
            FloorNumber.MergeFrom(other.FloorNumber);
        }
        if (other.floorName_ != null) {
            if (floorName_ == null) {
                FloorName = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            FloorName.MergeFrom(other.FloorName);
        }
        if (other.elevatorGroupDriverID_ != null) {
            if (elevatorGroupDriverID_ == null) {
                ElevatorGroupDriverID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
            }
            ElevatorGroupDriverID.MergeFrom(other.ElevatorGroupDriverID);
        }
        if (other.koneGroupDriverName_ != null) {
            if (koneGroupDriverName_ == null) {
                KoneGroupDriverName = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            KoneGroupDriverName.MergeFrom(other.KoneGroupDriverName);
        }
        if (other.koneDriverName_ != null) {
            if (koneDriverName_ == null) {
                KoneDriverName = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            KoneDriverName.MergeFrom(other.KoneDriverName);
        }
        // Zero and false in other count as unset and leave this entity's values alone, so merging
        // can never reset CallType, IsAllElevators or Order to their defaults.
        if (other.CallType != 0) {
            CallType = other.CallType;
        }
        // Appends other's elevators after the existing ones; nothing is replaced and duplicates
        // are kept.
        elevators_.Add(other.elevators_);
        if (other.IsAllElevators != false) {
            IsAllElevators = other.IsAllElevators;
        }
        if (other.Order != 0) {
            Order = other.Order;
        }
        if (other.floorKoneID_ != null) {
            if (floorKoneID_ == null) {
                FloorKoneID = new global::dralaria.driver.beltano.grpc.common.NullableInt();
            }
            FloorKoneID.MergeFrom(other.FloorKoneID);
        }
        if (other.floorSide_ != null) {
            if (floorSide_ == null) {
                FloorSide = new global::dralaria.driver.beltano.grpc.common.NullableInt();
            }
            FloorSide.MergeFrom(other.FloorSide);
        }
        // Combines both unknown-field sets instead of choosing one.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into the current values without resetting them first, so parsing into a populated
      // entity acts like MergeFrom.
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
          // A field number arriving with an unexpected wire type has a different tag, matches no
          // case, and is kept here as unknown.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Reading into the existing wrapper rather than a new one means a wrapper field that
          // appears twice on the wire is merged, not replaced.
          if (Id_ == null) {
            Id = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
          }
          input.ReadMessage(Id);
          break;
        }
        case 18: {
          if (floorID_ == null) {
            FloorID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
          }
          input.ReadMessage(FloorID);
          break;
        }
        case 26: {
          if (floorNumber_ == null) {
            FloorNumber = new global::dralaria.driver.beltano.grpc.common.NullableInt();
          }
          input.ReadMessage(FloorNumber);
          break;
        }
        case 34: {
          if (floorName_ == null) {
            FloorName = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(FloorName);
          break;
        }
        case 42: {
          if (elevatorGroupDriverID_ == null) {
            ElevatorGroupDriverID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
          }
          input.ReadMessage(ElevatorGroupDriverID);
          break;
        }
        case 50: {
          if (koneGroupDriverName_ == null) {
            KoneGroupDriverName = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(KoneGroupDriverName);
          break;
        }
        case 58: {
          if (koneDriverName_ == null) {
            KoneDriverName = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(KoneDriverName);
          break;
        }
        case 64: {
          // If the same scalar tag appears more than once, each read overwrites the last, so the
          // final value on the wire wins; the same holds for IsAllElevators and Order.
          CallType = input.ReadInt32();
          break;
        }
        case 74: {
          // Each tag-74 record appends one elevator, even when records for this field are
          // interleaved with other fields.
          elevators_.AddEntriesFrom(ref input, _repeated_elevators_codec);
          break;
        }
        case 80: {
          IsAllElevators = input.ReadBool();
          break;
        }
        case 88: {
          Order = input.ReadInt32();
          break;
        }
        case 98: {
          // As with the other wrappers, a repeated field 12 or field 13 record merges into the
          // instance already held.
          if (floorKoneID_ == null) {
            FloorKoneID = new global::dralaria.driver.beltano.grpc.common.NullableInt();
          }
          input.ReadMessage(FloorKoneID);
          break;
        }
        case 106: {
          if (floorSide_ == null) {
            FloorSide = new global::dralaria.driver.beltano.grpc.common.NullableInt();
          }
          input.ReadMessage(FloorSide);
          break;
        }
      }
    }
    }
}

#endregion

}

#endregion Designer generated code
