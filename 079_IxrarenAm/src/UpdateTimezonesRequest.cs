/*
 * Protocol buffer message classes built on Google.Protobuf for a request that carries a list of
 * timezone update packets. Each packet holds a model oneof, which is either a
 * TimezoneDescriptorNoLinks or a guid string, plus optional removed and added TimezoneCollections.
 * Each TimezoneCollections holds at most one weekly or shift schedule and a list of extended
 * property descriptors. Writing goes from WriteTo through the library's WriteRawMessage into each
 * InternalWriteTo, and CalculateSize must count exactly the bytes those writers emit. Parsing goes
 * from MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom, which dispatches
 * on raw tag values that have to match the field numbers and codecs.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  #region Messages
  /// <summary>
  /// Top-level request whose only known field is the repeated timezonePackets list. The debugger
  /// display shows the ToString JSON form instead of the raw object.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class UpdateTimezonesRequest : pb::IMessage<UpdateTimezonesRequest>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory yields an empty request. Parsing through it fills that fresh
    /// instance by merging, so each parse starts from default state.
    /// </summary>
    private static readonly pb::MessageParser<UpdateTimezonesRequest> _parser = new pb::MessageParser<UpdateTimezonesRequest>(() => new UpdateTimezonesRequest());
    /// <summary>
    /// Holds fields with unrecognised tags so they survive a parse and rewrite. It stays null until
    /// such a field is read, which is why every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UpdateTimezonesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the reflection descriptor's message list, so the index has to
      // stay in step with the order of message types in AmServiceTimezoneReflection.Descriptor.
      get { return global::Ixraren.Am.AmServiceTimezoneReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Created once and readonly outside constructors. Callers change the contents through
    /// TimezonePackets and cannot replace the list. It is never null, and an empty list writes no
    /// bytes.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket> timezonePackets_ = new pbc::RepeatedField<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateTimezonesRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateTimezonesRequest(UpdateTimezonesRequest other) : this() {
      // RepeatedField.Clone deep-clones message elements, so editing a packet in the copy leaves
      // the original's packets unchanged.
      timezonePackets_ = other.timezonePackets_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateTimezonesRequest Clone() {
      return new UpdateTimezonesRequest(this);
    }

    /// <summary>Field number for the "timezonePackets" field.</summary>
    public const int TimezonePacketsFieldNumber = 1;
    /// <summary>
    /// Per-element codec. Tag 10 is (1 &lt;&lt; 3) | 2, which is field 1 with the length-delimited
    /// wire type. It is written before each packet, and TimezoneUpdatePacket.Parser reads each one
    /// back.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket> _repeated_timezonePackets_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket.Parser);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneUpdatePacket> TimezonePackets {
      get { return timezonePackets_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UpdateTimezonesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UpdateTimezonesRequest other) {
      // A null argument is never equal, including when reached through Equals(object) with a
      // different type, because the as-cast yields null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality is element by element in order, so the same packets in a different
      // order make the requests unequal.
      if(!timezonePackets_.Equals(other.timezonePackets_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Hash starts at 1 and XORs in only what Equals compares, so equal requests always hash
      // alike.
      int hash = 1;
      hash ^= timezonePackets_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands the stream's buffer to the explicit InternalWriteTo below, which
      // does the actual encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each packet goes out as tag 10, a length prefix, then its body. Unknown fields are written
      // last, so after a round trip they keep their values but may move behind the known fields.
      timezonePackets_.WriteTo(ref output, _repeated_timezonePackets_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // An enclosing message uses this total as this message's length prefix, so it must match
      // InternalWriteTo byte for byte.
      int size = 0;
      size += timezonePackets_.CalculateSize(_repeated_timezonePackets_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UpdateTimezonesRequest other) {
      // Merging null is a no-op and does not throw.
      if (other == null) {
        return;
      }
      // Appends rather than replaces. Merging a request holding 2 packets into one holding 3
      // leaves 5, and duplicates are kept.
      timezonePackets_.Add(other.timezonePackets_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reading into a message that already has packets merges, so parsed packets are appended
      // after the existing ones.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-delimited message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any other tag is kept as an unknown field and does not fail the parse. This includes
            // field 1 arriving with a different wire type, such as tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated messages are not packed, so N packets arrive as N separate tag-10 records
            // and each record adds one element.
            timezonePackets_.AddEntriesFrom(ref input, _repeated_timezonePackets_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the UpdateTimezonesRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static class Types {
      /// <summary>
      /// Message used for a packet's Removed and Added parts. It pairs a schedule oneof, where a
      /// weekly and a shift descriptor share the single schedule_ slot, with a list of extended
      /// property descriptors.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class TimezoneCollections : pb::IMessage<TimezoneCollections>
          , pb::IBufferMessage {
        private static readonly pb::MessageParser<TimezoneCollections> _parser = new pb::MessageParser<TimezoneCollections>(() => new TimezoneCollections());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<TimezoneCollections> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // First nested type of UpdateTimezonesRequest's descriptor. TimezoneUpdatePacket uses
          // index 1, so both depend on the nested declaration order.
          get { return global::Ixraren.Am.UpdateTimezonesRequest.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        private readonly pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor> extendedParams_ = new pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TimezoneCollections() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TimezoneCollections(TimezoneCollections other) : this() {
          extendedParams_ = other.extendedParams_.Clone();
          // Only the active oneof member is cloned. With case None nothing is copied, and the copy
          // keeps the default case None.
          switch (other.ScheduleCase) {
            case ScheduleOneofCase.WeeklySchedule:
              WeeklySchedule = other.WeeklySchedule.Clone();
              break;
            case ScheduleOneofCase.ShiftSchedule:
              ShiftSchedule = other.ShiftSchedule.Clone();
              break;
          }

          // Unknown fields are copied too, so the clone re-serialises to the same bytes.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TimezoneCollections Clone() {
          return new TimezoneCollections(this);
        }

        /// <summary>Field number for the "weeklySchedule" field.</summary>
        public const int WeeklyScheduleFieldNumber = 12;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.WeeklyScheduleDescriptor WeeklySchedule {
          // Returns null unless the weekly case is active. After ShiftSchedule is set this reads
          // null even though schedule_ holds an object.
          get { return scheduleCase_ == ScheduleOneofCase.WeeklySchedule ? (global::Ixraren.Am.WeeklyScheduleDescriptor) schedule_ : null; }
          set {
            // A non-null value replaces whatever the oneof held, including a shift schedule.
            // Assigning null resets the case to None and so also wipes a shift schedule.
            schedule_ = value;
            scheduleCase_ = value == null ? ScheduleOneofCase.None : ScheduleOneofCase.WeeklySchedule;
          }
        }

        /// <summary>Field number for the "shiftSchedule" field.</summary>
        public const int ShiftScheduleFieldNumber = 13;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.ShiftScheduleDescriptor ShiftSchedule {
          // Mirror of WeeklySchedule: null unless the shift case is active.
          get { return scheduleCase_ == ScheduleOneofCase.ShiftSchedule ? (global::Ixraren.Am.ShiftScheduleDescriptor) schedule_ : null; }
          set {
            // Setting a shift schedule discards any weekly schedule. Null clears the whole oneof.
            schedule_ = value;
            scheduleCase_ = value == null ? ScheduleOneofCase.None : ScheduleOneofCase.ShiftSchedule;
          }
        }

        /// <summary>Field number for the "extendedParams" field.</summary>
        public const int ExtendedParamsFieldNumber = 14;
        /// <summary>
        /// Tag 114 is (14 &lt;&lt; 3) | 2, the length-delimited form of field 14. It is written
        /// before each extended param.
        /// </summary>
        private static readonly pb::FieldCodec<global::Ixraren.Am.PropertyDescriptor> _repeated_extendedParams_codec
            = pb::FieldCodec.ForMessage(114, global::Ixraren.Am.PropertyDescriptor.Parser);
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor> ExtendedParams {
          get { return extendedParams_; }
        }

        /// <summary>
        /// Holds the active schedule member typed as object. scheduleCase_ records which one it is,
        /// and the getters cast only when the case matches.
        /// </summary>
        private object schedule_;
        /// <summary>Enum of possible cases for the "schedule" oneof.</summary>
        public enum ScheduleOneofCase {
          /// <summary>
          /// The case values equal the field numbers 12 and 13, and None = 0 marks an unset oneof.
          /// </summary>
          None = 0,
          WeeklySchedule = 12,
          ShiftSchedule = 13,
        }
        private ScheduleOneofCase scheduleCase_ = ScheduleOneofCase.None;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ScheduleOneofCase ScheduleCase {
          get { return scheduleCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void ClearSchedule() {
          // Both the case and the slot are reset, so no stale descriptor object stays referenced.
          scheduleCase_ = ScheduleOneofCase.None;
          schedule_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as TimezoneCollections);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(TimezoneCollections other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compared through the getters, so an inactive member reads as null on both sides and
          // only the active one decides.
          if (!object.Equals(WeeklySchedule, other.WeeklySchedule)) return false;
          if (!object.Equals(ShiftSchedule, other.ShiftSchedule)) return false;
          // Order-sensitive: the same params in another order are unequal.
          if(!extendedParams_.Equals(other.extendedParams_)) return false;
          if (ScheduleCase != other.ScheduleCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active member is hashed. XORing in the case then adds 12 or 13, keeping a
          // weekly and a shift schedule with equal hashes apart.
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Tag 98 is (12 << 3) | 2 and tag 106 is (13 << 3) | 2. Both are below 128 and so fit in
          // one varint byte. At most one of these two branches runs.
          if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) {
            output.WriteRawTag(98);
            output.WriteMessage(WeeklySchedule);
          }
          if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) {
            output.WriteRawTag(106);
            output.WriteMessage(ShiftSchedule);
          }
          // Each param is written as tag 114, a length prefix and its body, after the schedule.
          extendedParams_.WriteTo(ref output, _repeated_extendedParams_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) {
            // One byte for the tag plus ComputeMessageSize, which already counts the length prefix
            // and the body.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(WeeklySchedule);
          }
          if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShiftSchedule);
          }
          size += extendedParams_.CalculateSize(_repeated_extendedParams_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(TimezoneCollections other) {
          if (other == null) {
            return;
          }
          // Extended params are appended, so merging keeps both sides' entries, duplicates
          // included.
          extendedParams_.Add(other.extendedParams_);
          // If other holds a weekly schedule and this one holds a shift schedule, the
          // WeeklySchedule getter yields null. A fresh descriptor then replaces the shift schedule
          // before merging. If this already holds a weekly schedule, the two are merged field by
          // field. When other's case is None, this oneof is left as it is.
          switch (other.ScheduleCase) {
            case ScheduleOneofCase.WeeklySchedule:
              if (WeeklySchedule == null) {
                WeeklySchedule = new global::Ixraren.Am.WeeklyScheduleDescriptor();
              }
              WeeklySchedule.MergeFrom(other.WeeklySchedule);
              break;
            case ScheduleOneofCase.ShiftSchedule:
              if (ShiftSchedule == null) {
                ShiftSchedule = new global::Ixraren.Am.ShiftScheduleDescriptor();
              }
              ShiftSchedule.MergeFrom(other.ShiftSchedule);
              break;
          }

          // Unknown fields from both sides are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unrecognised tags are stored rather than rejected, so newer fields pass through
                // unchanged.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // The fresh builder first takes in any weekly schedule already present, then the
              // wire bytes, so repeated tag-98 records merge together. A shift schedule held
              // before is dropped when the setter assigns the builder.
              case 98: {
                global::Ixraren.Am.WeeklyScheduleDescriptor subBuilder = new global::Ixraren.Am.WeeklyScheduleDescriptor();
                if (scheduleCase_ == ScheduleOneofCase.WeeklySchedule) {
                  subBuilder.MergeFrom(WeeklySchedule);
                }
                input.ReadMessage(subBuilder);
                WeeklySchedule = subBuilder;
                break;
              }
              // Same pattern for tag 106: it merges into an existing shift schedule and displaces
              // a weekly one.
              case 106: {
                global::Ixraren.Am.ShiftScheduleDescriptor subBuilder = new global::Ixraren.Am.ShiftScheduleDescriptor();
                if (scheduleCase_ == ScheduleOneofCase.ShiftSchedule) {
                  subBuilder.MergeFrom(ShiftSchedule);
                }
                input.ReadMessage(subBuilder);
                ShiftSchedule = subBuilder;
                break;
              }
              case 114: {
                // Each tag-114 record appends one PropertyDescriptor to the list.
                extendedParams_.AddEntriesFrom(ref input, _repeated_extendedParams_codec);
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// One update entry. Its model oneof is either a TimezoneDescriptorNoLinks or a guid string,
      /// and Removed and Added are independent optional TimezoneCollections that are null when
      /// absent.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class TimezoneUpdatePacket : pb::IMessage<TimezoneUpdatePacket>
          , pb::IBufferMessage {
        private static readonly pb::MessageParser<TimezoneUpdatePacket> _parser = new pb::MessageParser<TimezoneUpdatePacket>(() => new TimezoneUpdatePacket());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<TimezoneUpdatePacket> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Second nested type of UpdateTimezonesRequest's descriptor, after TimezoneCollections
          // at index 0.
          get { return global::Ixraren.Am.UpdateTimezonesRequest.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TimezoneUpdatePacket() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TimezoneUpdatePacket(TimezoneUpdatePacket other) : this() {
          // Removed and Added are deep-cloned when present and stay null when absent, so the copy
          // never shares nested collections with the original.
          removed_ = other.removed_ != null ? other.removed_.Clone() : null;
          added_ = other.added_ != null ? other.added_.Clone() : null;
          switch (other.ModelCase) {
            case ModelOneofCase.Timezone:
              Timezone = other.Timezone.Clone();
              break;
            case ModelOneofCase.Guid:
              // Strings are immutable, so the guid is assigned directly without cloning.
              Guid = other.Guid;
              break;
          }

          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public TimezoneUpdatePacket Clone() {
          return new TimezoneUpdatePacket(this);
        }

        /// <summary>Field number for the "timezone" field.</summary>
        public const int TimezoneFieldNumber = 20;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.TimezoneDescriptorNoLinks Timezone {
          // Null unless the timezone case is active, including when a guid is set.
          get { return modelCase_ == ModelOneofCase.Timezone ? (global::Ixraren.Am.TimezoneDescriptorNoLinks) model_ : null; }
          set {
            // A non-null timezone replaces a guid. Assigning null clears the oneof and so also
            // removes a guid.
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Timezone;
          }
        }

        /// <summary>Field number for the "guid" field.</summary>
        public const int GuidFieldNumber = 21;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Guid {
          // An unset guid reads as "" and not null. Use HasGuid to tell an unset guid from one
          // explicitly set to "".
          get { return HasGuid ? (string) model_ : ""; }
          set {
            // CheckNotNull throws ArgumentNullException for null. An empty string is accepted and
            // still makes Guid the active case, replacing any timezone.
            model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            modelCase_ = ModelOneofCase.Guid;
          }
        }
        /// <summary>Gets whether the "guid" field is set</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool HasGuid {
          get { return modelCase_ == ModelOneofCase.Guid; }
        }
        /// <summary>Clears the value of the "guid" field</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void ClearGuid() {
          // Clears only when guid is the active case, so a set Timezone survives ClearGuid.
          if (HasGuid) {
            ClearModel();
          }
        }

        /// <summary>Field number for the "removed" field.</summary>
        public const int RemovedFieldNumber = 31;
        /// <summary>
        /// Plain optional field outside the oneof, where null means absent. Setting it affects
        /// neither Added nor the model.
        /// </summary>
        private global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections removed_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections Removed {
          get { return removed_; }
          set {
            removed_ = value;
          }
        }

        /// <summary>Field number for the "added" field.</summary>
        public const int AddedFieldNumber = 32;
        /// <summary>
        /// Same rules as removed_, and independent of it.
        /// </summary>
        private global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections added_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections Added {
          get { return added_; }
          set {
            added_ = value;
          }
        }

        /// <summary>
        /// Holds the active model member as object, either a TimezoneDescriptorNoLinks or a string.
        /// modelCase_ says which one.
        /// </summary>
        private object model_;
        /// <summary>Enum of possible cases for the "model" oneof.</summary>
        public enum ModelOneofCase {
          None = 0,
          /// <summary>
          /// The case values equal the field numbers 20 and 21, and None = 0 marks an unset oneof.
          /// </summary>
          Timezone = 20,
          Guid = 21,
        }
        private ModelOneofCase modelCase_ = ModelOneofCase.None;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ModelOneofCase ModelCase {
          get { return modelCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void ClearModel() {
          // The case and the slot are reset together, so neither a timezone nor a guid is left
          // behind.
          modelCase_ = ModelOneofCase.None;
          model_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as TimezoneUpdatePacket);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(TimezoneUpdatePacket other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Timezone reads as null and Guid as "" when inactive, so those two checks alone cannot
          // separate an unset guid from an empty one. The ModelCase check does. If A has Guid ""
          // with case 21 and B has no model with case 0, the earlier checks pass but 21 != 0
          // returns false.
          if (!object.Equals(Timezone, other.Timezone)) return false;
          if (Guid != other.Guid) return false;
          if (!object.Equals(Removed, other.Removed)) return false;
          if (!object.Equals(Added, other.Added)) return false;
          if (ModelCase != other.ModelCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // Each present part is hashed, then the case is XORed in, which adds 20 or 21 to the
          // hash for an active model.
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Tags of 128 and up need two varint bytes. Field 20 gives (20 << 3) | 2 = 162, sent as
          // 162 (its low seven bits 34 plus the continuation bit 128) followed by 162 >> 7 = 1.
          if (modelCase_ == ModelOneofCase.Timezone) {
            output.WriteRawTag(162, 1);
            output.WriteMessage(Timezone);
          }
          if (HasGuid) {
            // Field 21 gives tag 170, sent as 170,1. WriteString then writes the length and the
            // UTF-8 bytes.
            output.WriteRawTag(170, 1);
            output.WriteString(Guid);
          }
          if (removed_ != null) {
            // Field 31 gives tag 250, sent as 250,1 by the same two-byte split.
            output.WriteRawTag(250, 1);
            output.WriteMessage(Removed);
          }
          if (added_ != null) {
            // Field 32 gives tag 258, whose low seven bits are 2, giving 2 + 128 = 130 followed by
            // 258 >> 7 = 2. It is sent as 130,2.
            output.WriteRawTag(130, 2);
            output.WriteMessage(Added);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (modelCase_ == ModelOneofCase.Timezone) {
            // Two bytes per tag, because every tag here lies between 128 and 16383, plus the
            // message size with its length prefix.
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(TimezoneUpdatePacket other) {
          if (other == null) {
            return;
          }
          // A missing local Removed is created first and then merged recursively. Its params
          // append, and its schedule follows the TimezoneCollections merge rules.
          if (other.removed_ != null) {
            if (removed_ == null) {
              Removed = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
            }
            Removed.MergeFrom(other.Removed);
          }
          // Added is handled the same way as Removed and independently of it.
          if (other.added_ != null) {
            if (added_ == null) {
              Added = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
            }
            Added.MergeFrom(other.Added);
          }
          switch (other.ModelCase) {
            // Merges into an existing timezone. If this packet held a guid, the null getter leads
            // to a new timezone that replaces the guid.
            case ModelOneofCase.Timezone:
              if (Timezone == null) {
                Timezone = new global::Ixraren.Am.TimezoneDescriptorNoLinks();
              }
              Timezone.MergeFrom(other.Timezone);
              break;
            case ModelOneofCase.Guid:
              // Overwrites whatever the oneof held, replacing a timezone. When other's case is
              // None the model here is kept.
              Guid = other.Guid;
              break;
          }

          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // Tags are compared after varint decoding, so 162 here matches the two bytes 162,1
              // written for field 20.
              case 162: {
                global::Ixraren.Am.TimezoneDescriptorNoLinks subBuilder = new global::Ixraren.Am.TimezoneDescriptorNoLinks();
                if (modelCase_ == ModelOneofCase.Timezone) {
                  subBuilder.MergeFrom(Timezone);
                }
                // Any timezone already present was merged into the builder first, so repeated
                // tag-162 records combine. A guid held before is dropped on assignment.
                input.ReadMessage(subBuilder);
                Timezone = subBuilder;
                break;
              }
              case 170: {
                // Repeated guid records leave the last one read, and a guid replaces a timezone
                // parsed earlier.
                Guid = input.ReadString();
                break;
              }
              case 250: {
                // Removed is reused in place. ReadMessage merges into the existing instance, so
                // two tag-250 records combine instead of the second replacing the first.
                if (removed_ == null) {
                  Removed = new global::Ixraren.Am.UpdateTimezonesRequest.Types.TimezoneCollections();
                }
                input.ReadMessage(Removed);
                break;
              }
              // 258 is the decoded value of the bytes 130,2 for field 32. Added is merged in place
              // like Removed.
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
