/*
 * Holds the filter, paging and sorting parameters of a request for events, and converts them to
 * and from the Protocol Buffers binary wire format. Callers set the scalar, timestamp and
 * nested-message properties and add items to the repeated lists. WriteTo and CalculateSize then
 * walk the fields in ascending field number, skipping any scalar left at its default and any
 * message left null. Parsing goes the other way: MergeFrom on a stream reads tag after tag into
 * the same instance, so reading into a non-empty message merges rather than replaces. Tags not
 * recognised here are kept in an unknown-field set and written back out, so that data survives a
 * round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  /// <summary>
  /// запрос для фильтрации событий
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetFilteredEventsRequest : pb::IMessage<GetFilteredEventsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory yields a fresh, empty request each time; the parsed bytes are
    /// then read into that instance through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetFilteredEventsRequest> _parser = new pb::MessageParser<GetFilteredEventsRequest>(() => new GetFilteredEventsRequest());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in; writing, sizing and
    /// hashing test for null before touching it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public static pb::MessageParser<GetFilteredEventsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type by its index in the message list of the generated reflection descriptor,
      // so the index must agree with the order in which that descriptor lists its messages.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[27]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that forwards to the static Descriptor, so code working through
      // IMessage gets the same descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public GetFilteredEventsRequest() {
    }

    /// <summary>
    /// Deep copy. Scalars and enums are copied by value. The two timestamps and the NullableBool
    /// are cloned only when present, so a null stays null. Every repeated list is cloned, so later
    /// edits to either instance's lists don't show in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public GetFilteredEventsRequest(GetFilteredEventsRequest other) : this() {
      fromMessageId_ = other.fromMessageId_;
      fromDateTime_ = other.fromDateTime_ != null ? other.fromDateTime_.Clone() : null;
      toDateTime_ = other.toDateTime_ != null ? other.toDateTime_.Clone() : null;
      msgTypes_ = other.msgTypes_.Clone();
      msgSubTypes_ = other.msgSubTypes_.Clone();
      deviceIds_ = other.deviceIds_.Clone();
      subjectIds_ = other.subjectIds_.Clone();
      subjectType_ = other.subjectType_;
      pageNumber_ = other.pageNumber_;
      pageSize_ = other.pageSize_;
      sortedColumn_ = other.sortedColumn_;
      sortOrder_ = other.sortOrder_;
      isShowEventsWithRelatedData_ = other.isShowEventsWithRelatedData_;
      subjectIds2_ = other.subjectIds2_.Clone();
      subjectType2_ = other.subjectType2_;
      isShowRemovedEmployes_ = other.isShowRemovedEmployes_ != null ? other.isShowRemovedEmployes_.Clone() : null;
      isEmptyConsider_ = other.isEmptyConsider_;
      isReturnLogCount_ = other.isReturnLogCount_;
      // Unknown fields are copied as well, so a clone serializes to the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public GetFilteredEventsRequest Clone() {
      return new GetFilteredEventsRequest(this);
    }

    /// <summary>Field number for the "fromMessageId" field.</summary>
    public const int FromMessageIdFieldNumber = 1;
    /// <summary>
    /// Int64 field written as a varint under tag 8 (field 1 times 8 plus wire type 0); a value of 0
    /// is the default and is not written.
    /// </summary>
    private long fromMessageId_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public long FromMessageId {
      get { return fromMessageId_; }
      set {
        fromMessageId_ = value;
      }
    }

    /// <summary>Field number for the "fromDateTime" field.</summary>
    public const int FromDateTimeFieldNumber = 2;
    /// <summary>
    /// Null means not set; any non-null value, even one holding the epoch, is serialized under tag
    /// 18.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromDateTime_;

    /// <summary>
    /// дата и время, начиная с которого ищутся события (вместе с событием для данного времени)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromDateTime {
      get { return fromDateTime_; }
      set {
        fromDateTime_ = value;
      }
    }

    /// <summary>Field number for the "toDateTime" field.</summary>
    public const int ToDateTimeFieldNumber = 3;
    /// <summary>
    /// Same presence rule as FromDateTime: null leaves tag 26 out of the output.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp toDateTime_;

    /// <summary>
    /// дата и время, до (не включая) которого ищутся события
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToDateTime {
      get { return toDateTime_; }
      set {
        toDateTime_ = value;
      }
    }

    /// <summary>Field number for the "msgTypes" field.</summary>
    public const int MsgTypesFieldNumber = 4;
    /// <summary>
    /// Codec for the packed form: tag 34 is field 4 with wire type 2, so all enum values go out as
    /// one length-delimited block of varints.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.LogMsgType> _repeated_msgTypes_codec
        = pb::FieldCodec.ForEnum(34, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.LogMsgType) x);
    /// <summary>
    /// Repeated fields are readonly and exposed without a setter; callers add to or clear the
    /// existing list rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LogMsgType> msgTypes_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LogMsgType>();

    /// <summary>
    /// основные типы событий
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LogMsgType> MsgTypes {
      get { return msgTypes_; }
    }

    /// <summary>Field number for the "msgSubTypes" field.</summary>
    public const int MsgSubTypesFieldNumber = 5;
    /// <summary>
    /// Packed codec for field 5, tag 42 (5 times 8 plus 2).
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.LogMsgSubType> _repeated_msgSubTypes_codec
        = pb::FieldCodec.ForEnum(42, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.LogMsgSubType) x);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LogMsgSubType> msgSubTypes_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LogMsgSubType>();

    /// <summary>
    /// подтипы типов событий
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LogMsgSubType> MsgSubTypes {
      get { return msgSubTypes_; }
    }

    /// <summary>Field number for the "deviceIds" field.</summary>
    public const int DeviceIdsFieldNumber = 6;
    /// <summary>
    /// Messages can't be packed, so each Uuid is written as its own length-delimited entry under
    /// tag 50.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_deviceIds_codec
        = pb::FieldCodec.ForMessage(50, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> deviceIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();

    /// <summary>
    /// идентификаторы источников событий
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> DeviceIds {
      get { return deviceIds_; }
    }

    /// <summary>Field number for the "subjectIds" field.</summary>
    public const int SubjectIdsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7, length-delimited; items are written one by one, like DeviceIds.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_subjectIds_codec
        = pb::FieldCodec.ForMessage(58, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> subjectIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> SubjectIds {
      get { return subjectIds_; }
    }

    /// <summary>Field number for the "subjectType" field.</summary>
    public const int SubjectTypeFieldNumber = 8;
    /// <summary>
    /// Starts at LogSubjectType.User, the value that writing, sizing, hashing and merging treat as
    /// the default and skip, so on the wire an explicit User looks the same as an unset field.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.LogSubjectType subjectType_ = global::dralaria.driver.beltano.grpc.common.LogSubjectType.User;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::dralaria.driver.beltano.grpc.common.LogSubjectType SubjectType {
      get { return subjectType_; }
      set {
        subjectType_ = value;
      }
    }

    /// <summary>Field number for the "pageNumber" field.</summary>
    public const int PageNumberFieldNumber = 9;
    /// <summary>
    /// Int32 under tag 72, not written when 0. No range check is made, so a negative number is
    /// encoded as a ten-byte varint.
    /// </summary>
    private int pageNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public int PageNumber {
      get { return pageNumber_; }
      set {
        pageNumber_ = value;
      }
    }

    /// <summary>Field number for the "pageSize" field.</summary>
    public const int PageSizeFieldNumber = 10;
    /// <summary>
    /// Tag 80; no bounds are applied here, so 0 serves both as "not set" and as a literal zero.
    /// </summary>
    private int pageSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public int PageSize {
      get { return pageSize_; }
      set {
        pageSize_ = value;
      }
    }

    /// <summary>Field number for the "sortedColumn" field.</summary>
    public const int SortedColumnFieldNumber = 11;
    /// <summary>
    /// Unknown is the default that every serialization and merge method compares against and skips.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn sortedColumn_ = global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn SortedColumn {
      get { return sortedColumn_; }
      set {
        sortedColumn_ = value;
      }
    }

    /// <summary>Field number for the "sortOrder" field.</summary>
    public const int SortOrderFieldNumber = 12;
    /// <summary>
    /// Asc is the default, so a request asking for ascending order sends no tag 96 at all.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.SortOrder sortOrder_ = global::dralaria.driver.beltano.grpc.common.SortOrder.Asc;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::dralaria.driver.beltano.grpc.common.SortOrder SortOrder {
      get { return sortOrder_; }
      set {
        sortOrder_ = value;
      }
    }

    /// <summary>Field number for the "isShowEventsWithRelatedData" field.</summary>
    public const int IsShowEventsWithRelatedDataFieldNumber = 13;
    /// <summary>
    /// Bool under tag 104; only true is written, taking two bytes in all (tag plus one value byte).
    /// </summary>
    private bool isShowEventsWithRelatedData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public bool IsShowEventsWithRelatedData {
      get { return isShowEventsWithRelatedData_; }
      set {
        isShowEventsWithRelatedData_ = value;
      }
    }

    /// <summary>Field number for the "subjectIds2" field.</summary>
    public const int SubjectIds2FieldNumber = 14;
    /// <summary>
    /// Tag 114 is field 14 with wire type 2, still a single byte because fields numbered up to 15
    /// fit a one-byte tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_subjectIds2_codec
        = pb::FieldCodec.ForMessage(114, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> subjectIds2_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();
    /// <summary>
    /// идентификаторы объекта события
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> SubjectIds2 {
      get { return subjectIds2_; }
    }

    /// <summary>Field number for the "subjectType2" field.</summary>
    public const int SubjectType2FieldNumber = 15;
    /// <summary>
    /// Tag 120 is 15 times 8 plus 0, the last field whose tag fits in one byte.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.LogSubjectType subjectType2_ = global::dralaria.driver.beltano.grpc.common.LogSubjectType.User;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::dralaria.driver.beltano.grpc.common.LogSubjectType SubjectType2 {
      get { return subjectType2_; }
      set {
        subjectType2_ = value;
      }
    }

    /// <summary>Field number for the "isShowRemovedEmployes" field.</summary>
    public const int IsShowRemovedEmployesFieldNumber = 16;
    /// <summary>
    /// A nested message rather than a plain bool, so null (absent) differs from a present message
    /// holding false. Its tag is 16 times 8 plus 2, which is 130 and takes two varint bytes.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableBool isShowRemovedEmployes_;
    /// <summary>
    /// логическое значение, отображать ли удалённых из системы сотрудников
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsShowRemovedEmployes {
      get { return isShowRemovedEmployes_; }
      set {
        isShowRemovedEmployes_ = value;
      }
    }

    /// <summary>Field number for the "isEmptyConsider" field.</summary>
    public const int IsEmptyConsiderFieldNumber = 17;
    /// <summary>
    /// Field 17, tag 136, written as the two bytes 136 and 1; only true is sent.
    /// </summary>
    private bool isEmptyConsider_;
    /// <summary>
    /// флаг, определяющий, следует ли при фильтрации, в случае, указания пустого списка значений для
    /// параметра FilterCompositeIds, отменить этот фильтр
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public bool IsEmptyConsider {
      get { return isEmptyConsider_; }
      set {
        isEmptyConsider_ = value;
      }
    }

    /// <summary>Field number for the "isReturnLogCount" field.</summary>
    public const int IsReturnLogCountFieldNumber = 18;
    /// <summary>
    /// Field 18, tag 144, written as the two bytes 144 and 1; only true is sent.
    /// </summary>
    private bool isReturnLogCount_;
    /// <summary>
    /// флаг, определяющий необходимость возвращать в ответе на запрос полей
    /// LogCount - общее число событий в журнале
    /// LogCountWithFilter - число событий в журнале с учётом применённых фильтров
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public bool IsReturnLogCount {
      get { return isReturnLogCount_; }
      set {
        isReturnLogCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public override bool Equals(object other) {
      // A null or an object of another type becomes null through the as-cast, and so compares
      // unequal.
      return Equals(other as GetFilteredEventsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public bool Equals(GetFilteredEventsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference is equal without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FromMessageId != other.FromMessageId) return false;
      // object.Equals treats two nulls as equal and a null against a present timestamp as unequal,
      // which keeps "not set" distinct from any value.
      if (!object.Equals(FromDateTime, other.FromDateTime)) return false;
      if (!object.Equals(ToDateTime, other.ToDateTime)) return false;
      // Repeated lists compare element by element in order, so the same items in a different order
      // make the requests unequal.
      if(!msgTypes_.Equals(other.msgTypes_)) return false;
      if(!msgSubTypes_.Equals(other.msgSubTypes_)) return false;
      if(!deviceIds_.Equals(other.deviceIds_)) return false;
      if(!subjectIds_.Equals(other.subjectIds_)) return false;
      if (SubjectType != other.SubjectType) return false;
      if (PageNumber != other.PageNumber) return false;
      if (PageSize != other.PageSize) return false;
      if (SortedColumn != other.SortedColumn) return false;
      if (SortOrder != other.SortOrder) return false;
      if (IsShowEventsWithRelatedData != other.IsShowEventsWithRelatedData) return false;
      if(!subjectIds2_.Equals(other.subjectIds2_)) return false;
      if (SubjectType2 != other.SubjectType2) return false;
      if (!object.Equals(IsShowRemovedEmployes, other.IsShowRemovedEmployes)) return false;
      if (IsEmptyConsider != other.IsEmptyConsider) return false;
      if (IsReturnLogCount != other.IsReturnLogCount) return false;
      // Unknown fields count too: two requests that differ only in unrecognised data are not
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public override int GetHashCode() {
      // Each field that Equals compares is folded in with XOR, so equal messages yield equal
      // hashes. Scalars at their default and null messages are skipped, while the repeated lists
      // are always folded in.
      int hash = 1;
      if (FromMessageId != 0L) hash ^= FromMessageId.GetHashCode();
      if (fromDateTime_ != null) hash ^= FromDateTime.GetHashCode();
      if (toDateTime_ != null) hash ^= ToDateTime.GetHashCode();
      hash ^= msgTypes_.GetHashCode();
      hash ^= msgSubTypes_.GetHashCode();
      hash ^= deviceIds_.GetHashCode();
      hash ^= subjectIds_.GetHashCode();
      if (SubjectType != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) hash ^= SubjectType.GetHashCode();
      if (PageNumber != 0) hash ^= PageNumber.GetHashCode();
      if (PageSize != 0) hash ^= PageSize.GetHashCode();
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn.Unknown) hash ^= SortedColumn.GetHashCode();
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Asc) hash ^= SortOrder.GetHashCode();
      if (IsShowEventsWithRelatedData != false) hash ^= IsShowEventsWithRelatedData.GetHashCode();
      hash ^= subjectIds2_.GetHashCode();
      if (SubjectType2 != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) hash ^= SubjectType2.GetHashCode();
      if (isShowRemovedEmployes_ != null) hash ^= IsShowRemovedEmployes.GetHashCode();
      if (IsEmptyConsider != false) hash ^= IsEmptyConsider.GetHashCode();
      if (IsReturnLogCount != false) hash ^= IsReturnLogCount.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public override string ToString() {
      // Renders the message as JSON for debugging; the DebuggerDisplay attribute on the class
      // shows this string.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field number, each after its precomputed tag. Scalars at their
      // default, null messages and empty lists write nothing, so a fresh request with no unknown
      // fields serializes to zero bytes.
      if (FromMessageId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(FromMessageId);
      }
      if (fromDateTime_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FromDateTime);
      }
      if (toDateTime_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ToDateTime);
      }
      // The enum lists use their packed codecs; the Uuid lists write one tagged entry per item.
      msgTypes_.WriteTo(ref output, _repeated_msgTypes_codec);
      msgSubTypes_.WriteTo(ref output, _repeated_msgSubTypes_codec);
      deviceIds_.WriteTo(ref output, _repeated_deviceIds_codec);
      subjectIds_.WriteTo(ref output, _repeated_subjectIds_codec);
      if (SubjectType != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) {
        output.WriteRawTag(64);
        output.WriteEnum((int) SubjectType);
      }
      if (PageNumber != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(PageNumber);
      }
      if (PageSize != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(PageSize);
      }
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn.Unknown) {
        output.WriteRawTag(88);
        output.WriteEnum((int) SortedColumn);
      }
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Asc) {
        output.WriteRawTag(96);
        output.WriteEnum((int) SortOrder);
      }
      if (IsShowEventsWithRelatedData != false) {
        output.WriteRawTag(104);
        output.WriteBool(IsShowEventsWithRelatedData);
      }
      // Field 14 is written here, between fields 13 and 15, to keep the output in field-number
      // order.
      subjectIds2_.WriteTo(ref output, _repeated_subjectIds2_codec);
      if (SubjectType2 != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) {
        output.WriteRawTag(120);
        output.WriteEnum((int) SubjectType2);
      }
      if (isShowRemovedEmployes_ != null) {
        // Tag 130 as a varint is the byte 130 (low bits 2 plus the continuation bit) followed by
        // 1, which adds 128.
        output.WriteRawTag(130, 1);
        output.WriteMessage(IsShowRemovedEmployes);
      }
      if (IsEmptyConsider != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(IsEmptyConsider);
      }
      if (IsReturnLogCount != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(IsReturnLogCount);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte, because this size becomes the length prefix when
      // the request is written as a nested message. Each field adds its tag length (1 byte for
      // fields 1 to 15, 2 for 16 to 18) plus the value size. Example: FromMessageId = 300 is a
      // two-byte varint, so it adds 1 + 2 = 3.
      int size = 0;
      if (FromMessageId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(FromMessageId);
      }
      if (fromDateTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDateTime);
      }
      if (toDateTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToDateTime);
      }
      // Each list reports 0 when empty; a packed enum list adds its tag, its length prefix and
      // every varint.
      size += msgTypes_.CalculateSize(_repeated_msgTypes_codec);
      size += msgSubTypes_.CalculateSize(_repeated_msgSubTypes_codec);
      size += deviceIds_.CalculateSize(_repeated_deviceIds_codec);
      size += subjectIds_.CalculateSize(_repeated_subjectIds_codec);
      if (SubjectType != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SubjectType);
      }
      if (PageNumber != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageNumber);
      }
      if (PageSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageSize);
      }
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortedColumn);
      }
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Asc) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortOrder);
      }
      if (IsShowEventsWithRelatedData != false) {
        // A bool always encodes as one byte, so tag plus value is 1 + 1.
        size += 1 + 1;
      }
      size += subjectIds2_.CalculateSize(_repeated_subjectIds2_codec);
      if (SubjectType2 != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SubjectType2);
      }
      if (isShowRemovedEmployes_ != null) {
        // 2 for the two-byte tag; ComputeMessageSize adds the nested length prefix and body.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(IsShowRemovedEmployes);
      }
      if (IsEmptyConsider != false) {
        // Two-byte tag plus one byte for true.
        size += 2 + 1;
      }
      if (IsReturnLogCount != false) {
        size += 2 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public void MergeFrom(GetFilteredEventsRequest other) {
      // Merging null leaves this request unchanged.
      if (other == null) {
        return;
      }
      // Proto3 merge rule: a scalar in other overwrites this one only when it isn't the default,
      // so a merge cannot reset a field to 0, false, User, Unknown or Asc.
      if (other.FromMessageId != 0L) {
        FromMessageId = other.FromMessageId;
      }
      // A present timestamp is merged field by field into the existing one, which is created first
      // if absent, rather than replacing it.
      if (other.fromDateTime_ != null) {
        if (fromDateTime_ == null) {
          FromDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FromDateTime.MergeFrom(other.FromDateTime);
      }
      if (other.toDateTime_ != null) {
        if (toDateTime_ == null) {
          ToDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ToDateTime.MergeFrom(other.ToDateTime);
      }
      // Repeated lists are concatenated, other's items after this one's, with duplicates kept.
      msgTypes_.Add(other.msgTypes_);
      msgSubTypes_.Add(other.msgSubTypes_);
      deviceIds_.Add(other.deviceIds_);
      subjectIds_.Add(other.subjectIds_);
      if (other.SubjectType != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) {
        SubjectType = other.SubjectType;
      }
      if (other.PageNumber != 0) {
        PageNumber = other.PageNumber;
      }
      if (other.PageSize != 0) {
        PageSize = other.PageSize;
      }
      if (other.SortedColumn != global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn.Unknown) {
        SortedColumn = other.SortedColumn;
      }
      if (other.SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.Asc) {
        SortOrder = other.SortOrder;
      }
      if (other.IsShowEventsWithRelatedData != false) {
        IsShowEventsWithRelatedData = other.IsShowEventsWithRelatedData;
      }
      subjectIds2_.Add(other.subjectIds2_);
      if (other.SubjectType2 != global::dralaria.driver.beltano.grpc.common.LogSubjectType.User) {
        SubjectType2 = other.SubjectType2;
      }
      // The same message merge applies to NullableBool, so a present value holding false in other
      // still reaches this instance, unlike the plain bool fields.
      if (other.isShowRemovedEmployes_ != null) {
        if (isShowRemovedEmployes_ == null) {
          IsShowRemovedEmployes = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsShowRemovedEmployes.MergeFrom(other.IsShowRemovedEmployes);
      }
      if (other.IsEmptyConsider != false) {
        IsEmptyConsider = other.IsEmptyConsider;
      }
      if (other.IsReturnLogCount != false) {
        IsReturnLogCount = other.IsReturnLogCount;
      }
      // Unknown fields from other are added to this instance's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to the buffer parser, which calls InternalMergeFrom.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "28.2")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each tag is the field
      // number times 8 plus the wire type.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number with an unexpected wire
            // type, is stored among the unknown fields instead of raising an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A later occurrence of a scalar overwrites an earlier one, so the last value in the
            // input wins.
            FromMessageId = input.ReadInt64();
            break;
          }
          case 18: {
            // Reading into an existing instance means a repeated occurrence of field 2 is merged
            // into the timestamp already read.
            if (fromDateTime_ == null) {
              FromDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FromDateTime);
            break;
          }
          case 26: {
            if (toDateTime_ == null) {
              ToDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ToDateTime);
            break;
          }
          // Both the packed form (34) and the one-value-per-tag form (32) are accepted, and both
          // append to the list.
          case 34:
          case 32: {
            msgTypes_.AddEntriesFrom(ref input, _repeated_msgTypes_codec);
            break;
          }
          // Same dual acceptance for field 5: 42 packed, 40 unpacked.
          case 42:
          case 40: {
            msgSubTypes_.AddEntriesFrom(ref input, _repeated_msgSubTypes_codec);
            break;
          }
          // Each occurrence of tag 50 appends one Uuid.
          case 50: {
            deviceIds_.AddEntriesFrom(ref input, _repeated_deviceIds_codec);
            break;
          }
          case 58: {
            subjectIds_.AddEntriesFrom(ref input, _repeated_subjectIds_codec);
            break;
          }
          case 64: {
            // The enum is cast without checking, so a number with no named member is kept as it is
            // on the property.
            SubjectType = (global::dralaria.driver.beltano.grpc.common.LogSubjectType) input.ReadEnum();
            break;
          }
          case 72: {
            PageNumber = input.ReadInt32();
            break;
          }
          case 80: {
            PageSize = input.ReadInt32();
            break;
          }
          case 88: {
            SortedColumn = (global::dralaria.driver.beltano.grpc.common.LogMessageSortedColumn) input.ReadEnum();
            break;
          }
          case 96: {
            SortOrder = (global::dralaria.driver.beltano.grpc.common.SortOrder) input.ReadEnum();
            break;
          }
          case 104: {
            IsShowEventsWithRelatedData = input.ReadBool();
            break;
          }
          case 114: {
            subjectIds2_.AddEntriesFrom(ref input, _repeated_subjectIds2_codec);
            break;
          }
          case 120: {
            SubjectType2 = (global::dralaria.driver.beltano.grpc.common.LogSubjectType) input.ReadEnum();
            break;
          }
          // ReadTag decodes the two tag bytes into the single value 130, so one case label covers
          // field 16.
          case 130: {
            if (isShowRemovedEmployes_ == null) {
              IsShowRemovedEmployes = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsShowRemovedEmployes);
            break;
          }
          // Tags 136 and 144 also arrive as two bytes and are decoded to these single values.
          case 136: {
            IsEmptyConsider = input.ReadBool();
            break;
          }
          case 144: {
            IsReturnLogCount = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#endregion
