/*
 * Holds one request that carries an employee identifier, a photo number, raw image bytes, an image
 * type and a create-operation flag, and converts it to and from the protobuf binary wire format.
 * Reading enters through Parser or MergeFrom(CodedInputStream) and ends in InternalMergeFrom.
 * Writing enters through WriteTo and ends in InternalWriteTo, and CalculateSize must count the
 * same bytes that InternalWriteTo emits. A field equal to its default (null message, zero number,
 * empty bytes, the zero enum value, false) is omitted from the output, the hash and merges.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {

  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed class SetAcsEmployeePhotoByTypeRequest : pb::IMessage<SetAcsEmployeePhotoByTypeRequest>, pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared; it creates a new empty message for every parse.
    /// </summary>
    private static readonly pb::MessageParser<SetAcsEmployeePhotoByTypeRequest> _parser = new pb::MessageParser<SetAcsEmployeePhotoByTypeRequest>(() => new SetAcsEmployeePhotoByTypeRequest());
    /// <summary>
    /// Keeps fields with unrecognised tags so that rewriting a parsed message still carries them;
    /// the set stays null until one appears.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetAcsEmployeePhotoByTypeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the service file's message list.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[93]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAcsEmployeePhotoByTypeRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAcsEmployeePhotoByTypeRequest(SetAcsEmployeePhotoByTypeRequest other) : this() {
      // EmployeeId is deep-cloned; data_ is shared, which is harmless because a ByteString is
      // immutable, and the enum and scalars are value copies.
      employeeId_ = other.employeeId_ != null ? other.employeeId_.Clone() : null;
      photoNumber_ = other.photoNumber_;
      data_ = other.data_;
      imageType_ = other.imageType_;
      partOfCreateOperation_ = other.partOfCreateOperation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetAcsEmployeePhotoByTypeRequest Clone() {
      return new SetAcsEmployeePhotoByTypeRequest(this);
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

    /// <summary>Field number for the "photo_number" field.</summary>
    public const int PhotoNumberFieldNumber = 2;
    private int photoNumber_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PhotoNumber {
      get { return photoNumber_; }
      set {
        photoNumber_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 3;
    /// <summary>
    /// Starts as the empty ByteString rather than null, so Data.Length can be read without a null
    /// check anywhere in this class.
    /// </summary>
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString Data {
      get { return data_; }
      set {
        // A null value throws ArgumentNullException; use ByteString.Empty to clear the photo
        // bytes.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "image_type" field.</summary>
    public const int ImageTypeFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.EmployeeImageType imageType_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.EmployeeImageType ImageType {
      get { return imageType_; }
      set {
        imageType_ = value;
      }
    }

    /// <summary>Field number for the "part_of_create_operation" field.</summary>
    public const int PartOfCreateOperationFieldNumber = 5;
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
      // A null argument or one of another type turns into null through the as cast and compares
      // unequal.
      return Equals(other as SetAcsEmployeePhotoByTypeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SetAcsEmployeePhotoByTypeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(EmployeeId, other.EmployeeId)) return false;
      if (PhotoNumber != other.PhotoNumber) return false;
      // ByteString overloads the != operator to compare contents, so two separate buffers that
      // hold the same bytes count as equal.
      if (Data != other.Data) return false;
      if (ImageType != other.ImageType) return false;
      if (PartOfCreateOperation != other.PartOfCreateOperation) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Fields are XOR'd in only when they are not at their default, so a message with every field
      // at its default hashes to 1.
      if (employeeId_ != null) hash ^= EmployeeId.GetHashCode();
      if (PhotoNumber != 0) hash ^= PhotoNumber.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      if (ImageType != default(global::dralaria.driver.beltano.grpc.common.EmployeeImageType)) hash ^= ImageType.GetHashCode();
      if (PartOfCreateOperation != false) hash ^= PartOfCreateOperation.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON text for diagnostics and for the debugger display.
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
      // Each tag is the field number shifted left by three, OR'd with the wire type: 1<<3|2 = 10
      // for the nested message and 2<<3 = 16 for the varint photo number.
      if (employeeId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(EmployeeId);
      }
      if (PhotoNumber != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(PhotoNumber);
      }
      if (Data.Length != 0) {
        // Bytes are length-delimited, so the tag is 3<<3|2 = 26; an empty array writes nothing at
        // all.
        output.WriteRawTag(26);
        output.WriteBytes(Data);
      }
      // An enum at its zero value is treated as unset and is not written.
      if (ImageType != default(global::dralaria.driver.beltano.grpc.common.EmployeeImageType)) {
        output.WriteRawTag(32);
        output.WriteEnum((int) ImageType);
      }
      if (PartOfCreateOperation != false) {
        // Field 5 as a varint gives 5<<3 = 40.
        output.WriteRawTag(40);
        output.WriteBool(PartOfCreateOperation);
      }
      if (_unknownFields != null) {
        // Unknown fields follow all the known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (employeeId_ != null) {
        // Every tag fits in one byte because all field numbers are below 16, so each branch adds 1
        // for the tag.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeId);
      }
      if (PhotoNumber != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PhotoNumber);
      }
      if (Data.Length != 0) {
        // ComputeBytesSize covers both the length prefix and the bytes: a 200-byte photo takes a
        // 2-byte length varint, so the branch adds 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (ImageType != default(global::dralaria.driver.beltano.grpc.common.EmployeeImageType)) {
        // Enums are encoded like int32, so a negative enum value would take ten bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ImageType);
      }
      if (PartOfCreateOperation != false) {
        // One byte for tag 40 and one for the bool value.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SetAcsEmployeePhotoByTypeRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.employeeId_ != null) {
        // The nested Uuid is merged into the existing instance, which is created first if it is
        // missing, rather than being replaced.
        if (employeeId_ == null) {
          EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        EmployeeId.MergeFrom(other.EmployeeId);
      }
      if (other.PhotoNumber != 0) {
        PhotoNumber = other.PhotoNumber;
      }
      // The non-empty source bytes replace the current bytes wholesale; bytes are never
      // concatenated, and an empty source leaves them as they are.
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      // Non-default values overwrite, so a merge can never reset ImageType to its zero value or
      // the flag to false.
      if (other.ImageType != default(global::dralaria.driver.beltano.grpc.common.EmployeeImageType)) {
        ImageType = other.ImageType;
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
        // Wire type 4 is the end of a group, so parsing returns here when this message is embedded
        // as a group.
        if ((tag & 7) == 4) {
          return;
        }
        switch(tag) {
          default:
            // Fields with unrecognised tags are stored in the unknown set and are not dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated occurrences of field 1 merge into one Uuid instance.
            if (employeeId_ == null) {
              EmployeeId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(EmployeeId);
            break;
          }
          case 16: {
            PhotoNumber = input.ReadInt32();
            break;
          }
          case 26: {
            // A later occurrence of field 3 replaces the earlier bytes.
            Data = input.ReadBytes();
            break;
          }
          case 32: {
            // The int read from the wire is cast without a range check, so a number with no named
            // member is kept as that raw value.
            ImageType = (global::dralaria.driver.beltano.grpc.common.EmployeeImageType) input.ReadEnum();
            break;
          }
          case 40: {
            // For scalar fields the last occurrence wins.
            PartOfCreateOperation = input.ReadBool();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
