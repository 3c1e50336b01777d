/*
 * Defines three protobuf request messages: two pair a target identifier (an employee, or an
 * employee group) with a list of work schedule identifiers, and one pairs an employee identifier
 * with two boolean flags. Each class runs the same cycle: the static Parser creates an empty
 * instance and fills it through InternalMergeFrom, which reads tags until the input ends and
 * routes each tag to a field or to the unknown-field set. InternalWriteTo writes the set fields in
 * field-number order and then the retained unknown fields, and CalculateSize has to predict
 * exactly the bytes InternalWriteTo writes. Fields holding defaults (a null identifier, a false
 * flag, an empty list) are skipped when writing and hashing. MergeFrom merges nested identifiers,
 * appends lists and copies only true flags, while Clone deep-copies through the copy constructor.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#pragma warning disable 1591
#pragma warning disable 0414
namespace dralaria.driver.beltano.grpc.networkservicecore {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RemoveWorkSchedulesFromEmployeeRequest : pb::IMessage<RemoveWorkSchedulesFromEmployeeRequest>, pb::IBufferMessage {
    /// <summary>
    /// The parser's factory yields an empty request, which the library then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<RemoveWorkSchedulesFromEmployeeRequest> _parser = new pb::MessageParser<RemoveWorkSchedulesFromEmployeeRequest>(() => new RemoveWorkSchedulesFromEmployeeRequest());
    /// <summary>
    /// Keeps wire fields whose tags this class does not recognise, so a parse-then-write round trip
    /// carries them along. It stays null until the first such field arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<RemoveWorkSchedulesFromEmployeeRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Finds this message's descriptor by its position in the reflection class's message list, so
    /// the index must match this type's place in that list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor { get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[235]; } }

    /// <summary>
    /// The interface member forwards to the static descriptor, so reflection through an IMessage
    /// reference sees the same descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// Tag 18 is (field 2 &lt;&lt; 3) | wire type 2. Each Uuid is written as its own
    /// length-delimited entry under that tag and is read back with Uuid.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_workScheduleIds_codec
        = pb::FieldCodec.ForMessage(18, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    /// <summary>
    /// The list is created once per instance and is reassigned only in the copy constructor. The
    /// property has no setter, so callers change its contents, not the reference.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> workScheduleIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveWorkSchedulesFromEmployeeRequest() {
      // Calls the partial hook, which compiles to nothing unless another part of this partial
      // class implements it.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveWorkSchedulesFromEmployeeRequest(RemoveWorkSchedulesFromEmployeeRequest other) : this() {
      // The identifier is cloned rather than shared, so a later edit to either instance cannot
      // reach the other. A null source stays null, meaning the field is unset.
      employeeId_ = other.employeeId_ != null ? other.employeeId_.Clone() : null;
      // Replaces the empty list made by the field initialiser with a clone of the source's
      // entries.
      workScheduleIds_ = other.workScheduleIds_.Clone();
      // Unknown fields are copied too, so a cloned request writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveWorkSchedulesFromEmployeeRequest Clone() {
      return new RemoveWorkSchedulesFromEmployeeRequest(this);
    }

    /// <summary>Field number for the "employee_id" field.</summary>
    public const int EmployeeIdFieldNumber = 1;
    /// <summary>
    /// A null value means the employee identifier is absent. It is then left out of the written
    /// bytes, the size and the hash.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid employeeId_;
    /// <summary>
    ///*
    /// Идентификатор сотрудника.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeId {
      get { return employeeId_; }
      // The setter stores the value without a null check, so assigning null clears the field.
      set {
        employeeId_ = value;
      }
    }

    /// <summary>Field number for the "work_schedule_ids" field.</summary>
    public const int WorkScheduleIdsFieldNumber = 2;
    /// <summary>
    ///*
    /// Полный перечень идентификаторов графиков работы, которые должны быть удалены у сотрудника.
    /// Идентификаторы графиков, переданные при вызове, но не найденные у сотрудника, игнорируются.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> WorkScheduleIds {
      get { return workScheduleIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The cast yields null for any other type, and the typed overload then returns false.
      return Equals(other as RemoveWorkSchedulesFromEmployeeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(RemoveWorkSchedulesFromEmployeeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The static object.Equals treats two nulls as equal and one null as unequal before
      // comparing the identifiers by value.
      if (!object.Equals(EmployeeId, other.EmployeeId)) return false;
      // List equality compares entries in order, so the lists [a, b] and [b, a] make two requests
      // unequal.
      if(!workScheduleIds_.Equals(other.workScheduleIds_)) return false;
      // Unknown fields take part in equality, so two requests with the same known fields but
      // different extra wire data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present part. An unset identifier adds nothing, which keeps
      // the hash consistent with Equals.
      int hash = 1;
      if (employeeId_ != null) hash ^= EmployeeId.GetHashCode();
      // The list hash is mixed in even when the list is empty, because an empty list equals
      // another empty list.
      hash ^= workScheduleIds_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the request as JSON for debugging, which the class attribute also uses for its
      // debugger display.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the buffer-based writer, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (employeeId_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2. WriteMessage then writes the Uuid's length
        // followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(EmployeeId);
      }
      // Writes one tag-18 entry per identifier. An empty list writes nothing, so a reader cannot
      // tell it apart from an absent field.
      workScheduleIds_.WriteTo(ref output, _repeated_workScheduleIds_codec);
      // Unknown fields go last, after all known fields, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (employeeId_ != null) {
        // Adds one byte for tag 10 plus ComputeMessageSize, which counts both the length prefix
        // and the body. A 20-byte Uuid body gives 1 + 1 + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeId);
      }
      // Each entry costs one tag byte, a length prefix and its body. An empty list adds 0.
      size += workScheduleIds_.CalculateSize(_repeated_workScheduleIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(RemoveWorkSchedulesFromEmployeeRequest other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      if (other.employeeId_ != null) {
        // An empty identifier is created only when this side has none, so an existing one is
        // merged into rather than replaced.
        if (employeeId_ == null) {
          EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        EmployeeId.MergeFrom(other.EmployeeId);
      }
      // Appends without removing duplicates: merging [a] into [a] leaves [a, a].
      workScheduleIds_.Add(other.workScheduleIds_);
      // Combines both sides' unknown fields, so extra data from either request is kept.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses through a ParseContext, which ends up in InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag are its wire type, and 4 marks the end of a group. Returning
        // here hands control back to whatever is reading the enclosing group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag not handled below is stored rather than dropped, so writing the request
            // again reproduces it.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When field 1 appears more than once, later occurrences merge into the existing Uuid
            // instead of replacing it.
            if (employeeId_ == null) {
              EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeId);
            break;
          }
          case 18: {
            // Each tag-18 occurrence appends one entry, so entries spread across the input still
            // collect into a single list.
            workScheduleIds_.AddEntriesFrom(ref input, _repeated_workScheduleIds_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RemoveWorkSchedulesFromEmployeeGroupRequest : pb::IMessage<RemoveWorkSchedulesFromEmployeeGroupRequest>, pb::IBufferMessage {
    /// <summary>
    /// Uses the same layout as the employee request, but field 1 names an employee group instead of
    /// an employee.
    /// </summary>
    private static readonly pb::MessageParser<RemoveWorkSchedulesFromEmployeeGroupRequest> _parser = new pb::MessageParser<RemoveWorkSchedulesFromEmployeeGroupRequest>(() => new RemoveWorkSchedulesFromEmployeeGroupRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<RemoveWorkSchedulesFromEmployeeGroupRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor { get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[236]; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// The codec matches the employee request's: field 2 with length-delimited Uuid entries under
    /// tag 18.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_workScheduleIds_codec
        = pb::FieldCodec.ForMessage(18, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> workScheduleIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveWorkSchedulesFromEmployeeGroupRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveWorkSchedulesFromEmployeeGroupRequest(RemoveWorkSchedulesFromEmployeeGroupRequest other) : this() {
      // The group identifier is cloned, and null is kept as null, so the copy owns its own
      // instance.
      employeeGroupId_ = other.employeeGroupId_ != null ? other.employeeGroupId_.Clone() : null;
      workScheduleIds_ = other.workScheduleIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RemoveWorkSchedulesFromEmployeeGroupRequest Clone() {
      return new RemoveWorkSchedulesFromEmployeeGroupRequest(this);
    }

    /// <summary>Field number for the "employee_group_id" field.</summary>
    public const int EmployeeGroupIdFieldNumber = 1;
    /// <summary>
    /// A null value marks the group identifier as unset, and it is then skipped when writing,
    /// sizing and hashing.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid employeeGroupId_;
    /// <summary>
    ///*
    /// Идентификатор группы сотрудников.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeGroupId {
      get { return employeeGroupId_; }
      set {
        employeeGroupId_ = value;
      }
    }

    /// <summary>Field number for the "work_schedule_ids" field.</summary>
    public const int WorkScheduleIdsFieldNumber = 2;
    /// <summary>
    ///*
    /// Полный перечень идентификаторов графиков работы, которые должны быть удалены у группы сотрудников.
    /// Идентификаторы графиков, переданные при вызове, но не найденные у группы сотрудников, игнорируются.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> WorkScheduleIds {
      get { return workScheduleIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as RemoveWorkSchedulesFromEmployeeGroupRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(RemoveWorkSchedulesFromEmployeeGroupRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(EmployeeGroupId, other.EmployeeGroupId)) return false;
      // Two requests listing the same schedules in a different order compare as unequal.
      if(!workScheduleIds_.Equals(other.workScheduleIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (employeeGroupId_ != null) hash ^= EmployeeGroupId.GetHashCode();
      hash ^= workScheduleIds_.GetHashCode();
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
      if (employeeGroupId_ != null) {
        // Field 1 uses tag 10 here as well, so only the schema tells a group identifier from an
        // employee identifier on the wire.
        output.WriteRawTag(10);
        output.WriteMessage(EmployeeGroupId);
      }
      // Repeated schedule identifiers are written in list order, one tag-18 entry each.
      workScheduleIds_.WriteTo(ref output, _repeated_workScheduleIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (employeeGroupId_ != null) {
        // The one-byte tag plus the length-prefixed Uuid size must match what InternalWriteTo
        // writes for field 1.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeGroupId);
      }
      size += workScheduleIds_.CalculateSize(_repeated_workScheduleIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(RemoveWorkSchedulesFromEmployeeGroupRequest other) {
      if (other == null) {
        return;
      }
      if (other.employeeGroupId_ != null) {
        if (employeeGroupId_ == null) {
          // The target identifier is created on demand before merging, as in the employee request.
          EmployeeGroupId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        EmployeeGroupId.MergeFrom(other.EmployeeGroupId);
      }
      // Appends the source's schedule identifiers after this request's own, keeping any
      // duplicates.
      workScheduleIds_.Add(other.workScheduleIds_);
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
        // An end-group wire type stops parsing at once, and any fields after it in this call are
        // not read.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 in the input merges into the group identifier already read.
            if (employeeGroupId_ == null) {
              EmployeeGroupId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeGroupId);
            break;
          }
          case 18: {
            // Entries with tag 18 accumulate, whether they arrive in one run or scattered.
            workScheduleIds_.AddEntriesFrom(ref input, _repeated_workScheduleIds_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SetUseEmployeeParentWorkScheduleRequest : pb::IMessage<SetUseEmployeeParentWorkScheduleRequest>, pb::IBufferMessage {
    /// <summary>
    /// The parser for the flag request fills an empty instance in which the identifier is null and
    /// both flags are false.
    /// </summary>
    private static readonly pb::MessageParser<SetUseEmployeeParentWorkScheduleRequest> _parser = new pb::MessageParser<SetUseEmployeeParentWorkScheduleRequest>(() => new SetUseEmployeeParentWorkScheduleRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetUseEmployeeParentWorkScheduleRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor { get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[237]; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetUseEmployeeParentWorkScheduleRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetUseEmployeeParentWorkScheduleRequest(SetUseEmployeeParentWorkScheduleRequest other) : this() {
      // The employee identifier is deep-cloned, while the two flags are plain bools copied by
      // value.
      employeeId_ = other.employeeId_ != null ? other.employeeId_.Clone() : null;
      isUseParentWorkSchedule_ = other.isUseParentWorkSchedule_;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetUseEmployeeParentWorkScheduleRequest Clone() {
      return new SetUseEmployeeParentWorkScheduleRequest(this);
    }

    /// <summary>Field number for the "employee_id" field.</summary>
    public const int EmployeeIdFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.Uuid employeeId_;
    /// <summary>
    ///*
    /// Идентификатор сотрудника, для которого включается использование настроек графика от группы.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeId {
      get { return employeeId_; }
      set {
        employeeId_ = value;
      }
    }

    /// <summary>Field number for the "is_use_parent_work_schedule" field.</summary>
    public const int IsUseParentWorkScheduleFieldNumber = 2;
    /// <summary>
    /// False is the default, and it is neither written nor hashed.
    /// </summary>
    private bool isUseParentWorkSchedule_;
    /// <summary>
    ///*
    /// Признак указывания сотруднику использовать настройки графика от группы.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsUseParentWorkSchedule {
      get { return isUseParentWorkSchedule_; }
      set {
        isUseParentWorkSchedule_ = value;
      }
    }

    /// <summary>Field number for the "part_of_create_operation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 3;
    /// <summary>
    /// Also defaults to false, and it is written only when true.
    /// </summary>
    private bool partOfCreateOperation_;
    /// <summary>
    ///*
    /// Признак указывающий, что сотрудник создается при создании группы сотрудников для определения его графика.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
      get { return partOfCreateOperation_; }
      set {
        partOfCreateOperation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SetUseEmployeeParentWorkScheduleRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SetUseEmployeeParentWorkScheduleRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(EmployeeId, other.EmployeeId)) return false;
      // Flags are compared directly, so requests differing only in one flag are unequal.
      if (IsUseParentWorkSchedule != other.IsUseParentWorkSchedule) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (employeeId_ != null) hash ^= EmployeeId.GetHashCode();
      // A false flag adds nothing to the hash, matching its absence from the written bytes.
      if (IsUseParentWorkSchedule != false) hash ^= IsUseParentWorkSchedule.GetHashCode();
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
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
      if (IsUseParentWorkSchedule != false) {
        // Tag 16 is (field 2 << 3) | wire type 0 (varint), and it is written only when the flag is
        // true.
        output.WriteRawTag(16);
        output.WriteBool(IsUseParentWorkSchedule);
      }
      if (PartOfCreateOperation != false) {
        // Tag 24 is (field 3 << 3) | wire type 0, and false is left out entirely.
        output.WriteRawTag(24);
        output.WriteBool(PartOfCreateOperation);
      }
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
      if (IsUseParentWorkSchedule != false) {
        // One tag byte plus one varint byte for true gives 2.
        size += 1 + 1;
      }
      // The same 2-byte cost applies to the third field when it is set.
      if (PartOfCreateOperation != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SetUseEmployeeParentWorkScheduleRequest other) {
      if (other == null) {
        return;
      }
      if (other.employeeId_ != null) {
        if (employeeId_ == null) {
          EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        // The employee identifier merges into the existing one, or into a fresh one when this
        // request has none.
        EmployeeId.MergeFrom(other.EmployeeId);
      }
      // Only true is copied, so merging can set a flag but never clear it: a true target merged
      // with a false source stays true.
      if (other.IsUseParentWorkSchedule != false) {
        IsUseParentWorkSchedule = other.IsUseParentWorkSchedule;
      }
      // The third flag follows the same rule: a false source leaves the target unchanged.
      if (other.PartOfCreateOperation != false) {
        PartOfCreateOperation = other.PartOfCreateOperation;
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
            // The identifier is created on demand, so a repeated field 1 merges into the first one
            // read.
            if (employeeId_ == null) {
              EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeId);
            break;
          }
          case 16: {
            // Reads a varint as bool. If the tag appears more than once, the last value read wins.
            IsUseParentWorkSchedule = input.ReadBool();
            break;
          }
          case 24: {
            // Any nonzero varint reads as true, and a later occurrence overwrites an earlier one.
            PartOfCreateOperation = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
