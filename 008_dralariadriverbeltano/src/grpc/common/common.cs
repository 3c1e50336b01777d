/*
 * Defines three protobuf message types that nest into a weekly schedule: AcsDaySchedule pairs an
 * RGDayIntervals with an AcsScheduleBase, AcsWeekFull holds one AcsDaySchedule per weekday, and
 * AcsWeekScheduleFull holds an ordered list of AcsWeekFull plus its own AcsScheduleBase. All three
 * share one shape: a static parser and descriptor lookup, cloning through a copy constructor,
 * value equality, and paired write, size and merge routines over the protobuf wire format. Writing
 * goes from WriteTo into InternalWriteTo, and reading goes from MergeFrom(CodedInputStream) into
 * InternalMergeFrom. CalculateSize must count exactly the bytes InternalWriteTo emits. Fields no
 * case recognises are kept in _unknownFields and written back out, so a read-then-write round trip
 * keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  #region Messages
  /// <summary>
  /// Holds one day's schedule as two optional sub-messages, and either may be null. A null field is
  /// not written or counted in the size, and it adds nothing to the hash.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class AcsDaySchedule : pb::IMessage<AcsDaySchedule>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser is shared by every caller of Parser. Its factory hands back a fresh empty
    /// AcsDaySchedule, which the parser then fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<AcsDaySchedule> _parser = new pb::MessageParser<AcsDaySchedule>(() => new AcsDaySchedule());
    /// <summary>
    /// Collects fields read from the wire whose tags match no case in InternalMergeFrom. It stays
    /// null until the first such field arrives. It is cloned, merged, compared, hashed and written
    /// out alongside the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AcsDaySchedule> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the message type list of
      // CommonReflection.Descriptor. That position must match where the type sits in the
      // descriptor, or reflection and JSON formatting would describe the wrong message.
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[107]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsDaySchedule() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsDaySchedule(AcsDaySchedule other) : this() {
      // Each sub-message is cloned rather than shared, so later edits to the copy leave the source
      // untouched. A null field stays null.
      dayIntervals_ = other.dayIntervals_ != null ? other.dayIntervals_.Clone() : null;
      base_ = other.base_ != null ? other.base_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsDaySchedule Clone() {
      // Returns a deep copy built by the copy constructor above.
      return new AcsDaySchedule(this);
    }

    /// <summary>Field number for the "day_intervals" field.</summary>
    public const int DayIntervalsFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. Assigning null through the setter clears it, so the field is
    /// left out of the next write.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.RGDayIntervals dayIntervals_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.RGDayIntervals DayIntervals {
      get { return dayIntervals_; }
      // No copy is made and no null check runs. The assigned instance is stored as is, so later
      // changes to it show through this message.
      set {
        dayIntervals_ = value;
      }
    }

    /// <summary>Field number for the "base" field.</summary>
    public const int BaseFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.AcsScheduleBase base_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsScheduleBase Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AcsDaySchedule);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AcsDaySchedule other) {
      // A null argument is never equal. The same instance is equal without comparing any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a set value as unequal;
      // otherwise it defers to the sub-message's own Equals. Unknown fields take part too, so two
      // messages that differ only in unrecognised data compare unequal.
      if (!object.Equals(DayIntervals, other.DayIntervals)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each set field, so an unset field contributes nothing.
      // This stays consistent with Equals because equal messages have equal sub-message hashes.
      int hash = 1;
      if (dayIntervals_ != null) hash ^= DayIntervals.GetHashCode();
      if (base_ != null) hash ^= Base.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON-style text for debugging, which the DebuggerDisplay attribute on the class
      // shows in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based write path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field number. Tag 10 is field 1 with wire type 2 (1 << 3 | 2 =
      // 10), and tag 18 is field 2 with wire type 2 (2 << 3 | 2 = 18). WriteMessage follows each
      // tag with the sub-message's length and then its bytes.
      if (dayIntervals_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(DayIntervals);
      }
      if (base_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Base);
      }
      // Unknown fields are written last, so data read from a newer schema is passed on unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (dayIntervals_ != null) {
        // The 1 is the single tag byte, which is enough because field numbers up to 15 encode in
        // one byte. ComputeMessageSize adds the length prefix and the body. Changing a tag in
        // InternalWriteTo without updating this count breaks the size contract.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DayIntervals);
      }
      if (base_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AcsDaySchedule other) {
      // Merging null does nothing.
      if (other == null) {
        return;
      }
      // A set sub-message in other is merged into ours field by field rather than replacing it; if
      // ours is unset, an empty one is created first. A null field in other leaves ours as it was.
      if (other.dayIntervals_ != null) {
        if (dayIntervals_ == null) {
          // The new instance is created through the property setter, so it is the one that the
          // next line merges into.
          DayIntervals = new global::dralaria.driver.beltano.grpc.common.RGDayIntervals();
        }
        DayIntervals.MergeFrom(other.DayIntervals);
      }
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::dralaria.driver.beltano.grpc.common.AcsScheduleBase();
        }
        Base.MergeFrom(other.Base);
      }
      // MergeFrom returns the merged set, which may be a new instance, so the field must be
      // reassigned.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to the buffer-based reader, which ends in InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the current input or length limit, which ends the loop.
      // Parsing into an instance that already holds data merges into it rather than clearing it
      // first.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group; tag & 7 isolates those low three bits. Returning
      // hands control back to the enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below is kept in the unknown set instead of being dropped. This
            // includes a known field number sent with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the later occurrence is read into the same
            // instance. It therefore merges with the earlier one rather than replacing it.
            if (dayIntervals_ == null) {
              DayIntervals = new global::dralaria.driver.beltano.grpc.common.RGDayIntervals();
            }
            input.ReadMessage(DayIntervals);
            break;
          }
          case 18: {
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.AcsScheduleBase();
            }
            input.ReadMessage(Base);
            break;
          }
        }
      }
    }
  }
  /// <summary>
  /// Holds a full week as seven optional AcsDaySchedule values, fields 1 through 7 from Monday to
  /// Sunday. Every day follows the same null-means-absent rule as AcsDaySchedule's own fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class AcsWeekFull : pb::IMessage<AcsWeekFull>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<AcsWeekFull> _parser = new pb::MessageParser<AcsWeekFull>(() => new AcsWeekFull());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AcsWeekFull> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[108]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsWeekFull() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsWeekFull(AcsWeekFull other) : this() {
      // Each day is deep-copied through AcsDaySchedule.Clone, which in turn clones its own
      // sub-messages.
      monday_ = other.monday_ != null ? other.monday_.Clone() : null;
      tuesday_ = other.tuesday_ != null ? other.tuesday_.Clone() : null;
      wednesday_ = other.wednesday_ != null ? other.wednesday_.Clone() : null;
      thursday_ = other.thursday_ != null ? other.thursday_.Clone() : null;
      friday_ = other.friday_ != null ? other.friday_.Clone() : null;
      saturday_ = other.saturday_ != null ? other.saturday_.Clone() : null;
      sunday_ = other.sunday_ != null ? other.sunday_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsWeekFull Clone() {
      return new AcsWeekFull(this);
    }

    /// <summary>Field number for the "monday" field.</summary>
    public const int MondayFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule monday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Monday {
      get { return monday_; }
      set {
        monday_ = value;
      }
    }

    /// <summary>Field number for the "tuesday" field.</summary>
    public const int TuesdayFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule tuesday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Tuesday {
      get { return tuesday_; }
      set {
        tuesday_ = value;
      }
    }

    /// <summary>Field number for the "wednesday" field.</summary>
    public const int WednesdayFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule wednesday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Wednesday {
      get { return wednesday_; }
      set {
        wednesday_ = value;
      }
    }

    /// <summary>Field number for the "thursday" field.</summary>
    public const int ThursdayFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule thursday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Thursday {
      get { return thursday_; }
      set {
        thursday_ = value;
      }
    }

    /// <summary>Field number for the "friday" field.</summary>
    public const int FridayFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule friday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Friday {
      get { return friday_; }
      set {
        friday_ = value;
      }
    }

    /// <summary>Field number for the "saturday" field.</summary>
    public const int SaturdayFieldNumber = 6;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule saturday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Saturday {
      get { return saturday_; }
      set {
        saturday_ = value;
      }
    }

    /// <summary>Field number for the "sunday" field.</summary>
    public const int SundayFieldNumber = 7;
    private global::dralaria.driver.beltano.grpc.common.AcsDaySchedule sunday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsDaySchedule Sunday {
      get { return sunday_; }
      set {
        sunday_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AcsWeekFull);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AcsWeekFull other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Days are compared in order, and the first mismatch returns false. Unknown fields are
      // compared last.
      if (!object.Equals(Monday, other.Monday)) return false;
      if (!object.Equals(Tuesday, other.Tuesday)) return false;
      if (!object.Equals(Wednesday, other.Wednesday)) return false;
      if (!object.Equals(Thursday, other.Thursday)) return false;
      if (!object.Equals(Friday, other.Friday)) return false;
      if (!object.Equals(Saturday, other.Saturday)) return false;
      if (!object.Equals(Sunday, other.Sunday)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hashes are combined with XOR, so swapping two days' values gives the same hash, and
      // two days holding equal schedules cancel each other out. Equals still tells these cases
      // apart, so only the spread of hash values is affected.
      if (monday_ != null) hash ^= Monday.GetHashCode();
      if (tuesday_ != null) hash ^= Tuesday.GetHashCode();
      if (wednesday_ != null) hash ^= Wednesday.GetHashCode();
      if (thursday_ != null) hash ^= Thursday.GetHashCode();
      if (friday_ != null) hash ^= Friday.GetHashCode();
      if (saturday_ != null) hash ^= Saturday.GetHashCode();
      if (sunday_ != null) hash ^= Sunday.GetHashCode();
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
      // Tags step by 8 per field: 10, 18, 26, 34, 42, 50 and 58 are fields 1 to 7, each with wire
      // type 2; for example, Sunday is 7 << 3 | 2 = 58. A day that is added or renumbered needs
      // the matching tag here, in CalculateSize, and in the switch in InternalMergeFrom.
      if (monday_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Monday);
      }
      if (tuesday_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Tuesday);
      }
      if (wednesday_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Wednesday);
      }
      if (thursday_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Thursday);
      }
      if (friday_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Friday);
      }
      if (saturday_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Saturday);
      }
      if (sunday_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Sunday);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (monday_ != null) {
        // Every day's field number is at most 7, so each tag takes one byte, hence the 1 added per
        // set day.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Monday);
      }
      if (tuesday_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Tuesday);
      }
      if (wednesday_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Wednesday);
      }
      if (thursday_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Thursday);
      }
      if (friday_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Friday);
      }
      if (saturday_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Saturday);
      }
      if (sunday_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Sunday);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AcsWeekFull other) {
      if (other == null) {
        return;
      }
      // Each day merges on its own. A day set only in other is created here and filled, a day set
      // only here is kept, and a day set in both merges recursively down to its intervals and
      // base.
      if (other.monday_ != null) {
        if (monday_ == null) {
          Monday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Monday.MergeFrom(other.Monday);
      }
      if (other.tuesday_ != null) {
        if (tuesday_ == null) {
          Tuesday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Tuesday.MergeFrom(other.Tuesday);
      }
      if (other.wednesday_ != null) {
        if (wednesday_ == null) {
          Wednesday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Wednesday.MergeFrom(other.Wednesday);
      }
      if (other.thursday_ != null) {
        if (thursday_ == null) {
          Thursday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Thursday.MergeFrom(other.Thursday);
      }
      if (other.friday_ != null) {
        if (friday_ == null) {
          Friday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Friday.MergeFrom(other.Friday);
      }
      if (other.saturday_ != null) {
        if (saturday_ == null) {
          Saturday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Saturday.MergeFrom(other.Saturday);
      }
      if (other.sunday_ != null) {
        if (sunday_ == null) {
          Sunday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
        }
        Sunday.MergeFrom(other.Sunday);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Uses the same read loop as AcsDaySchedule: it stops on tag 0, returns on an end-group tag,
      // and stores unrecognised tags as unknown fields.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // The cases match the tags written in InternalWriteTo. A repeated day merges into the
          // instance already read.
          case 10: {
            if (monday_ == null) {
              Monday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Monday);
            break;
          }
          case 18: {
            if (tuesday_ == null) {
              Tuesday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Tuesday);
            break;
          }
          case 26: {
            if (wednesday_ == null) {
              Wednesday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Wednesday);
            break;
          }
          case 34: {
            if (thursday_ == null) {
              Thursday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Thursday);
            break;
          }
          case 42: {
            if (friday_ == null) {
              Friday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Friday);
            break;
          }
          case 50: {
            if (saturday_ == null) {
              Saturday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Saturday);
            break;
          }
          case 58: {
            if (sunday_ == null) {
              Sunday = new global::dralaria.driver.beltano.grpc.common.AcsDaySchedule();
            }
            input.ReadMessage(Sunday);
            break;
          }
        }
      }
    }
  }
  /// <summary>
  /// Holds a schedule made of any number of AcsWeekFull entries in order, plus one optional
  /// AcsScheduleBase. Unlike in the other two types, its list field is never null; it is simply
  /// empty when no weeks are set.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class AcsWeekScheduleFull : pb::IMessage<AcsWeekScheduleFull>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<AcsWeekScheduleFull> _parser = new pb::MessageParser<AcsWeekScheduleFull>(() => new AcsWeekScheduleFull());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AcsWeekScheduleFull> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[109]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsWeekScheduleFull() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsWeekScheduleFull(AcsWeekScheduleFull other) : this() {
      // The list is never null, so it is copied without a null check.
      weeks_ = other.weeks_.Clone();
      base_ = other.base_ != null ? other.base_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsWeekScheduleFull Clone() {
      return new AcsWeekScheduleFull(this);
    }

    /// <summary>Field number for the "weeks" field.</summary>
    public const int WeeksFieldNumber = 1;
    /// <summary>
    /// Codec for the repeated field, built with tag 10 (field 1, wire type 2) and
    /// AcsWeekFull.Parser. Write, size and read all share it, so the three agree on the encoding.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.AcsWeekFull> _repeated_weeks_codec
        = pb::FieldCodec.ForMessage(10, global::dralaria.driver.beltano.grpc.common.AcsWeekFull.Parser);
    /// <summary>
    /// The list is readonly and has no setter. Callers change its contents through Weeks but can
    /// never swap the list or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.AcsWeekFull> weeks_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.AcsWeekFull>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.AcsWeekFull> Weeks {
      get { return weeks_; }
    }

    /// <summary>Field number for the "base" field.</summary>
    public const int BaseFieldNumber = 2;
    /// <summary>
    /// Null means absent, as in AcsDaySchedule. A week schedule therefore carries its own base
    /// separately from the bases inside each day.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.AcsScheduleBase base_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsScheduleBase Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AcsWeekScheduleFull);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AcsWeekScheduleFull other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the counts and then the elements in order, so the same
      // weeks in a different order are unequal.
      if(!weeks_.Equals(other.weeks_)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list is always hashed, even when empty, because it is never null.
      hash ^= weeks_.GetHashCode();
      if (base_ != null) hash ^= Base.GetHashCode();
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
      // Writes each week as its own tag-10 entry, one after another in list order. An empty list
      // writes nothing.
      weeks_.WriteTo(ref output, _repeated_weeks_codec);
      if (base_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Base);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Sums the tag, length prefix and body for every week through the same codec. The result is
      // zero for an empty list.
      size += weeks_.CalculateSize(_repeated_weeks_codec);
      if (base_ != null) {
        // Counted only when Base is set, matching the guarded write of tag 18.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AcsWeekScheduleFull other) {
      if (other == null) {
        return;
      }
      // Weeks from other are appended after the existing ones rather than merged by position. For
      // example, merging two schedules of 2 weeks each leaves 4 weeks.
      weeks_.Add(other.weeks_);
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::dralaria.driver.beltano.grpc.common.AcsScheduleBase();
        }
        Base.MergeFrom(other.Base);
      }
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
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 occurrence parses one AcsWeekFull and appends it, so the list order
            // follows the order of entries on the wire.
            weeks_.AddEntriesFrom(ref input, _repeated_weeks_codec);
            break;
          }
          // Unlike weeks, the base is singular, so a repeated tag 18 merges into the same
          // AcsScheduleBase.
          case 18: {
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.AcsScheduleBase();
            }
            input.ReadMessage(Base);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
