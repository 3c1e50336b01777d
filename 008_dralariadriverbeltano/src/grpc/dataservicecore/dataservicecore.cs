/*
 * Defines two protocol buffer request messages for looking up work zones: one keyed by a driver
 * identifier, the other by an employee identifier with paging, sorting and an owner selector. Each
 * class serializes itself through the Google.Protobuf buffer interfaces. WriteTo and
 * MergeFrom(CodedInputStream) hand the stream to the library, which calls back into
 * InternalWriteTo and InternalMergeFrom for the field-by-field work. CalculateSize must agree byte
 * for byte with InternalWriteTo, because it supplies the length prefix when a message is nested.
 * Fields that hold their default are left off the wire, skipped by MergeFrom and kept out of the
 * hash, and unrecognized fields are carried along and written back after the known ones.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetWorkZonesByDriverIDRequest : pb::IMessage<GetWorkZonesByDriverIDRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser per type, whose factory produces a fresh empty instance for every parse,
    /// so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<GetWorkZonesByDriverIDRequest> _parser = new pb::MessageParser<GetWorkZonesByDriverIDRequest>(() => new GetWorkZonesByDriverIDRequest());
    /// <summary>
    /// Holds fields read from the wire that this class has no case for. It stays null until the
    /// first such field arrives, and it is written back out so data from a newer schema survives a
    /// read-modify-write.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetWorkZonesByDriverIDRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the message list of the reflection descriptor. It has to line up with this
      // message's position there, or reflection and JSON formatting would describe the wrong type.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[164]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetWorkZonesByDriverIDRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetWorkZonesByDriverIDRequest(GetWorkZonesByDriverIDRequest other) : this() {
      // The nested identifier is cloned rather than shared, so changing the copy's DriverId
      // contents leaves the source untouched; null stays null.
      driverId_ = other.driverId_ != null ? other.driverId_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetWorkZonesByDriverIDRequest Clone() {
      return new GetWorkZonesByDriverIDRequest(this);
    }

    /// <summary>Field number for the "DriverId" field.</summary>
    public const int DriverIdFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.Uuid driverId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid DriverId {
      get { return driverId_; }
      set {
        driverId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type turns into null through the as cast, which the typed overload below
      // reports as unequal.
      return Equals(other as GetWorkZonesByDriverIDRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetWorkZonesByDriverIDRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The static object.Equals is null-safe, so two requests that both lack a DriverId compare
      // equal here and comparison moves on to the unknown fields.
      if (!object.Equals(DriverId, other.DriverId)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in only fields that are set, so an empty message hashes to 1 and
      // equal messages hash alike.
      int hash = 1;
      if (driverId_ != null) hash ^= DriverId.GetHashCode();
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
      // The library wraps the stream in a WriteContext and calls InternalWriteTo below, so field
      // encoding lives in one place.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (driverId_ != null) {
        // Tag 10 is field number 1 shifted left three bits (8) plus wire type 2
        // (length-delimited), i.e. 1 << 3 | 2.
        output.WriteRawTag(10);
        output.WriteMessage(DriverId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (driverId_ != null) {
        // The extra 1 is the one-byte tag, which holds for any field number below 16.
        // ComputeMessageSize adds the varint length prefix to the nested message's own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DriverId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetWorkZonesByDriverIDRequest other) {
      if (other == null) {
        return;
      }
      // A missing identifier in the source is ignored rather than copied as null, so merging never
      // clears an existing DriverId.
      if (other.driverId_ != null) {
        if (driverId_ == null) {
          DriverId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        // Merges into the existing identifier rather than replacing it, so fields the source
        // leaves unset keep their current values.
        DriverId.MergeFrom(other.DriverId);
      }
      // Unknown fields from both messages are combined, with the source's entries appended to this
      // one's.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Like WriteTo, this defers to the library, which calls InternalMergeFrom with a
      // ParseContext.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; fields may arrive in any
      // order and any number of times.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group. Returning here lets an enclosing group parse resume
      // at the right spot.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // An unrecognized tag is stored together with its payload instead of being dropped or
            // rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (driverId_ == null) {
              DriverId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            // If field 1 appears twice, the second payload is merged into the instance made by the
            // first rather than replacing it, matching protobuf's rule for repeated message
            // fields.
            input.ReadMessage(DriverId);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetWorkZonesByEmployeeIDRequest : pb::IMessage<GetWorkZonesByEmployeeIDRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Same parser pattern as the driver request, with its own factory.
    /// </summary>
    private static readonly pb::MessageParser<GetWorkZonesByEmployeeIDRequest> _parser = new pb::MessageParser<GetWorkZonesByEmployeeIDRequest>(() => new GetWorkZonesByEmployeeIDRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetWorkZonesByEmployeeIDRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Next entry after the driver request in the same descriptor list.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[165]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetWorkZonesByEmployeeIDRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetWorkZonesByEmployeeIDRequest(GetWorkZonesByEmployeeIDRequest other) : this() {
      // Only the identifier needs a deep copy; the page values and the three enum fields are value
      // types and copy by assignment.
      employeeId_ = other.employeeId_ != null ? other.employeeId_.Clone() : null;
      pageNumber_ = other.pageNumber_;
      pageSize_ = other.pageSize_;
      sortedColumn_ = other.sortedColumn_;
      sortOrder_ = other.sortOrder_;
      workZonesOwner_ = other.workZonesOwner_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetWorkZonesByEmployeeIDRequest Clone() {
      return new GetWorkZonesByEmployeeIDRequest(this);
    }

    /// <summary>Field number for the "EmployeeId" field.</summary>
    public const int EmployeeIdFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.Uuid employeeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeId {
      get { return employeeId_; }
      set {
        employeeId_ = value;
      }
    }

    /// <summary>Field number for the "PageNumber" field.</summary>
    public const int PageNumberFieldNumber = 2;
    private int pageNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PageNumber {
      get { return pageNumber_; }
      set {
        pageNumber_ = value;
      }
    }

    /// <summary>Field number for the "PageSize" field.</summary>
    public const int PageSizeFieldNumber = 3;
    private int pageSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PageSize {
      get { return pageSize_; }
      set {
        pageSize_ = value;
      }
    }

    /// <summary>Field number for the "SortedColumn" field.</summary>
    public const int SortedColumnFieldNumber = 4;
    /// <summary>
    /// Starts at Code, which the serialization, merge and hash code all treat as this field's
    /// default, so a request that leaves it unchanged sends nothing for field 4.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn sortedColumn_ = global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn.Code;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn SortedColumn {
      get { return sortedColumn_; }
      set {
        sortedColumn_ = value;
      }
    }

    /// <summary>Field number for the "SortOrder" field.</summary>
    public const int SortOrderFieldNumber = 5;
    /// <summary>
    /// SortOrderAsc plays the same default role for field 5: it is never written and never
    /// overrides a value during MergeFrom.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.SortOrder sortOrder_ = global::dralaria.driver.beltano.grpc.common.SortOrder.SortOrderAsc;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.SortOrder SortOrder {
      get { return sortOrder_; }
      set {
        sortOrder_ = value;
      }
    }

    /// <summary>Field number for the "WorkZonesOwner" field.</summary>
    public const int WorkZonesOwnerFieldNumber = 6;
    /// <summary>
    /// FoundInCat is field 6's default, so a receiver that sees no field 6 reads the request as
    /// FoundInCat.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.WorkZonesOwner workZonesOwner_ = global::dralaria.driver.beltano.grpc.common.WorkZonesOwner.FoundInCat;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.WorkZonesOwner WorkZonesOwner {
      get { return workZonesOwner_; }
      set {
        workZonesOwner_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetWorkZonesByEmployeeIDRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetWorkZonesByEmployeeIDRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(EmployeeId, other.EmployeeId)) return false;
      // Page values and enums compare by value. Two requests that differ only in a default-valued
      // field cannot occur, since each field has exactly one default.
      if (PageNumber != other.PageNumber) return false;
      if (PageSize != other.PageSize) return false;
      if (SortedColumn != other.SortedColumn) return false;
      if (SortOrder != other.SortOrder) return false;
      if (WorkZonesOwner != other.WorkZonesOwner) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (employeeId_ != null) hash ^= EmployeeId.GetHashCode();
      // Zero counts as unset for both page values, matching the checks in InternalWriteTo and
      // CalculateSize.
      if (PageNumber != 0) hash ^= PageNumber.GetHashCode();
      if (PageSize != 0) hash ^= PageSize.GetHashCode();
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn.Code) hash ^= SortedColumn.GetHashCode();
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.SortOrderAsc) hash ^= SortOrder.GetHashCode();
      if (WorkZonesOwner != global::dralaria.driver.beltano.grpc.common.WorkZonesOwner.FoundInCat) hash ^= WorkZonesOwner.GetHashCode();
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
      if (employeeId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(EmployeeId);
      }
      if (PageNumber != 0) {
        // Tag 16 is field 2 with wire type 0 (varint): 2 << 3 | 0. PageSize below uses 24 (3 <<
        // 3), and the enums use 32, 40 and 48 for fields 4 to 6.
        output.WriteRawTag(16);
        output.WriteInt32(PageNumber);
      }
      if (PageSize != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PageSize);
      }
      // Enums are written as their integer value in a varint, and only when they differ from their
      // default.
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn.Code) {
        output.WriteRawTag(32);
        output.WriteEnum((int) SortedColumn);
      }
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.SortOrderAsc) {
        output.WriteRawTag(40);
        output.WriteEnum((int) SortOrder);
      }
      if (WorkZonesOwner != global::dralaria.driver.beltano.grpc.common.WorkZonesOwner.FoundInCat) {
        output.WriteRawTag(48);
        output.WriteEnum((int) WorkZonesOwner);
      }
      // Unknown fields go last, after every known field in field-number order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (employeeId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeId);
      }
      if (PageNumber != 0) {
        // ComputeInt32Size follows the varint length: PageNumber 5 costs 1 + 1 = 2 bytes, 300
        // costs 1 + 2 = 3, and any negative value is sign-extended to ten bytes, costing 1 + 10 =
        // 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageNumber);
      }
      if (PageSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageSize);
      }
      if (SortedColumn != global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn.Code) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortedColumn);
      }
      if (SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.SortOrderAsc) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortOrder);
      }
      if (WorkZonesOwner != global::dralaria.driver.beltano.grpc.common.WorkZonesOwner.FoundInCat) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) WorkZonesOwner);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetWorkZonesByEmployeeIDRequest other) {
      if (other == null) {
        return;
      }
      if (other.employeeId_ != null) {
        if (employeeId_ == null) {
          EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        EmployeeId.MergeFrom(other.EmployeeId);
      }
      // Since zero means unset, a source whose PageNumber is 0 cannot reset a nonzero value here;
      // the same goes for PageSize below.
      if (other.PageNumber != 0) {
        PageNumber = other.PageNumber;
      }
      if (other.PageSize != 0) {
        PageSize = other.PageSize;
      }
      // A source holding the default enum value leaves this request's value as it is. For example,
      // merging a request with SortOrderAsc into one with a descending order keeps the descending
      // order.
      if (other.SortedColumn != global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn.Code) {
        SortedColumn = other.SortedColumn;
      }
      if (other.SortOrder != global::dralaria.driver.beltano.grpc.common.SortOrder.SortOrderAsc) {
        SortOrder = other.SortOrder;
      }
      if (other.WorkZonesOwner != global::dralaria.driver.beltano.grpc.common.WorkZonesOwner.FoundInCat) {
        WorkZonesOwner = other.WorkZonesOwner;
      }
      // Merging never removes unknown fields already held by this request.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Parsing overwrites scalar fields in place. If a tag repeats, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Known field numbers sent with an unexpected wire type produce a tag that matches no
            // case, so they land here too.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (employeeId_ == null) {
              EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeId);
            break;
          }
          case 16: {
            // A value of 0 on the wire simply sets the default again.
            PageNumber = input.ReadInt32();
            break;
          }
          case 24: {
            PageSize = input.ReadInt32();
            break;
          }
          case 32: {
            // The raw integer is cast without a range check, so a numeric value this enum does not
            // name is kept as that number and written back out unchanged.
            SortedColumn = (global::dralaria.driver.beltano.grpc.common.WorkZoneSortedColumn) input.ReadEnum();
            break;
          }
          case 40: {
            SortOrder = (global::dralaria.driver.beltano.grpc.common.SortOrder) input.ReadEnum();
            break;
          }
          case 48: {
            WorkZonesOwner = (global::dralaria.driver.beltano.grpc.common.WorkZonesOwner) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
