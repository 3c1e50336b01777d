/*
 * Defines protobuf message classes that carry a batch update of timezones. The outer request holds
 * a repeated list of update packets. Each packet names its target either by a full timezone
 * message or by a guid string, and may carry two optional TimezoneCollections under Removed and
 * Added, each holding a schedule that is either weekly or shift plus a repeated list of property
 * descriptors. Parsing enters through Parser or MergeFrom(CodedInputStream), which hand off to
 * InternalMergeFrom to dispatch on wire tags; writing goes from WriteTo to InternalWriteTo, and
 * CalculateSize must agree byte for byte with what InternalWriteTo emits. Fields the parser does
 * not recognise are kept in _unknownFields and written back after the known fields, so a parse and
 * write round trip keeps them.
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
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed partial class UpdateTimezonesRequest : pb::IMessage<UpdateTimezonesRequest>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser instance; its factory builds an empty request that parsing then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<UpdateTimezonesRequest> _parser = new pb::MessageParser<UpdateTimezonesRequest>(() => new UpdateTimezonesRequest());
    /// <summary>
    /// Holds fields read from input whose tags match no case in InternalMergeFrom; it stays null
    /// until such a field is met, which is why every use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<UpdateTimezonesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by position in the reflection class's message list, so
      // the index must stay in step with that list; both nested types resolve their own
      // descriptors from this one.
      get { return global::Ixraren.Am.AmServiceTimezoneReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateTimezonesRequest() {
      // OnConstruction is a partial hook; if no other part of this partial class implements it, C#
      // removes the call and the constructor does nothing more.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateTimezonesRequest(UpdateTimezonesRequest other) : this() {
      // Gives the copy its own list, so adding or removing packets on one request does not change
      // the other.
      timezonePackets_ = other.timezonePackets_.Clone();
      // Unknown fields are cloned too, so a copy writes the same bytes as the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateTimezonesRequest Clone() {
      return new UpdateTimezonesRequest(this);
    }

    /// <summary>Field number for the "timezone_packets" field.</summary>
    public const int TimezonePacketsFieldNumber = 1;
    /// <summary>
    /// Codec for field 1: tag 10 is (1 &lt;&lt; 3) | 2, field number 1 with the length-delimited
    /// wire type, and each entry is parsed with the packet type's own Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket> _repeated_timezonePackets_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket.Parser);
    /// <summary>
    /// Readonly and never null; callers change packets through TimezonePackets rather than
    /// replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket> timezonePackets_ = new pbc::RepeatedField<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket> TimezonePackets {
      get { return timezonePackets_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type or for null, and the typed Equals then returns
      // false.
      return Equals(other as UpdateTimezonesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UpdateTimezonesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists match only with the same count and pairwise equal packets in the same order, so
      // the same packets in a different order make two requests unequal.
      if(!timezonePackets_.Equals(other.timezonePackets_)) return false;
      // Unknown fields take part in equality, so requests with identical packets but different
      // unrecognised input compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in each part, so equal messages give equal hashes as Equals
      // requires; an empty request with no unknown fields hashes the empty list only.
      int hash = 1;
      hash ^= timezonePackets_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON for debugging and the debugger display.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the IBufferMessage path below, which writes into the output's buffer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes every packet as tag 10, its length and its bytes; an empty list writes nothing, so
      // an empty request with no unknown fields serializes to zero bytes.
      timezonePackets_.WriteTo(ref output, _repeated_timezonePackets_codec);
      if (_unknownFields != null) {
        // Unknown fields are written last, after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Must match InternalWriteTo exactly; per packet the codec counts one tag byte, the length
      // varint and the packet's size. Example: one packet with a 5-byte body adds 1 + 1 + 5 = 7.
      size += timezonePackets_.CalculateSize(_repeated_timezonePackets_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(UpdateTimezonesRequest other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Appends the other request's packets after the existing ones instead of merging them by
      // position; merging a request with two packets into one with three leaves five.
      timezonePackets_.Add(other.timezonePackets_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom below, so both entry points parse the
      // same way.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current message's limit, which ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10, including field 1 sent with a different wire type, is stored
            // as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reads the packet at this tag, plus any that directly follow with the same tag, and
            // appends them, so packets keep their wire order.
            timezonePackets_.AddEntriesFrom(ref input, _repeated_timezonePackets_codec);
            break;
          }
        }
      }
    }
    #region Nested types
    /// <summary>Container for nested types declared in the UpdateTimezonesRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {
      /// <summary>
      /// Timezone descriptor structure
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public sealed partial class TimezoneCollections : pb::IMessage<TimezoneCollections>
          , pb::IBufferMessage {
        /// <summary>
        /// Shared parser for the nested collections type, used by Removed and Added reads through
        /// ReadMessage.
        /// </summary>
        private static readonly pb::MessageParser<TimezoneCollections> _parser = new pb::MessageParser<TimezoneCollections>(() => new TimezoneCollections());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<TimezoneCollections> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Resolved as nested type 0 of the outer request's descriptor; TimezoneUpdatePacket uses
          // index 1, so the indexes follow the nested type order there.
          get { return global::Ixraren.Am.UpdateTimezonesRequest.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TimezoneCollections() {
          OnConstruction();
        }

        partial void OnConstruction();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TimezoneCollections(TimezoneCollections other) : this() {
          // The property list is cloned first; then only the active oneof branch is cloned, since
          // the inactive getter returns null and calling Clone on it would throw.
          extendedParams_ = other.extendedParams_.Clone();
          switch (other.ScheduleCase) {
            case ScheduleOneofCase.WeeklySchedule:
              WeeklySchedule = other.WeeklySchedule.Clone();
              break;
            case ScheduleOneofCase.ShiftSchedule:
              ShiftSchedule = other.ShiftSchedule.Clone();
              break;
          }

          // Unknown fields are copied last so the clone reserializes identically.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TimezoneCollections Clone() {
          return new TimezoneCollections(this);
        }

        /// <summary>Field number for the "weekly_schedule" field.</summary>
        public const int WeeklyScheduleFieldNumber = 12;
        /// <summary>
        /// Shares the schedule_ slot with ShiftSchedule; the getter returns a value only while the
        /// case is weekly, so after ShiftSchedule is set this reads null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Ixraren.Am.WeeklyScheduleDescriptor WeeklySchedule {
          get { return scheduleCase_ == ScheduleOneofCase.WeeklySchedule ? (global::Ixraren.Am.WeeklyScheduleDescriptor) schedule_ : null; }
          set {
            schedule_ = value;
            // Assigning null sets the case to None even when ShiftSchedule was active, because
            // schedule_ is overwritten unconditionally.
            scheduleCase_ = value == null ? ScheduleOneofCase.None : ScheduleOneofCase.WeeklySchedule;
          }
        }

        /// <summary>Field number for the "shift_schedule" field.</summary>
        public const int ShiftScheduleFieldNumber = 13;
        /// <summary>
        /// Mirror of WeeklySchedule over the same schedule_ slot; setting either one replaces the
        /// other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Ixraren.Am.ShiftScheduleDescriptor ShiftSchedule {
          get { return scheduleCase_ == ScheduleOneofCase.ShiftSchedule ? (global::Ixraren.Am.ShiftScheduleDescriptor) schedule_ : null; }
          set {
            schedule_ = value;
            // As with WeeklySchedule, assigning null clears whichever branch was set.
            scheduleCase_ = value == null ? ScheduleOneofCase.None : ScheduleOneofCase.ShiftSchedule;
          }
        }

        /// <summary>Field number for the "extended_params" field.</summary>
        public const int ExtendedParamsFieldNumber = 14;
        /// <summary>
        /// Tag 114 is (14 &lt;&lt; 3) | 2, field 14 as length-delimited; it still fits in one byte
        /// because it is below 128.
        /// </summary>
        private static readonly pb::FieldCodec<global::Ixraren.Am.PropertyDescriptor> _repeated_extendedParams_codec
            = pb::FieldCodec.ForMessage(114, global::Ixraren.Am.PropertyDescriptor.Parser);
        /// <summary>
        /// Never null; readonly, so callers fill the existing list through ExtendedParams.
        /// </summary>
        private readonly pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor> extendedParams_ = new pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor>();
        /// <summary>
        /// Additional hier structure
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor> ExtendedParams {
          get { return extendedParams_; }
        }

        /// <summary>
        /// Holds the active schedule branch's message as object so one slot serves both;
        /// scheduleCase_ says which type to cast it to.
        /// </summary>
        private object schedule_;
        /// <summary>Enum of possible cases for the "schedule" oneof.</summary>
        public enum ScheduleOneofCase {
          /// <summary>
          /// Each case's value equals its field number, 12 or 13, and None is 0, the default for a
          /// fresh message.
          /// </summary>
          None = 0,
          WeeklySchedule = 12,
          ShiftSchedule = 13,
        }
        /// <summary>
        /// Kept in step with schedule_ by both setters and ClearSchedule; the getters, writer and
        /// size code all branch on it.
        /// </summary>
        private ScheduleOneofCase scheduleCase_ = ScheduleOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ScheduleOneofCase ScheduleCase {
          get { return scheduleCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearSchedule() {
          // Resets both the case and the stored object, so both getters return null afterwards.
          scheduleCase_ = ScheduleOneofCase.None;
          schedule_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as TimezoneCollections);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(TimezoneCollections other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Comparing both getters covers the oneof: the inactive one is null on each side, so a
          // weekly schedule never equals a shift schedule.
          if (!object.Equals(WeeklySchedule, other.WeeklySchedule)) return false;
          if (!object.Equals(ShiftSchedule, other.ShiftSchedule)) return false;
          if(!extendedParams_.Equals(other.extendedParams_)) return false;
          if (ScheduleCase != other.ScheduleCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active branch is hashed, since the other getter is null; the case's integer
          // value, 0, 12 or 13, is XORed in as well.
          if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) hash ^= WeeklySchedule.GetHashCode();
          if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) hash ^= ShiftSchedule.GetHashCode();
          hash ^= extendedParams_.GetHashCode();
          hash ^= (int) scheduleCase_;
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Only the active branch is written. Tag 98 is (12 << 3) | 2, field 12 as
          // length-delimited, followed by the message length and body.
          if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) {
            output.WriteRawTag(98);
            output.WriteMessage(WeeklySchedule);
          }
          if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) {
            // Tag 106 is (13 << 3) | 2 for field 13.
            output.WriteRawTag(106);
            output.WriteMessage(ShiftSchedule);
          }
          // Properties follow the schedule, each as tag 114, length and body.
          extendedParams_.WriteTo(ref output, _repeated_extendedParams_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) {
            // One byte for the tag, since 98 and 106 are below 128 and fit one varint byte;
            // ComputeMessageSize adds the length prefix and body. Example: a weekly schedule with
            // a 10-byte body counts 1 + 1 + 10 = 12.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(WeeklySchedule);
          }
          if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShiftSchedule);
          }
          // Counts tag, length and body for every property, matching the codec's writes.
          size += extendedParams_.CalculateSize(_repeated_extendedParams_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(TimezoneCollections other) {
          if (other == null) {
            return;
          }
          // Properties from the source are appended after the existing ones, not merged by
          // position.
          extendedParams_.Add(other.extendedParams_);
          // Only the source's active branch is merged; a source with no schedule leaves this one's
          // schedule unchanged.
          switch (other.ScheduleCase) {
            case ScheduleOneofCase.WeeklySchedule:
              // If this message holds a shift schedule, the WeeklySchedule getter reads null, so a
              // new weekly descriptor is assigned and the shift schedule is dropped; an existing
              // weekly one is merged into instead.
              if (WeeklySchedule == null) {
                WeeklySchedule = new global::Ixraren.Am.WeeklyScheduleDescriptor();
              }
              WeeklySchedule.MergeFrom(other.WeeklySchedule);
              break;
            case ScheduleOneofCase.ShiftSchedule:
              // Same rule in reverse: an existing weekly schedule is replaced, an existing shift
              // schedule is merged into.
              if (ShiftSchedule == null) {
                ShiftSchedule = new global::Ixraren.Am.ShiftScheduleDescriptor();
              }
              ShiftSchedule.MergeFrom(other.ShiftSchedule);
              break;
          }

          // Unknown fields from both messages are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unknown tags are kept; a schedule field sent with an unexpected wire type also
                // lands here.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 98: {
                // A fresh builder is first filled from the current weekly schedule, so a second
                // occurrence of field 12 merges into the first rather than replacing it.
                global::Ixraren.Am.WeeklyScheduleDescriptor subBuilder = new global::Ixraren.Am.WeeklyScheduleDescriptor();
                if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) {
                  subBuilder.MergeFrom(WeeklySchedule);
                }
                input.ReadMessage(subBuilder);
                // Assigning through the setter switches the case to weekly, dropping any shift
                // schedule read earlier.
                WeeklySchedule = subBuilder;
                break;
              }
              case 106: {
                // Same pattern for field 13: merge into an existing shift schedule, discard a
                // weekly one read before.
                global::Ixraren.Am.ShiftScheduleDescriptor subBuilder = new global::Ixraren.Am.ShiftScheduleDescriptor();
                if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) {
                  subBuilder.MergeFrom(ShiftSchedule);
                }
                input.ReadMessage(subBuilder);
                ShiftSchedule = subBuilder;
                break;
              }
              case 114: {
                // Appends each property read, in wire order.
                extendedParams_.AddEntriesFrom(ref input, _repeated_extendedParams_codec);
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Updating message
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public sealed partial class TimezoneUpdatePacket : pb::IMessage<TimezoneUpdatePacket>
          , pb::IBufferMessage {
        /// <summary>
        /// Shared parser, used by the outer request's field codec to read each packet.
        /// </summary>
        private static readonly pb::MessageParser<TimezoneUpdatePacket> _parser = new pb::MessageParser<TimezoneUpdatePacket>(() => new TimezoneUpdatePacket());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<TimezoneUpdatePacket> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 1 in the outer request's nested types, after TimezoneCollections at 0.
          get { return global::Ixraren.Am.UpdateTimezonesRequest.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TimezoneUpdatePacket() {
          OnConstruction();
        }

        partial void OnConstruction();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TimezoneUpdatePacket(TimezoneUpdatePacket other) : this() {
          // Removed and Added are deep-copied through their own Clone only when present; null
          // stays null.
          removed_ = other.removed_ != null ? other.removed_.Clone() : null;
          added_ = other.added_ != null ? other.added_.Clone() : null;
          // Only the active model branch is copied; the guid string needs no clone because .NET
          // strings are immutable.
          switch (other.ModelCase) {
            case ModelOneofCase.Timezone:
              Timezone = other.Timezone.Clone();
              break;
            case ModelOneofCase.Guid:
              Guid = other.Guid;
              break;
          }

          // Unknown fields are carried over so the copy writes the same bytes.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TimezoneUpdatePacket Clone() {
          return new TimezoneUpdatePacket(this);
        }

        /// <summary>Field number for the "timezone" field.</summary>
        public const int TimezoneFieldNumber = 20;
        /// <summary>
        /// Shares model_ with Guid; the getter returns the timezone message only while the case is
        /// Timezone, otherwise null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Ixraren.Am.TimezoneDescriptorNoLinks Timezone {
          get { return modelCase_ == ModelOneofCase.Timezone ? (global::Ixraren.Am.TimezoneDescriptorNoLinks) model_ : null; }
          set {
            model_ = value;
            // Assigning null sets the case to None, even when Guid was the active branch.
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Timezone;
          }
        }

        /// <summary>Field number for the "guid" field.</summary>
        public const int GuidFieldNumber = 21;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Guid {
          // Unlike the message branch, an unset guid reads as the empty string, not null, so use
          // HasGuid or ModelCase to tell an unset guid from an empty one.
          get { return HasGuid ? (string) model_ : ""; }
          set {
            // CheckNotNull throws on null; to unset, call ClearGuid or ClearModel. Any string,
            // including the empty one, makes Guid the active branch and drops a timezone message.
            model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            modelCase_ = ModelOneofCase.Guid;
          }
        }
        /// <summary>Gets whether the "guid" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasGuid {
          get { return modelCase_ == ModelOneofCase.Guid; }
        }
        /// <summary>Clears the value of the oneof if it's currently set to "guid"</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearGuid() {
          // Clears only while guid is active, so calling it with a timezone set leaves that
          // timezone in place.
          if (HasGuid) {
            ClearModel();
          }
        }

        /// <summary>Field number for the "removed" field.</summary>
        public const int RemovedFieldNumber = 31;
        /// <summary>
        /// Optional sub-message outside the oneof; null means absent, and then nothing is written
        /// for field 31.
        /// </summary>
        private global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections removed_;
        /// <summary>
        /// Removing timezone week descriptors
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections Removed {
          get { return removed_; }
          set {
            // No null check: assigning null removes the field.
            removed_ = value;
          }
        }

        /// <summary>Field number for the "added" field.</summary>
        public const int AddedFieldNumber = 32;
        /// <summary>
        /// Same optional handling as removed_, on field 32.
        /// </summary>
        private global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections added_;
        /// <summary>
        /// Adding&amp;updating timezone week descriptors
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections Added {
          get { return added_; }
          set {
            added_ = value;
          }
        }

        /// <summary>
        /// Single slot for the model oneof, holding a TimezoneDescriptorNoLinks or a string;
        /// modelCase_ says which.
        /// </summary>
        private object model_;
        /// <summary>Enum of possible cases for the "model" oneof.</summary>
        public enum ModelOneofCase {
          /// <summary>
          /// Case values equal the field numbers 20 and 21; None is 0 and the default.
          /// </summary>
          None = 0,
          Timezone = 20,
          Guid = 21,
        }
        private ModelOneofCase modelCase_ = ModelOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ModelOneofCase ModelCase {
          get { return modelCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearModel() {
          // Clears both case and value; Timezone then reads null and Guid reads the empty string.
          modelCase_ = ModelOneofCase.None;
          model_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as TimezoneUpdatePacket);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(TimezoneUpdatePacket other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Timezone is null on both sides unless active; Guid is compared as a string where unset
          // reads as empty.
          if (!object.Equals(Timezone, other.Timezone)) return false;
          if (Guid != other.Guid) return false;
          if (!object.Equals(Removed, other.Removed)) return false;
          if (!object.Equals(Added, other.Added)) return false;
          // Needed so a packet whose Guid is set to the empty string differs from one with no
          // model, since both read Guid as empty.
          if (ModelCase != other.ModelCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Each present part is XORed in; HasGuid guards the guid, so an empty guid that is set
          // still XORs in its string hash and the case value 21, while no model XORs in only 0.
          if (modelCase_ == ModelOneofCase.Timezone) hash ^= Timezone.GetHashCode();
          if (HasGuid) hash ^= Guid.GetHashCode();
          if (removed_ != null) hash ^= Removed.GetHashCode();
          if (added_ != null) hash ^= Added.GetHashCode();
          hash ^= (int) modelCase_;
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Fields 20 and above need two-byte tags. 162, 1 is the varint for 162 = (20 << 3) | 2:
          // the low seven bits, 34, with the continuation bit set give 162, and 162 >> 7 = 1 gives
          // the second byte.
          if (modelCase_ == ModelOneofCase.Timezone) {
            output.WriteRawTag(162, 1);
            output.WriteMessage(Timezone);
          }
          if (HasGuid) {
            // 170, 1 encodes 170 = (21 << 3) | 2; the guid follows as a length-prefixed UTF-8
            // string.
            output.WriteRawTag(170, 1);
            output.WriteString(Guid);
          }
          if (removed_ != null) {
            // 250, 1 encodes 250 = (31 << 3) | 2; the low seven bits, 122, plus the continuation
            // bit give 250.
            output.WriteRawTag(250, 1);
            output.WriteMessage(Removed);
          }
          if (added_ != null) {
            // 130, 2 encodes 258 = (32 << 3) | 2: the low seven bits, 2, with the continuation bit
            // give 130, and 258 >> 7 = 2 gives the second byte.
            output.WriteRawTag(130, 2);
            output.WriteMessage(Added);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (modelCase_ == ModelOneofCase.Timezone) {
            // Two bytes for each of these tags, matching InternalWriteTo. Example: a guid of 36
            // ASCII characters counts 2 + 1 length byte + 36 = 39.
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Timezone);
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(TimezoneUpdatePacket other) {
          if (other == null) {
            return;
          }
          // Removed and Added merge into existing values when both sides have them, or into a new
          // empty collection when only the source does; an absent source field leaves this one
          // unchanged.
          if (other.removed_ != null) {
            if (removed_ == null) {
              Removed = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
            }
            Removed.MergeFrom(other.Removed);
          }
          if (other.added_ != null) {
            if (added_ == null) {
              Added = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
            }
            Added.MergeFrom(other.Added);
          }
          // For the model oneof, a source timezone merges into an existing timezone or replaces a
          // guid, while a source guid overwrites whatever model this packet held.
          switch (other.ModelCase) {
            case ModelOneofCase.Timezone:
              if (Timezone == null) {
                Timezone = new global::Ixraren.Am.TimezoneDescriptorNoLinks();
              }
              Timezone.MergeFrom(other.Timezone);
              break;
            case ModelOneofCase.Guid:
              Guid = other.Guid;
              break;
          }

          // Unknown fields from both packets are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unrecognised tags, or known fields sent with another wire type, are kept as
                // unknown fields.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // ReadTag returns the decoded tag, so the bytes 162, 1 arrive as 162; an existing
              // timezone is merged into the builder first, so repeated occurrences combine.
              case 162: {
                global::Ixraren.Am.TimezoneDescriptorNoLinks subBuilder = new global::Ixraren.Am.TimezoneDescriptorNoLinks();
                if (modelCase_ == ModelOneofCase.Timezone) {
                  subBuilder.MergeFrom(Timezone);
                }
                input.ReadMessage(subBuilder);
                Timezone = subBuilder;
                break;
              }
              case 170: {
                // A repeated guid keeps the last value, and reading one replaces any timezone read
                // earlier.
                Guid = input.ReadString();
                break;
              }
              case 250: {
                // Reads straight into the existing Removed, so repeated occurrences of field 31
                // merge instead of replacing.
                if (removed_ == null) {
                  Removed = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
                }
                input.ReadMessage(Removed);
                break;
              }
              // 258 is the decoded form of the bytes 130, 2 written for Added; like Removed, it
              // merges into an existing value.
              case 258: {
                if (added_ == null) {
                  Added = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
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
