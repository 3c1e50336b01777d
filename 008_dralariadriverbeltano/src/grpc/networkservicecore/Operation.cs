/*
 * Operation is a protobuf message holding a path of Uuid values, an optional user id, an
 * OperationType class, a device id, a method name with its string arguments and an optional log
 * message id. Parsing goes through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom,
 * which dispatches on wire tags. Writing goes through WriteTo into InternalWriteTo, and
 * CalculateSize must apply the same field checks so the computed length matches the bytes written.
 * Presence is null for message and wrapper fields and OpNone for the enum, and that same test
 * governs equality, hashing, writing, sizing and merging. Tags that match no case are kept in
 * _unknownFields so they survive a parse and re-serialize.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {

  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed partial class Operation : pb::IMessage<Operation>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that builds each instance through the parameterless constructor and then
    /// merges the incoming bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<Operation> _parser = new pb::MessageParser<Operation>(() => new Operation());
    /// <summary>
    /// Holds fields read from the wire whose tag matches no case below; it stays null until the
    /// first such tag arrives, and every use below treats null as empty.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Operation> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 selects this message from the descriptor of the containing file; it has to stay
      // in step with the order of message types there, or reflection and JSON formatting would
      // describe a different message.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.NetworkServiceCoreReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The interface member returns the same static descriptor, so instance and type reflection
      // agree.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Operation() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Operation(Operation other) : this() {
      // Deep copy: repeated fields and message fields are cloned so that changing the copy leaves
      // the source untouched, while the enum and the nullable long are value types and are copied
      // directly.
      path_ = other.path_.Clone();
      // A null message field stays null in the copy, keeping the field absent rather than present
      // with empty content.
      userId_ = other.userId_ != null ? other.userId_.Clone() : null;
      operationClass_ = other.operationClass_;
      deviceId_ = other.deviceId_ != null ? other.deviceId_.Clone() : null;
      methodName_ = other.methodName_ != null ? other.methodName_.Clone() : null;
      methodArgs_ = other.methodArgs_.Clone();
      logMessageId_ = other.logMessageId_;
      // Unknown fields are cloned as well, so a copy re-serializes to the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Operation Clone() {
      // Delegates to the copy constructor, so Clone returns a deep copy.
      return new Operation(this);
    }

    /// <summary>Field number for the "path" field.</summary>
    public const int PathFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 as a length-delimited message: tag 10 is field number 1 times 8 plus wire
    /// type 2; writing, sizing and parsing of Path all use it.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.main.Uuid> _repeated_path_codec
        = pb::FieldCodec.ForMessage(10, global::dralaria.driver.beltano.grpc.main.Uuid.Parser);
    /// <summary>
    /// Readonly and never null; Path exposes this same list, so callers change entries in place
    /// instead of assigning a new list.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.main.Uuid> path_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.main.Uuid>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.main.Uuid> Path {
      get { return path_; }
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 2;
    /// <summary>
    /// Null means the user id is absent; only then is it skipped when writing, sizing and hashing.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.main.NullableUuid userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.main.NullableUuid UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "operation_class" field.</summary>
    public const int OperationClassFieldNumber = 3;
    /// <summary>
    /// OpNone is the default and marks the field as unset: it is not written, not counted in the
    /// size and not hashed.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.networkservicecore.OperationType operationClass_ = global::dralaria.driver.beltano.grpc.networkservicecore.OperationType.OpNone;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.networkservicecore.OperationType OperationClass {
      get { return operationClass_; }
      set {
        operationClass_ = value;
      }
    }

    /// <summary>Field number for the "device_id" field.</summary>
    public const int DeviceIdFieldNumber = 4;
    /// <summary>
    /// Null means absent; MergeFrom and parsing create an empty Uuid here before merging into it.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.main.Uuid deviceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.main.Uuid DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = value;
      }
    }

    /// <summary>Field number for the "method_name" field.</summary>
    public const int MethodNameFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.main.NullableString methodName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.main.NullableString MethodName {
      get { return methodName_; }
      set {
        methodName_ = value;
      }
    }

    /// <summary>Field number for the "method_args" field.</summary>
    public const int MethodArgsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 (6 times 8 is 48) plus wire type 2 for a length-delimited message.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.main.NullableString> _repeated_methodArgs_codec
        = pb::FieldCodec.ForMessage(50, global::dralaria.driver.beltano.grpc.main.NullableString.Parser);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.main.NullableString> methodArgs_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.main.NullableString>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.main.NullableString> MethodArgs {
      get { return methodArgs_; }
    }

    /// <summary>Field number for the "log_message_id" field.</summary>
    public const int LogMessageIdFieldNumber = 7;
    /// <summary>
    /// Wraps the long in a wrapper message under tag 58 (field 7, wire type 2), so that an unset
    /// value (null) stays distinct from zero.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_logMessageId_codec = pb::FieldCodec.ForStructWrapper<long>(58);
    /// <summary>
    /// Null means not set, while 0 is a real stored value that is written and hashed.
    /// </summary>
    private long? logMessageId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long? LogMessageId {
      get { return logMessageId_; }
      set {
        logMessageId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-Operation argument becomes null through the as-cast, so the typed overload returns
      // false for it.
      return Equals(other as Operation);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Operation other) {
      // A null argument is never equal; the same instance is equal without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Repeated fields compare element by element in order, so the same Uuids in another order
      // make two messages unequal.
      if(!path_.Equals(other.path_)) return false;
      if (!object.Equals(UserId, other.UserId)) return false;
      if (OperationClass != other.OperationClass) return false;
      if (!object.Equals(DeviceId, other.DeviceId)) return false;
      if (!object.Equals(MethodName, other.MethodName)) return false;
      if(!methodArgs_.Equals(other.methodArgs_)) return false;
      // Lifted nullable comparison: null equals only null, so absent and 0 differ.
      if (LogMessageId != other.LogMessageId) return false;
      // Unknown fields count too: identical known fields with different unknown bytes still
      // compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Combines field hashes by XOR and skips the same unset fields that Equals treats as absent,
      // so equal messages get equal hashes.
      int hash = 1;
      hash ^= path_.GetHashCode();
      if (userId_ != null) hash ^= UserId.GetHashCode();
      if (OperationClass != global::dralaria.driver.beltano.grpc.networkservicecore.OperationType.OpNone) hash ^= OperationClass.GetHashCode();
      if (deviceId_ != null) hash ^= DeviceId.GetHashCode();
      if (methodName_ != null) hash ^= MethodName.GetHashCode();
      hash ^= methodArgs_.GetHashCode();
      if (logMessageId_ != null) hash ^= LogMessageId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics; the DebuggerDisplay attribute on the
      // class shows this string.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the work to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order; an empty Path writes no bytes.
      path_.WriteTo(ref output, _repeated_path_codec);
      if (userId_ != null) {
        // Tag 18 is field 2 times 8 plus wire type 2, followed by the length-prefixed content of
        // UserId.
        output.WriteRawTag(18);
        output.WriteMessage(UserId);
      }
      if (OperationClass != global::dralaria.driver.beltano.grpc.networkservicecore.OperationType.OpNone) {
        // Tag 24 is field 3 with wire type 0, and the enum is written as a varint of its int
        // value.
        output.WriteRawTag(24);
        output.WriteEnum((int) OperationClass);
      }
      if (deviceId_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(DeviceId);
      }
      if (methodName_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(MethodName);
      }
      methodArgs_.WriteTo(ref output, _repeated_methodArgs_codec);
      if (logMessageId_ != null) {
        // Writes tag 58 and a wrapper holding the long, including when the value is 0, since only
        // null suppresses the field.
        _single_logMessageId_codec.WriteTagAndValue(ref output, LogMessageId);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after every known field.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each check here must match InternalWriteTo; a field counted but not written, or the
      // reverse, would give a wrong length prefix wherever this message is nested.
      int size = 0;
      size += path_.CalculateSize(_repeated_path_codec);
      if (userId_ != null) {
        // One byte for the tag, since every field number here is below 16; ComputeMessageSize adds
        // the length prefix to the content size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserId);
      }
      if (OperationClass != global::dralaria.driver.beltano.grpc.networkservicecore.OperationType.OpNone) {
        // An enum value from 0 to 127 takes one varint byte, so the field costs 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) OperationClass);
      }
      if (deviceId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceId);
      }
      if (methodName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MethodName);
      }
      size += methodArgs_.CalculateSize(_repeated_methodArgs_codec);
      if (logMessageId_ != null) {
        size += _single_logMessageId_codec.CalculateSizeWithTag(LogMessageId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Operation other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Repeated fields append instead of replacing: merging path [a] into a message with path [b]
      // gives [b, a].
      path_.Add(other.path_);
      if (other.userId_ != null) {
        // Message fields merge recursively: an absent target is first created empty, then the
        // source's set fields are merged into it.
        if (userId_ == null) {
          UserId = new global::dralaria.driver.beltano.grpc.main.NullableUuid();
        }
        UserId.MergeFrom(other.UserId);
      }
      // OpNone in the source counts as unset and leaves the current value as it is.
      if (other.OperationClass != global::dralaria.driver.beltano.grpc.networkservicecore.OperationType.OpNone) {
        OperationClass = other.OperationClass;
      }
      if (other.deviceId_ != null) {
        if (deviceId_ == null) {
          DeviceId = new global::dralaria.driver.beltano.grpc.main.Uuid();
        }
        DeviceId.MergeFrom(other.DeviceId);
      }
      if (other.methodName_ != null) {
        if (methodName_ == null) {
          MethodName = new global::dralaria.driver.beltano.grpc.main.NullableString();
        }
        MethodName.MergeFrom(other.MethodName);
      }
      methodArgs_.Add(other.methodArgs_);
      if (other.logMessageId_ != null) {
        // A set source value replaces the target unless it is 0 and the target already holds a
        // value: target 5 with source 0 keeps 5, while target null with source 0 becomes 0.
        if (logMessageId_ == null || other.LogMessageId != 0) {
          LogMessageId = other.LogMessageId;
        }
      }
      // The source's unknown fields are combined with this message's own set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges the parsed bytes into the current content without clearing it first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group; returning here lets an enclosing group's parse
        // continue.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag not listed, including a known field number with an unexpected wire type, is
            // preserved instead of dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends one Uuid, so repeated tags accumulate in arrival
            // order.
            path_.AddEntriesFrom(ref input, _repeated_path_codec);
            break;
          }
          case 18: {
            // A second occurrence of a message field merges into the existing instance instead of
            // replacing it.
            if (userId_ == null) {
              UserId = new global::dralaria.driver.beltano.grpc.main.NullableUuid();
            }
            input.ReadMessage(UserId);
            break;
          }
          case 24: {
            // The cast does no range check, so numbers that OperationType does not name are kept
            // as raw values.
            OperationClass = (global::dralaria.driver.beltano.grpc.networkservicecore.OperationType) input.ReadEnum();
            break;
          }
          case 34: {
            if (deviceId_ == null) {
              DeviceId = new global::dralaria.driver.beltano.grpc.main.Uuid();
            }
            input.ReadMessage(DeviceId);
            break;
          }
          case 42: {
            if (methodName_ == null) {
              MethodName = new global::dralaria.driver.beltano.grpc.main.NullableString();
            }
            input.ReadMessage(MethodName);
            break;
          }
          case 50: {
            methodArgs_.AddEntriesFrom(ref input, _repeated_methodArgs_codec);
            break;
          }
          case 58: {
            long? value = _single_logMessageId_codec.Read(ref input);
            // Same rule as MergeFrom: a decoded 0 does not overwrite a value read earlier, while
            // any nonzero value replaces it.
            if (logMessageId_ == null || value != 0L) {
              LogMessageId = value;
            }
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
