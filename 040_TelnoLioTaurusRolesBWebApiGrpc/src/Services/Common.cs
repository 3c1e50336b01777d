/*
 * Defines three protobuf message classes for search terms: a span of two calendar dates, a span of
 * two times of day, and a value that holds either a date span or a different entry type. Each
 * class serializes itself through its IBufferMessage methods, so WriteTo and
 * MergeFrom(CodedInputStream) pass the stream to the library, and the library calls
 * InternalWriteTo or InternalMergeFrom. Fields the class does not recognise are kept in
 * _unknownFields and written back out after the known fields, so they survive a parse-then-write
 * round trip. The date-or-entry class stores its two alternatives in one shared slot with a case
 * marker, so at most one of them is set at a time.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;

/// <summary>
/// Message with two optional Google.Type.Date sub-messages. A null reference means the field is
/// absent, and an absent field is neither written nor counted in size, equality or hash.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class DateSearchTermEntry : global::Google.Protobuf.IMessage<DateSearchTermEntry>, global::Google.Protobuf.IMessage, global::System.IEquatable<DateSearchTermEntry>, global::Google.Protobuf.IDeepCloneable<DateSearchTermEntry>, global::Google.Protobuf.IBufferMessage {
    /// <summary>
    /// A single shared parser whose factory creates a fresh empty instance for each parse, so
    /// Parser.ParseFrom fills a new object instead of reusing one.
    /// </summary>
    private static readonly global::Google.Protobuf.MessageParser<DateSearchTermEntry> _parser = new global::Google.Protobuf.MessageParser<DateSearchTermEntry>(() => new DateSearchTermEntry());
    /// <summary>
    /// Holds tags that InternalMergeFrom did not recognise. It stays null until the first unknown
    /// tag or merge produces some.
    /// </summary>
    private global::Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<DateSearchTermEntry> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // The index must match this message's position in the list of message types in the file
      // descriptor, or reflection and JSON formatting would describe the wrong type.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.CommonReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateSearchTermEntry() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateSearchTermEntry(DateSearchTermEntry other) : this() {
      // Copies deeply. Each present Date is cloned, so editing the copy's From or To never changes
      // the source, and a null in the source stays null.
      from_ = other.from_ != null ? other.from_.Clone() : null;
      to_ = other.to_ != null ? other.to_.Clone() : null;
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateSearchTermEntry Clone() {
      // Routes through the copy constructor, so Clone gives the same deep copy, unknown fields
      // included.
      return new DateSearchTermEntry(this);
    }

    /// <summary>Field number for the "from" field.</summary>
    public const int FromFieldNumber = 1;
    /// <summary>
    /// Field 1 on the wire. It is null until it is set, parsed or merged.
    /// </summary>
    private global::Google.Type.Date from_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Type.Date From {
      get { return from_; }
      set {
        // Accepts null with no check. Setting null makes the field absent, so the next write
        // leaves tag 10 out.
        from_ = value;
      }
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 2;
    private global::Google.Type.Date to_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Type.Date To {
      get { return to_; }
      set {
        to_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DateSearchTermEntry);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DateSearchTermEntry other) {
      // A null argument, or one that was not this type in the object overload, gives false. The
      // same reference gives true without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles both sides being null, so two entries that both lack From compare
      // equal here, and Date's own Equals compares the values.
      if (!object.Equals(From, other.From)) return false;
      if (!object.Equals(To, other.To)) return false;
      // Unknown fields also count, so two messages with equal dates still differ if one kept an
      // extra unrecognised tag.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present part only, so an entry with no fields and
      // no unknowns hashes to 1.
      int hash = 1;
      if (from_ != null) hash ^= From.GetHashCode();
      if (to_ != null) hash ^= To.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Gives the JSON diagnostic form. DebuggerDisplay with nq shows this string in the debugger
      // without surrounding quotes.
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // The library writes through the IBufferMessage path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
      if (from_ != null) {
        // Tag 10 is field number 1 shifted left by three bits, OR'd with wire type 2
        // (length-delimited), that is (1 << 3) | 2. WriteMessage then writes a length prefix
        // followed by the Date's bytes.
        output.WriteRawTag(10);
        output.WriteMessage(From);
      }
      if (to_ != null) {
        // Tag 18 is (2 << 3) | 2: field 2, length-delimited. From is always written before To.
        output.WriteRawTag(18);
        output.WriteMessage(To);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after the known fields, in the order they were collected.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (from_ != null) {
        // One byte covers the tag, since tags 10 and 18 each fit in a single varint byte.
        // ComputeMessageSize adds the length prefix and the Date's body, so this must agree byte
        // for byte with InternalWriteTo.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(From);
      }
      if (to_ != null) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(To);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DateSearchTermEntry other) {
      // Merging from null is a no-op and throws nothing.
      if (other == null) {
        return;
      }
      if (other.from_ != null) {
        // A Date is created only when the other side has one. The existing Date is then merged
        // field by field, not replaced, so a From already held here is updated in place and not
        // swapped for a new reference.
        if (from_ == null) {
          From = new global::Google.Type.Date();
        }
        From.MergeFrom(other.From);
      }
      if (other.to_ != null) {
        if (to_ == null) {
          To = new global::Google.Type.Date();
        }
        To.MergeFrom(other.To);
      }
      // Combines both unknown sets. The result can still be null if neither side had any.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
      // The library fills this instance through InternalMergeFrom. Existing values are merged
      // into, not cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order and may repeat.
      while ((tag = input.ReadTag()) != 0)
      {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored together with its payload, so newer senders'
            // fields are passed on and not lost.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears twice, the second payload merges into the Date created for the
            // first, and does not replace it.
            if (from_ == null) {
              From = new global::Google.Type.Date();
            }
            input.ReadMessage(From);
            break;
          }
          case 18: {
            // Same merge-on-repeat rule as From, for field 2.
            if (to_ == null) {
              To = new global::Google.Type.Date();
            }
            input.ReadMessage(To);
            break;
          }
        }
      }
    }
  }

/// <summary>
/// Message whose "kind" oneof holds either an AssignedSearchTermEntry (field 1) or a
/// DateSearchTermEntry range (field 2), or neither. Both alternatives live in kind_, and kindCase_
/// records which one is set.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class DateValueSearchTermEntry :
    IMessage<DateValueSearchTermEntry>, IMessage, IEquatable<DateValueSearchTermEntry>, IDeepCloneable<DateValueSearchTermEntry>, IBufferMessage
  {
    private static readonly MessageParser<DateValueSearchTermEntry> _parser =
      new MessageParser<DateValueSearchTermEntry>(() => new DateValueSearchTermEntry());

    private UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<DateValueSearchTermEntry> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Position 5 in the file descriptor's message list. It must stay aligned with the order of
      // the message types.
      get { return CommonReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateValueSearchTermEntry() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateValueSearchTermEntry(DateValueSearchTermEntry other) : this() {
      // Only the active alternative is cloned. With case None nothing is copied, and the copy
      // starts with case None as well.
      switch (other.KindCase) {
        case KindOneofCase.Assigned:
          Assigned = other.Assigned.Clone();
          break;
        case KindOneofCase.Range:
          Range = other.Range.Clone();
          break;
      }

      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateValueSearchTermEntry Clone() {
      return new DateValueSearchTermEntry(this);
    }

    /// <summary>Field number for the "assigned" field.</summary>
    public const int AssignedFieldNumber = 1;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AssignedSearchTermEntry Assigned {
      // The cast is made only when the case matches, so reading Assigned while Range is active
      // returns null instead of throwing.
      get { return kindCase_ == KindOneofCase.Assigned ? (AssignedSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        // Setting a value overwrites the shared slot and so drops any Range held before. Setting
        // null clears the oneof to None, even if Range was the active case.
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.Assigned;
      }
    }

    /// <summary>Field number for the "range" field.</summary>
    public const int RangeFieldNumber = 2;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DateSearchTermEntry Range {
      get { return kindCase_ == KindOneofCase.Range ? (DateSearchTermEntry) kind_ : null; }
      set {
        kind_ = value;
        kindCase_ = value == null ? KindOneofCase.None : KindOneofCase.Range;
      }
    }

    /// <summary>
    /// Shared storage for whichever alternative is active. It is only read through a getter that
    /// checks kindCase_ first.
    /// </summary>
    private object kind_;
    /// <summary>Enum of possible cases for the "kind" oneof.</summary>
    public enum KindOneofCase {
      None = 0,
      Assigned = 1,
      Range = 2,
    }
    private KindOneofCase kindCase_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public KindOneofCase KindCase {
      get { return kindCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearKind() {
      // Resets both the case and the slot, so neither getter returns an object afterwards.
      kindCase_ = KindOneofCase.None;
      kind_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DateValueSearchTermEntry);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DateValueSearchTermEntry other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The getters return null for the inactive case, so these comparisons are null-safe.
      // Checking KindCase then catches the case where both objects return null for both getters
      // but their markers differ.
      if (!object.Equals(Assigned, other.Assigned)) return false;
      if (!object.Equals(Range, other.Range)) return false;
      if (KindCase != other.KindCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active alternative contributes. XORing in the case number (1 or 2) keeps an empty
      // oneof, which hashes with 0, apart from a set one.
      if (kindCase_ == KindOneofCase.Assigned) hash ^= Assigned.GetHashCode();
      if (kindCase_ == KindOneofCase.Range) hash ^= Range.GetHashCode();
      hash ^= (int) kindCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
      // At most one of the two tags is written, since kindCase_ can match only one branch. Tag 10
      // is (1 << 3) | 2 and tag 18 is (2 << 3) | 2.
      if (kindCase_ == KindOneofCase.Assigned) {
        output.WriteRawTag(10);
        output.WriteMessage(Assigned);
      }
      if (kindCase_ == KindOneofCase.Range) {
        output.WriteRawTag(18);
        output.WriteMessage(Range);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Mirrors InternalWriteTo: one tag byte plus the length-prefixed size, for the active branch
      // only.
      if (kindCase_ == KindOneofCase.Assigned) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Assigned);
      }
      if (kindCase_ == KindOneofCase.Range) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Range);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DateValueSearchTermEntry other) {
      if (other == null) {
        return;
      }
      // The incoming case wins. If this holds Range and other holds Assigned, the Assigned getter
      // here returns null, so a new entry is created, and the setter replaces Range before other's
      // values are merged in.
      switch (other.KindCase) {
        case KindOneofCase.Assigned:
          if (Assigned == null) {
            Assigned = new AssignedSearchTermEntry();
          }
          // When both sides already hold Assigned, the values merge into the existing object,
          // keeping fields that other leaves unset.
          Assigned.MergeFrom(other.Assigned);
          break;
        case KindOneofCase.Range:
          if (Range == null) {
            Range = new DateSearchTermEntry();
          }
          Range.MergeFrom(other.Range);
          break;
      }
      // Unknown fields merge however the oneof cases compare.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
      // Fills this instance through InternalMergeFrom. The current oneof value may be merged into
      // or replaced, depending on the incoming tags.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input. If the stream holds both tags, the
      // last one read decides the final case.
      while ((tag = input.ReadTag()) != 0)
      {
      switch(tag) {
          default:
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A new builder is used on every tag. Existing content is copied in only when the case
            // already matches, so a repeated field 1 accumulates, while field 1 after field 2
            // drops the Range completely.
            AssignedSearchTermEntry subBuilder = new AssignedSearchTermEntry();
            if (kindCase_ == KindOneofCase.Assigned) {
              subBuilder.MergeFrom(Assigned);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter also moves kindCase_ to Assigned.
            Assigned = subBuilder;
            break;
          }
          case 18: {
            // Same rule for field 2: an earlier Range is merged into the builder, and an earlier
            // Assigned is discarded.
            DateSearchTermEntry subBuilder = new DateSearchTermEntry();
            if (kindCase_ == KindOneofCase.Range) {
              subBuilder.MergeFrom(Range);
            }
            input.ReadMessage(subBuilder);
            // The setter switches the case to Range and overwrites the shared slot.
            Range = subBuilder;
            break;
          }
        }
      }
    }
  }

/// <summary>
/// Message with two optional Google.Type.TimeOfDay sub-messages, laid out on the wire exactly like
/// the date span: field 1 is From, field 2 is To, and null means absent.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class TimeOfDaySearchTermEntry :
    IMessage<TimeOfDaySearchTermEntry>, IMessage, IEquatable<TimeOfDaySearchTermEntry>,
    IDeepCloneable<TimeOfDaySearchTermEntry>, IBufferMessage
  {
    private static readonly MessageParser<TimeOfDaySearchTermEntry> _parser =
      new MessageParser<TimeOfDaySearchTermEntry>(() => new TimeOfDaySearchTermEntry());

    private UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<TimeOfDaySearchTermEntry> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Position 6 in the file descriptor's message list. It is used by reflection and by the JSON
      // formatting in ToString.
      get { return CommonReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TimeOfDaySearchTermEntry() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TimeOfDaySearchTermEntry(TimeOfDaySearchTermEntry other) : this() {
      // Clones each present TimeOfDay, so the copy shares no sub-message objects with the source.
      from_ = other.from_ != null ? other.from_.Clone() : null;
      to_ = other.to_ != null ? other.to_.Clone() : null;
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TimeOfDaySearchTermEntry Clone() {
      return new TimeOfDaySearchTermEntry(this);
    }

    /// <summary>Field number for the "from" field.</summary>
    public const int FromFieldNumber = 1;
    private global::Google.Type.TimeOfDay from_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Type.TimeOfDay From {
      get { return from_; }
      // There is no null check, and null makes From absent on the next write.
      set { from_ = value; }
    }

    /// <summary>Field number for the "to" field.</summary>
    public const int ToFieldNumber = 2;
    private global::Google.Type.TimeOfDay to_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Type.TimeOfDay To {
      get { return to_; }
      set { to_ = value; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TimeOfDaySearchTermEntry);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(TimeOfDaySearchTermEntry other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the TimeOfDay values through their own Equals, and treats two missing values as
      // equal.
      if (!object.Equals(From, other.From)) return false;
      if (!object.Equals(To, other.To)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // XOR of the hashes of the present parts, seeded with 1. An instance with nothing set hashes
      // to 1.
      if (from_ != null) hash ^= From.GetHashCode();
      if (to_ != null) hash ^= To.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
      if (from_ != null) {
        // Tag 10 marks field 1 as length-delimited. The nested TimeOfDay is written with its
        // length prefix.
        output.WriteRawTag(10);
        output.WriteMessage(From);
      }
      if (to_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(To);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (from_ != null) {
        // Each present field costs one tag byte plus its length-prefixed message size. This must
        // match what InternalWriteTo emits.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(From);
      }
      if (to_ != null) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(To);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(TimeOfDaySearchTermEntry other) {
      if (other == null) {
        return;
      }
      // Only fields present in other change this instance. An existing TimeOfDay is merged into,
      // not replaced.
      if (other.from_ != null) {
        if (from_ == null) {
          From = new global::Google.Type.TimeOfDay();
        }
        From.MergeFrom(other.From);
      }
      if (other.to_ != null) {
        if (to_ == null) {
          To = new global::Google.Type.TimeOfDay();
        }
        To.MergeFrom(other.To);
      }
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
      uint tag;
      // Stops when ReadTag returns 0. Unrecognised tags go to _unknownFields through the default
      // branch.
      while ((tag = input.ReadTag()) != 0)
      {
      switch(tag) {
          default:
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 merges into the TimeOfDay that is already present, so later
            // payloads override only the subfields they carry.
            if (from_ == null) {
              From = new global::Google.Type.TimeOfDay();
            }
            input.ReadMessage(From);
            break;
          }
          case 18: {
            if (to_ == null) {
              To = new global::Google.Type.TimeOfDay();
            }
            input.ReadMessage(To);
            break;
          }
        }
      }
    }
  }
