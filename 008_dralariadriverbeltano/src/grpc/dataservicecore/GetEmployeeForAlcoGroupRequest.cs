/*
 * Defines a protobuf request message that carries a group id, paging values, a sort column and
 * sort order, and a flag about recounting employees on each request. Values sit in private fields
 * behind plain properties. Writing goes from WriteTo to InternalWriteTo, sizing goes through
 * CalculateSize, and parsing goes from MergeFrom(CodedInputStream) to InternalMergeFrom; all of
 * them must agree on which fields count as set. A scalar equal to its default (zero or false), or
 * a null group id, is treated as absent. Fields read with unrecognized tags are kept and written
 * back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetEmployeeForAlcoGroupRequest : pb::IMessage<GetEmployeeForAlcoGroupRequest>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory makes an empty instance, which parsing then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeeForAlcoGroupRequest> _parser = new pb::MessageParser<GetEmployeeForAlcoGroupRequest>(() => new GetEmployeeForAlcoGroupRequest());
    /// <summary>
    /// Holds fields whose tags this type does not recognize; it stays null until one is read, and
    /// each method here checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetEmployeeForAlcoGroupRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in the file descriptor's message list, so this
      // index must match the order of message types there.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[172]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeForAlcoGroupRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeForAlcoGroupRequest(GetEmployeeForAlcoGroupRequest other) : this() {
      // Clones the nested group id so the new message does not share that object with the source;
      // the other fields are value types and are assigned directly.
      alcoGroupId_ = other.alcoGroupId_ != null ? other.alcoGroupId_.Clone() : null;
      pageNumber_ = other.pageNumber_;
      pageSize_ = other.pageSize_;
      sortedColumn_ = other.sortedColumn_;
      sortOrder_ = other.sortOrder_;
      isCountingEmployeesEveryTime_ = other.isCountingEmployeesEveryTime_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeForAlcoGroupRequest Clone() {
      return new GetEmployeeForAlcoGroupRequest(this);
    }

    /// <summary>Field number for the "alcoGroupId" field.</summary>
    public const int AlcoGroupIdFieldNumber = 1;
    /// <summary>
    /// Null means the group id is absent; a present but empty Uuid is still written, as an empty
    /// nested message.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid alcoGroupId_;
    /// <summary>
    /// Идентификатор группы рабочих
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid AlcoGroupId {
      get { return alcoGroupId_; }
      set {
        // Accepts null, which clears the field; the reference is stored as given, so the caller's
        // Uuid instance is shared with this message.
        alcoGroupId_ = value;
      }
    }

    /// <summary>Field number for the "pageNumber" field.</summary>
    public const int PageNumberFieldNumber = 2;
    /// <summary>
    /// Zero counts as unset: it is never written, so a receiver cannot tell an explicit 0 from a
    /// missing page number.
    /// </summary>
    private int pageNumber_;
    /// <summary>
    /// Номер страницы
    ///Если нет, берется по умолчанию из настроек сервера
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PageNumber {
      get { return pageNumber_; }
      set {
        pageNumber_ = value;
      }
    }

    /// <summary>Field number for the "pageSize" field.</summary>
    public const int PageSizeFieldNumber = 3;
    private int pageSize_;
    /// <summary>
    /// Размер страницы
    ///Если нет, берется по умолчанию из настроек сервера
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PageSize {
      get { return pageSize_; }
      set {
        pageSize_ = value;
      }
    }

    /// <summary>Field number for the "sortedColumn" field.</summary>
    public const int SortedColumnFieldNumber = 4;
    /// <summary>
    /// Enum values are stored as given; a number outside the known members, once cast in by
    /// parsing, is kept and written back unchanged.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.EmployeeSortedColumn sortedColumn_;
    /// <summary>
    /// Сортируемая колонка
    ///Если нет, берется по умолчанию из настроек сервера
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.EmployeeSortedColumn SortedColumn {
      get { return sortedColumn_; }
      set {
        sortedColumn_ = value;
      }
    }

    /// <summary>Field number for the "sortOrder" field.</summary>
    public const int SortOrderFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.SortOrder sortOrder_;
    /// <summary>
    /// Порядок сортировки
    ///Если нет, берется по умолчанию из настроек сервера
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.SortOrder SortOrder {
      get { return sortOrder_; }
      set {
        sortOrder_ = value;
      }
    }

    /// <summary>Field number for the "isCountingEmployeesEveryTime" field.</summary>
    public const int IsCountingEmployeesEveryTimeFieldNumber = 6;
    /// <summary>
    /// Only true is serialized; false is the default and is omitted from the output.
    /// </summary>
    private bool isCountingEmployeesEveryTime_;
    /// <summary>
    /// Пересчитывать количество сотрудников при каждом запросе
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsCountingEmployeesEveryTime {
      get { return isCountingEmployeesEveryTime_; }
      set {
        isCountingEmployeesEveryTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Objects of any other type become null through the as cast, and the typed Equals returns
      // false for null.
      return Equals(other as GetEmployeeForAlcoGroupRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetEmployeeForAlcoGroupRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null group ids as equal and one null as unequal, and only calls
      // the Uuid's own Equals when both are present.
      if (!object.Equals(AlcoGroupId, other.AlcoGroupId)) return false;
      if (PageNumber != other.PageNumber) return false;
      if (PageSize != other.PageSize) return false;
      if (SortedColumn != other.SortedColumn) return false;
      if (SortOrder != other.SortOrder) return false;
      if (IsCountingEmployeesEveryTime != other.IsCountingEmployeesEveryTime) return false;
      // Unknown fields take part in equality, so two requests with the same known values but
      // different unrecognized data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields; because a default field adds nothing,
      // messages that are equal under Equals produce the same hash.
      int hash = 1;
      if (alcoGroupId_ != null) hash ^= AlcoGroupId.GetHashCode();
      if (PageNumber != 0) hash ^= PageNumber.GetHashCode();
      if (PageSize != 0) hash ^= PageSize.GetHashCode();
      if (SortedColumn != 0) hash ^= SortedColumn.GetHashCode();
      if (SortOrder != 0) hash ^= SortOrder.GetHashCode();
      if (IsCountingEmployeesEveryTime != false) hash ^= IsCountingEmployeesEveryTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for display; the DebuggerDisplay attribute on the class
      // shows this string.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based InternalWriteTo through WriteRawMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (alcoGroupId_ != null) {
        // Each tag is the field number shifted left by three plus the wire type. So 10 is field 1
        // with type 2 (length-delimited) for the nested Uuid, and 16, 24, 32, 40 and 48 are fields
        // 2 to 6 with type 0 (varint).
        output.WriteRawTag(10);
        output.WriteMessage(AlcoGroupId);
      }
      if (PageNumber != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(PageNumber);
      }
      if (PageSize != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PageSize);
      }
      if (SortedColumn != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) SortedColumn);
      }
      if (SortOrder != 0) {
        output.WriteRawTag(40);
        output.WriteEnum((int) SortOrder);
      }
      if (IsCountingEmployeesEveryTime != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsCountingEmployeesEveryTime);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after the known fields in field-number order.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (alcoGroupId_ != null) {
        // Each present field costs one tag byte, since every field number here is below 16, plus
        // its payload; ComputeMessageSize also counts the nested message's length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AlcoGroupId);
      }
      if (PageNumber != 0) {
        // A negative Int32 is encoded as a ten-byte varint, so a PageNumber of -1 adds 1 + 10 = 11
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageNumber);
      }
      if (PageSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PageSize);
      }
      if (SortedColumn != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortedColumn);
      }
      if (SortOrder != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SortOrder);
      }
      if (IsCountingEmployeesEveryTime != false) {
        // One tag byte plus one byte for the bool varint, which here is always the value 1 because
        // only true reaches this branch.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetEmployeeForAlcoGroupRequest other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // The group id is merged into the existing Uuid rather than replaced. A fresh Uuid is
      // created only when this side has none, so the result does not point to the other message's
      // instance.
      if (other.alcoGroupId_ != null) {
        if (alcoGroupId_ == null) {
          AlcoGroupId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        AlcoGroupId.MergeFrom(other.AlcoGroupId);
      }
      // A scalar overwrites only when the source holds a non-default value, so merging a request
      // with PageNumber 0 keeps this side's page number.
      if (other.PageNumber != 0) {
        PageNumber = other.PageNumber;
      }
      if (other.PageSize != 0) {
        PageSize = other.PageSize;
      }
      if (other.SortedColumn != 0) {
        SortedColumn = other.SortedColumn;
      }
      if (other.SortOrder != 0) {
        SortOrder = other.SortOrder;
      }
      if (other.IsCountingEmployeesEveryTime != false) {
        IsCountingEmployeesEveryTime = other.IsCountingEmployeesEveryTime;
      }
      // Combines the unknown fields of both messages into this one.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads the stream through InternalMergeFrom; existing values stay unless the stream sets
      // them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks an end-group tag; returning here hands control back to the reader of
        // the enclosing group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unrecognized tags are stored instead of causing a failure. This includes a known
            // field number sent with an unexpected wire type, such as field 2 as tag 18.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated occurrence of field 1 merges into the Uuid already read instead of
            // replacing it, as protobuf does for embedded messages.
            if (alcoGroupId_ == null) {
              AlcoGroupId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(AlcoGroupId);
            break;
          }
          case 16: {
            // For scalars, a later occurrence overwrites an earlier one, so the last value in the
            // stream wins.
            PageNumber = input.ReadInt32();
            break;
          }
          case 24: {
            PageSize = input.ReadInt32();
            break;
          }
          case 32: {
            // The raw int is cast without a range check, so unknown enum numbers pass through
            // unchanged.
            SortedColumn = (global::dralaria.driver.beltano.grpc.common.EmployeeSortedColumn) input.ReadEnum();
            break;
          }
          case 40: {
            SortOrder = (global::dralaria.driver.beltano.grpc.common.SortOrder) input.ReadEnum();
            break;
          }
          case 48: {
            IsCountingEmployeesEveryTime = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}

#endregion
