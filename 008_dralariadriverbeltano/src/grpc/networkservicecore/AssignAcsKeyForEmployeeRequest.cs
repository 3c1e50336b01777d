/*
 * Holds one request that pairs an employee identifier with an index number, a nested key payload
 * and a create-operation flag, and converts it to and from the protobuf binary wire format.
 * Reading enters through the shared Parser or MergeFrom(CodedInputStream), and both end in
 * InternalMergeFrom. Writing enters through WriteTo, which ends in InternalWriteTo, and
 * CalculateSize must count exactly the bytes that InternalWriteTo emits. Fields left at zero,
 * false or null are skipped in writing, sizing, hashing and merging.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {

  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class AssignAcsKeyForEmployeeRequest : pb::IMessage<AssignAcsKeyForEmployeeRequest>, pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared by all callers; its factory builds a fresh empty message for
    /// each parse, so parsed results never share state.
    /// </summary>
    private static readonly pb::MessageParser<AssignAcsKeyForEmployeeRequest> _parser = new pb::MessageParser<AssignAcsKeyForEmployeeRequest>(() => new AssignAcsKeyForEmployeeRequest());
    /// <summary>
    /// Keeps any fields whose tags this class does not recognise, so they survive a read-then-write
    /// round trip; it stays null while none have been seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AssignAcsKeyForEmployeeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the service file's message list.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[94]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AssignAcsKeyForEmployeeRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AssignAcsKeyForEmployeeRequest(AssignAcsKeyForEmployeeRequest other) : this() {
      // Nested messages are cloned so that changing the copy cannot change the source; the int and
      // bool fields are plain value copies.
      employeeId_ = other.employeeId_ != null ? other.employeeId_.Clone() : null;
      indexNumber_ = other.indexNumber_;
      keyData_ = other.keyData_ != null ? other.keyData_.Clone() : null;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AssignAcsKeyForEmployeeRequest Clone() {
      return new AssignAcsKeyForEmployeeRequest(this);
    }

    /// <summary>Field number for the "employee_id" field.</summary>
    public const int EmployeeIdFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.Uuid employeeId_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeId {
      get { return employeeId_; }
      set {
        employeeId_ = value;
      }
    }

    /// <summary>Field number for the "index_number" field.</summary>
    public const int IndexNumberFieldNumber = 2;
    private int indexNumber_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int IndexNumber {
      get { return indexNumber_; }
      set {
        indexNumber_ = value;
      }
    }

    /// <summary>Field number for the "key_data" field.</summary>
    public const int KeyDataFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.AcsKeySaveData keyData_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.AcsKeySaveData KeyData {
      get { return keyData_; }
      set {
        keyData_ = value;
      }
    }

    /// <summary>Field number for the "part_of_create_operation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 4;
    private bool partOfCreateOperation_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool PartOfCreateOperation {
      get { return partOfCreateOperation_; }
      set {
        partOfCreateOperation_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A null argument or one of another type becomes null through the as cast, so the typed
      // overload returns false for it.
      return Equals(other as AssignAcsKeyForEmployeeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AssignAcsKeyForEmployeeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Nested messages are compared through their own Equals, and object.Equals counts two nulls
      // as equal; unknown fields take part in the comparison too.
      if (!object.Equals(EmployeeId, other.EmployeeId)) return false;
      if (IndexNumber != other.IndexNumber) return false;
      if (!object.Equals(KeyData, other.KeyData)) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Each field that is not at its default is mixed in with XOR, so a message left entirely at
      // defaults hashes to 1; skipping defaults matches the write path, which omits them too.
      int hash = 1;
      if (employeeId_ != null) hash ^= EmployeeId.GetHashCode();
      if (IndexNumber != 0) hash ^= IndexNumber.GetHashCode();
      if (keyData_ != null) hash ^= KeyData.GetHashCode();
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for diagnostics, which is also what the debugger display
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the library, which calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left by three, OR'd with the wire type: field 1 is
      // length-delimited (type 2), so 1<<3|2 = 10.
      if (employeeId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(EmployeeId);
      }
      if (IndexNumber != 0) {
        // Field 2 is a varint (type 0), so its tag is 2<<3 = 16; field 3 gives 3<<3|2 = 26 and
        // field 4 gives 4<<3 = 32.
        output.WriteRawTag(16);
        output.WriteInt32(IndexNumber);
      }
      if (keyData_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(KeyData);
      }
      if (PartOfCreateOperation != false) {
        output.WriteRawTag(32);
        output.WriteBool(PartOfCreateOperation);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after all the known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (employeeId_ != null) {
        // Every tag here fits in one byte because the field numbers are below 16, which is why
        // each branch adds 1 for the tag.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeId);
      }
      if (IndexNumber != 0) {
        // A value of 5 costs 1 + 1 = 2 bytes, while a negative value is sign-extended to ten
        // varint bytes, giving 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IndexNumber);
      }
      if (keyData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(KeyData);
      }
      if (PartOfCreateOperation != false) {
        // One byte for tag 32 and one for the bool value.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AssignAcsKeyForEmployeeRequest other) {
      // Merging null is a no-op and does not throw.
      if (other == null) {
        return;
      }
      if (other.employeeId_ != null) {
        // Nested messages are merged field by field into the existing instance, which is created
        // first if it is absent, rather than being replaced outright.
        if (employeeId_ == null) {
          EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        EmployeeId.MergeFrom(other.EmployeeId);
      }
      // Only non-default values overwrite, so merging can never reset IndexNumber to 0 or
      // PartOfCreateOperation to false.
      if (other.IndexNumber != 0) {
        IndexNumber = other.IndexNumber;
      }
      if (other.keyData_ != null) {
        if (keyData_ == null) {
          KeyData = new global::dralaria.driver.beltano.grpc.common.AcsKeySaveData();
        }
        KeyData.MergeFrom(other.KeyData);
      }
      if (other.PartOfCreateOperation != false) {
        PartOfCreateOperation = other.PartOfCreateOperation;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands parsing to the library, which calls back into InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group, so parsing stops here when this message is read as
        // a group.
        if ((tag & 7) == 4) {
          return;
        }
        switch(tag) {
          default:
            // Any unrecognised tag is stored as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each occurrence merges into the same Uuid
            // instance instead of replacing it.
            if (employeeId_ == null) {
              EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeId);
            break;
          }
          case 16: {
            // For scalar fields the last occurrence wins.
            IndexNumber = input.ReadInt32();
            break;
          }
          case 26: {
            if (keyData_ == null) {
              KeyData = new global::dralaria.driver.beltano.grpc.common.AcsKeySaveData();
            }
            input.ReadMessage(KeyData);
            break;
          }
          case 32: {
            PartOfCreateOperation = input.ReadBool();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
