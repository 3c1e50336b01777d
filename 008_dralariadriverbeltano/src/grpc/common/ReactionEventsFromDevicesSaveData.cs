/*
 * Holds four flags, an optional NullableUuid schedule reference and an int, and converts them to
 * and from the protobuf wire format through Google.Protobuf. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which hand control to InternalMergeFrom. Writing goes from WriteTo
 * to InternalWriteTo, and CalculateSize must count exactly the bytes InternalWriteTo emits. Fields
 * at their default (false, zero, null) are left off the wire, so after a round trip a default
 * value and an absent one cannot be told apart. Tags the reader does not recognise are kept in
 * _unknownFields, written back out, and counted in equality and hashing.
 */
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.common;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class ReactionEventsFromDevicesSaveData : pb::IMessage<ReactionEventsFromDevicesSaveData>
    , pb::IMessage
    , IEquatable<ReactionEventsFromDevicesSaveData>
    , pb::IDeepCloneable<ReactionEventsFromDevicesSaveData>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared by every caller through Parser; the factory lambda gives each parse a fresh empty
    /// instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<ReactionEventsFromDevicesSaveData> _parser = new pb::MessageParser<ReactionEventsFromDevicesSaveData>(() => new ReactionEventsFromDevicesSaveData());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; every method that touches it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <inheritdoc />
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ReactionEventsFromDevicesSaveData> Parser { get { return _parser; } }

    /// <inheritdoc />
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
        // The descriptor is found by its position in the message-type list of the shared
        // reflection descriptor.
        get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[155]; }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionEventsFromDevicesSaveData() {
    }

    /// <summary>
    /// Copies the flags and the int directly and deep-clones ScheduleId, so editing the schedule of
    /// a copy leaves the source unchanged; a null ScheduleId stays null.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionEventsFromDevicesSaveData(ReactionEventsFromDevicesSaveData other) : this() {
        eventsFromAnyDevice_ = other.eventsFromAnyDevice_;
        eventsWithAnySubtype_ = other.eventsWithAnySubtype_;
        eventsWithAnyKnownEmployee_ = other.eventsWithAnyKnownEmployee_;
        eventsWithUnknownEmployee_ = other.eventsWithUnknownEmployee_;
        scheduleId_ = other.scheduleId_ != null ? other.scheduleId_.Clone() : null;
        sheduleTimeZoneType_ = other.sheduleTimeZoneType_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionEventsFromDevicesSaveData Clone() {
        return new ReactionEventsFromDevicesSaveData(this);
    }

    /// <summary>Field number for the "EventsFromAnyDevice" field.</summary>
    public const int EventsFromAnyDeviceFieldNumber = 1;
    private bool eventsFromAnyDevice_;
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EventsFromAnyDevice {
        get { return eventsFromAnyDevice_; }
        set {
            eventsFromAnyDevice_ = value;
        }
    }

    /// <summary>Field number for the "EventsWithAnySubtype" field.</summary>
    public const int EventsWithAnySubtypeFieldNumber = 2;
    private bool eventsWithAnySubtype_;
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EventsWithAnySubtype {
        get { return eventsWithAnySubtype_; }
        set {
            eventsWithAnySubtype_ = value;
        }
    }

    /// <summary>Field number for the "EventsWithAnyKnownEmployee" field.</summary>
    public const int EventsWithAnyKnownEmployeeFieldNumber = 3;
    private bool eventsWithAnyKnownEmployee_;
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EventsWithAnyKnownEmployee {
        get { return eventsWithAnyKnownEmployee_; }
        set {
            eventsWithAnyKnownEmployee_ = value;
        }
    }

    /// <summary>Field number for the "EventsWithUnknownEmployee" field.</summary>
    public const int EventsWithUnknownEmployeeFieldNumber = 4;
    private bool eventsWithUnknownEmployee_;
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EventsWithUnknownEmployee {
        get { return eventsWithUnknownEmployee_; }
        set {
            eventsWithUnknownEmployee_ = value;
        }
    }

    /// <summary>Field number for the "ScheduleId" field.</summary>
    public const int ScheduleIdFieldNumber = 5;
    /// <summary>
    /// Null means the field is unset; it is then not written, sized, hashed or merged.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableUuid scheduleId_;
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NullableUuid ScheduleId
    {
        get { return scheduleId_; }
        set
        {
            scheduleId_ = value;
        }
    }

    /// <summary>Field number for the "SheduleTimeZoneType" field.</summary>
    public const int SheduleTimeZoneTypeFieldNumber = 6;
    /// <summary>
    /// Written as a varint; zero is the default and is never put on the wire.
    /// </summary>
    private int sheduleTimeZoneType_;
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int SheduleTimeZoneType {
        get { return sheduleTimeZoneType_; }
        set {
            sheduleTimeZoneType_ = value;
        }
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as ReactionEventsFromDevicesSaveData);
    }
        
    /// <summary>
    /// Compares the fields in declaration order and stops at the first difference. ScheduleId goes
    /// through object.Equals, so two nulls match. Unknown fields must also match, so two messages
    /// with equal known fields but different unrecognised data are unequal.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReactionEventsFromDevicesSaveData other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (EventsFromAnyDevice != other.EventsFromAnyDevice) return false;
        if (EventsWithAnySubtype != other.EventsWithAnySubtype) return false;
        if (EventsWithAnyKnownEmployee != other.EventsWithAnyKnownEmployee) return false;
        if (EventsWithUnknownEmployee != other.EventsWithUnknownEmployee) return false;
        if (!object.Equals(ScheduleId, other.ScheduleId)) return false;
        if (SheduleTimeZoneType != other.SheduleTimeZoneType) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts from 1 and XORs in only non-default fields, so an instance with everything at default
    /// hashes to 1, matching Equals, which treats such instances as equal. With only
    /// EventsFromAnyDevice set, the result is 1 ^ true.GetHashCode().
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (EventsFromAnyDevice != false) hash ^= EventsFromAnyDevice.GetHashCode();
        if (EventsWithAnySubtype != false) hash ^= EventsWithAnySubtype.GetHashCode();
        if (EventsWithAnyKnownEmployee != false) hash ^= EventsWithAnyKnownEmployee.GetHashCode();
        if (EventsWithUnknownEmployee != false) hash ^= EventsWithUnknownEmployee.GetHashCode();
        if (scheduleId_ != null) hash ^= ScheduleId.GetHashCode();
        if (SheduleTimeZoneType != 0) hash ^= SheduleTimeZoneType.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        // Renders the message as JSON text for diagnostics, which the DebuggerDisplay attribute on
        // the class also shows.
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    /// <summary>
    /// Each tag is the field number shifted left three bits ORed with the wire type. Field 1 as a
    /// varint gives 1&lt;&lt;3|0 = 8, field 5 as a length-delimited message gives 5&lt;&lt;3|2 =
    /// 42, and field 6 as a varint gives 48. Fields go out in field-number order, followed by any
    /// unknown fields kept from parsing.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (EventsFromAnyDevice != false) {
            output.WriteRawTag(8);
            output.WriteBool(EventsFromAnyDevice);
        }
        if (EventsWithAnySubtype != false) {
            output.WriteRawTag(16);
            output.WriteBool(EventsWithAnySubtype);
        }
        if (EventsWithAnyKnownEmployee != false) {
            output.WriteRawTag(24);
            output.WriteBool(EventsWithAnyKnownEmployee);
        }
        if (EventsWithUnknownEmployee != false) {
            output.WriteRawTag(32);
            output.WriteBool(EventsWithUnknownEmployee);
        }
        if (scheduleId_ != null) {
            output.WriteRawTag(42);
            output.WriteMessage(ScheduleId);
        }
        if (SheduleTimeZoneType != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(SheduleTimeZoneType);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    /// <summary>
    /// Must match InternalWriteTo byte for byte. Each set flag costs one tag byte plus one value
    /// byte. ScheduleId costs one tag byte plus its length prefix and body. SheduleTimeZoneType
    /// costs one tag byte plus its varint; for example, 300 takes 2 bytes for 3 in all, while any
    /// negative value is sign-extended to 10 bytes.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (EventsFromAnyDevice != false) {
            size += 1 + 1;
        }
        if (EventsWithAnySubtype != false) {
            size += 1 + 1;
        }
        if (EventsWithAnyKnownEmployee != false) {
            size += 1 + 1;
        }
        if (EventsWithUnknownEmployee != false) {
            size += 1 + 1;
        }
        if (scheduleId_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ScheduleId);
        }
        if (SheduleTimeZoneType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SheduleTimeZoneType);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    /// <summary>
    /// Overlays other onto this instance. Only non-default values overwrite, so a false or zero in
    /// other never clears a true or nonzero value here, and a null other is ignored.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReactionEventsFromDevicesSaveData other) {
        if (other == null) {
            return;
        }
        if (other.EventsFromAnyDevice != false) {
            EventsFromAnyDevice = other.EventsFromAnyDevice;
        }
        if (other.EventsWithAnySubtype != false) {
            EventsWithAnySubtype = other.EventsWithAnySubtype;
        }
        if (other.EventsWithAnyKnownEmployee != false) {
            EventsWithAnyKnownEmployee = other.EventsWithAnyKnownEmployee;
        }
        if (other.EventsWithUnknownEmployee != false) {
            EventsWithUnknownEmployee = other.EventsWithUnknownEmployee;
        }
        // An existing ScheduleId is merged into rather than replaced, and a new one is created
        // first when this side has none, so this instance never shares other's NullableUuid.
        if (other.scheduleId_ != null) {
            if (scheduleId_ == null) {
                ScheduleId = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
            }
            ScheduleId.MergeFrom(other.ScheduleId);
        }
        if (other.SheduleTimeZoneType != 0) {
            SheduleTimeZoneType = other.SheduleTimeZoneType;
        }
        // Unknown fields from both sides are combined rather than one side replacing the other.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. A repeated scalar tag overwrites the
    /// value read before it, so the last one wins.
    /// </summary>
    [DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            // The low three bits of a tag are the wire type; type 4 ends a group, so reading stops
            // and control returns to the caller.
            if ((tag & 7) == 4) {
                // Abort on any end group tag.
                return;
            }

            switch (tag) {
                // Any tag not listed below is stored rather than dropped, so it survives
                // re-serialisation.
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8: {
                    EventsFromAnyDevice = input.ReadBool();
                    break;
                }
                case 16: {
                    EventsWithAnySubtype = input.ReadBool();
                    break;
                }
                case 24: {
                    EventsWithAnyKnownEmployee = input.ReadBool();
                    break;
                }
                case 32: {
                    EventsWithUnknownEmployee = input.ReadBool();
                    break;
                }
                // Reuses an existing ScheduleId, so a second occurrence of field 5 merges into the
                // first instead of replacing it.
                case 42: {
                    if (scheduleId_ == null) {
                        ScheduleId = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                    }
                    input.ReadMessage(scheduleId_);
                    break;
                }
                case 48: {
                    SheduleTimeZoneType = input.ReadInt32();
                    break;
                }
            }
        }
    }
}
