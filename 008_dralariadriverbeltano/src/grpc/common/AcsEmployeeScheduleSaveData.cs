/*
 * Defines two protobuf messages for employee schedule data. AcsEmployeeScheduleSaveData carries
 * begin and end Timestamps, a NullableString description and a Uuid employee id.
 * AcsEmployeeSchedule pairs a Uuid id with a nested AcsEmployeeScheduleSaveData in its base field.
 * Each class reads the wire format in InternalMergeFrom, writes it in InternalWriteTo and sizes it
 * in CalculateSize, and those three must agree on the same tags. Every field is a sub-message, so
 * null means absent: an absent field is skipped on write and stays null on read unless its tag
 * arrives.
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
///* Объект, используемый изменения расписания пользователя
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class AcsEmployeeScheduleSaveData : pb::IMessage<AcsEmployeeScheduleSaveData>
    , pb::IMessage
    , global::System.IEquatable<AcsEmployeeScheduleSaveData>
    , pb::IDeepCloneable<AcsEmployeeScheduleSaveData>
    , pb::IBufferMessage
{
    /// <summary>
    /// The factory hands the parser a fresh empty instance, and ParseFrom then fills it through
    /// MergeFrom, so parsing never starts from shared state.
    /// </summary>
    private static readonly pb::MessageParser<AcsEmployeeScheduleSaveData> _parser = new pb::MessageParser<AcsEmployeeScheduleSaveData>(() => new AcsEmployeeScheduleSaveData());
    /// <summary>
    /// Holds fields whose tags this class does not recognise. InternalWriteTo writes them back
    /// after the known fields, so a parse followed by a write keeps them.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public static pb::MessageParser<AcsEmployeeScheduleSaveData> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 95 is this message's position in the CommonReflection file descriptor, and
      // AcsEmployeeSchedule uses the next position, 96. Both indexes must match the descriptor's
      // message order, or reflection and JSON formatting will describe the wrong type.
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[95]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public AcsEmployeeScheduleSaveData() {
    }

    /// <summary>
    /// Each present sub-message is replaced by its own Clone() rather than shared, so changing a
    /// field of the copy's BeginDate does not reach the source.
    /// </summary>
    public AcsEmployeeScheduleSaveData(AcsEmployeeScheduleSaveData other) : this() {
      beginDate_ = other.beginDate_ != null ? other.beginDate_.Clone() : null;
      endDate_ = other.endDate_ != null ? other.endDate_.Clone() : null;
      description_ = other.description_ != null ? other.description_.Clone() : null;
      employeeId_ = other.employeeId_ != null ? other.employeeId_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public AcsEmployeeScheduleSaveData Clone() {
      return new AcsEmployeeScheduleSaveData(this);
    }

    /// <summary>Field number for the "beginDate" field.</summary>
    public const int BeginDateFieldNumber = 1;
    private global::Google.Protobuf.WellKnownTypes.Timestamp beginDate_;
    /// <summary>
    /// The setter stores the reference without a null check. Assigning null marks the field absent,
    /// so CalculateSize, InternalWriteTo and GetHashCode then skip it.
    /// </summary>
    public global::Google.Protobuf.WellKnownTypes.Timestamp BeginDate {
      get { return beginDate_; }
      set {
        beginDate_ = value;
      }
    }

    /// <summary>Field number for the "endDate" field.</summary>
    public const int EndDateFieldNumber = 2;
    private global::Google.Protobuf.WellKnownTypes.Timestamp endDate_;
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndDate {
      get { return endDate_; }
      set {
        endDate_ = value;
      }
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.NullableString description_;
    public global::dralaria.driver.beltano.grpc.common.NullableString Description {
      get { return description_; }
      set {
        description_ = value;
      }
    }

    /// <summary>Field number for the "employeeId" field.</summary>
    public const int EmployeeIdFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.Uuid employeeId_;
    public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeId {
      get { return employeeId_; }
      set {
        employeeId_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AcsEmployeeScheduleSaveData);
    }

    /// <summary>
    /// Sub-messages are compared with the static object.Equals, so two nulls count as equal, while
    /// null against a present value does not.
    /// </summary>
    public bool Equals(AcsEmployeeScheduleSaveData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(BeginDate, other.BeginDate)) return false;
      if (!object.Equals(EndDate, other.EndDate)) return false;
      if (!object.Equals(Description, other.Description)) return false;
      if (!object.Equals(EmployeeId, other.EmployeeId)) return false;
      // With two arguments this resolves to the static object.Equals, so two messages that both
      // have no unknown fields still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The hash starts at 1 and XORs in the hash of each present field, which keeps it consistent
    /// with Equals, since absent fields add nothing on either side.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (beginDate_ != null) hash ^= BeginDate.GetHashCode();
      if (endDate_ != null) hash ^= EndDate.GetHashCode();
      if (description_ != null) hash ^= Description.GetHashCode();
      if (employeeId_ != null) hash ^= EmployeeId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes through WriteRawMessage, which reaches InternalWriteTo with a buffer-based context.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (beginDate_ != null) {
        // Tag 10 is field 1 with wire type 2, length-delimited (1 << 3 | 2). Tags 18, 26 and 34
        // follow the same rule for fields 2, 3 and 4, and InternalMergeFrom must use the same
        // values.
        output.WriteRawTag(10);
        output.WriteMessage(BeginDate);
      }
      if (endDate_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(EndDate);
      }
      if (description_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Description);
      }
      if (employeeId_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(EmployeeId);
      }
      // Unknown fields are written last and kept as raw bytes, so they keep the order in which
      // they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// When this message is nested, CalculateSize supplies its length prefix, so it must count
    /// exactly what InternalWriteTo emits.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (beginDate_ != null) {
        // The 1 is the single tag byte, which is enough for any field number up to 15.
        // ComputeMessageSize adds the length varint and the body; for example, a body of 12 bytes
        // gives 1 + 1 + 12 = 14.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BeginDate);
      }
      if (endDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndDate);
      }
      if (description_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Description);
      }
      if (employeeId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored. Present sub-messages are merged field by field into existing
    /// ones instead of replacing them, and a missing target is created empty first, so fields
    /// already set here survive unless the other message overrides them.
    /// </summary>
    public void MergeFrom(AcsEmployeeScheduleSaveData other) {
      if (other == null) {
        return;
      }
      if (other.beginDate_ != null) {
        if (beginDate_ == null) {
          BeginDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        BeginDate.MergeFrom(other.BeginDate);
      }
      if (other.endDate_ != null) {
        if (endDate_ == null) {
          EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndDate.MergeFrom(other.EndDate);
      }
      if (other.description_ != null) {
        if (description_ == null) {
          Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Description.MergeFrom(other.Description);
      }
      if (other.employeeId_ != null) {
        if (employeeId_ == null) {
          EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        EmployeeId.MergeFrom(other.EmployeeId);
      }
      // Appends the other message's unknown fields to this one's and creates the set only when one
      // side has entries.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Fields are merged into the current instance rather than reset, so parsing into a used object
    /// keeps any values the stream does not mention.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input, and sends each field to its
    /// sub-message or to the unknown set.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 closes a group. Returning here hands control back to the caller that opened
        // the group instead of misreading its end marker as a field.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with another wire
            // type, is stored in the unknown set rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If field 1 appears twice, the second read merges into the Timestamp that the first
          // read created, as the protobuf rule for repeated embedded messages requires.
          case 10: {
            if (beginDate_ == null) {
              BeginDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(BeginDate);
            break;
          }
          case 18: {
            if (endDate_ == null) {
              EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EndDate);
            break;
          }
          case 26: {
            if (description_ == null) {
              Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Description);
            break;
          }
          case 34: {
            if (employeeId_ == null) {
              EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeId);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Identifies a saved schedule by its own Uuid and wraps the editable schedule data as a nested
  /// message.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class AcsEmployeeSchedule : pb::IMessage<AcsEmployeeSchedule>
    , pb::IMessage
    , global::System.IEquatable<AcsEmployeeSchedule>
    , pb::IDeepCloneable<AcsEmployeeSchedule>
    , pb::IBufferMessage
{
    private static readonly pb::MessageParser<AcsEmployeeSchedule> _parser = new pb::MessageParser<AcsEmployeeSchedule>(() => new AcsEmployeeSchedule());
    private pb::UnknownFieldSet _unknownFields;

    public static pb::MessageParser<AcsEmployeeSchedule> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[96]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public AcsEmployeeSchedule() {
    }

    /// <summary>
    /// Clones both id and base, and the base clone copies its four sub-messages in turn, so the
    /// whole tree is copied.
    /// </summary>
    public AcsEmployeeSchedule(AcsEmployeeSchedule other) : this() {
      id_ = other.id_ != null ? other.id_.Clone() : null;
      base_ = other.base_ != null ? other.base_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public AcsEmployeeSchedule Clone() {
      return new AcsEmployeeSchedule(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.Uuid id_;
    public global::dralaria.driver.beltano.grpc.common.Uuid Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "base" field.</summary>
    public const int BaseFieldNumber = 2;
    /// <summary>
    /// The base field holds a full AcsEmployeeScheduleSaveData. Equality, hashing, sizing and
    /// merging all delegate to that class's own methods.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.AcsEmployeeScheduleSaveData base_;
    public global::dralaria.driver.beltano.grpc.common.AcsEmployeeScheduleSaveData Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AcsEmployeeSchedule);
    }

    /// <summary>
    /// Base is compared through AcsEmployeeScheduleSaveData.Equals, so two schedules are equal only
    /// when every nested field and their unknown fields match.
    /// </summary>
    public bool Equals(AcsEmployeeSchedule other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Id, other.Id)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id_ != null) hash ^= Id.GetHashCode();
      if (base_ != null) hash ^= Base.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tag 10 writes field 1 (id), and tag 18 writes field 2 (base) as a length-delimited message
    /// whose length comes from its CalculateSize.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (id_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Id);
      }
      if (base_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Base);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// For example, a present id of 18 bytes with base absent gives 1 + 1 + 18 = 20, and no bytes
    /// are counted for base.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
      }
      if (base_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(AcsEmployeeSchedule other) {
      if (other == null) {
        return;
      }
      if (other.id_ != null) {
        if (id_ == null) {
          Id = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        Id.MergeFrom(other.Id);
      }
      // Merging base recurses into AcsEmployeeScheduleSaveData.MergeFrom, so a partial base in the
      // other message updates only the nested fields it carries.
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::dralaria.driver.beltano.grpc.common.AcsEmployeeScheduleSaveData();
        }
        Base.MergeFrom(other.Base);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Follows the same loop as the save data parser: it stops at the end of input or on an
    /// end-group tag, and it keeps unknown tags.
    /// </summary>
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
            if (id_ == null) {
              Id = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(Id);
            break;
          }
          // A base that arrives in several pieces is merged into one AcsEmployeeScheduleSaveData,
          // whose own InternalMergeFrom reads the nested fields.
          case 18: {
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.AcsEmployeeScheduleSaveData();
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
