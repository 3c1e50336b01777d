#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using wkt = global::Google.Protobuf.WellKnownTypes;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.dataservicecore;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  /// <summary>
  /// 基础的回动作数据模型
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ReactionSendSMSActionSlimInfo : pb::IMessage<ReactionSendSMSActionSlimInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser per type; its factory lambda gives each parse a fresh empty instance,
    /// which is then filled by MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ReactionSendSMSActionSlimInfo> _parser = new pb::MessageParser<ReactionSendSMSActionSlimInfo>(() => new ReactionSendSMSActionSlimInfo());
    /// <summary>
    /// Holds fields read from the wire whose tags are neither 10 nor 18; stays null until the first
    /// such field is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ReactionSendSMSActionSlimInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's descriptor by its position in the message list of the reflection
      // descriptor, so the index has to match where this type sits in that list.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[668]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionSendSMSActionSlimInfo() {
      // The partial OnConstruction call compiles to nothing unless another part of this partial
      // class supplies a body, so this constructor otherwise leaves both fields null.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionSendSMSActionSlimInfo(ReactionSendSMSActionSlimInfo other) : this() {
      // Submessages are cloned instead of shared, so changing the copy never reaches the source; a
      // null field stays null in the copy.
      commonData_ = other.commonData_ != null ? other.commonData_.Clone() : null;
      base_ = other.base_ != null ? other.base_.Clone() : null;
      // Unknown fields are cloned as well, so the copy writes back the same unrecognised bytes as
      // the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionSendSMSActionSlimInfo Clone() {
      // Deep copy through the copy constructor above; the new object shares no mutable submessage
      // with this one.
      return new ReactionSendSMSActionSlimInfo(this);
    }

    /// <summary>Field number for the "CommonData" field.</summary>
    public const int CommonDataFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent; InternalWriteTo then writes nothing for it and CalculateSize
    /// counts nothing.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo commonData_;
    /// <summary>
    /// 基础动作数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo CommonData {
      get { return commonData_; }
      set {
        // Assignment replaces the reference outright; unlike MergeFrom, nothing from the old value
        // is kept.
        commonData_ = value;
      }
    }

    /// <summary>Field number for the "Base" field.</summary>
    public const int BaseFieldNumber = 2;
    /// <summary>
    /// Null means field 2 is absent, with the same effect on writing and sizing as for CommonData.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.ReactionSendSMSActionSaveData base_;
    /// <summary>
    ///发送短信的数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.ReactionSendSMSActionSaveData Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type turns into null through the as cast, so comparing with any other type
      // returns false.
      return Equals(other as ReactionSendSMSActionSlimInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReactionSendSMSActionSlimInfo other) {
      // Null is never equal; the reference check that follows skips field comparison when an
      // object is compared with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null fields as equal and one null field as unequal, then falls
      // back to the submessage's own Equals.
      if (!object.Equals(CommonData, other.CommonData)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      // Unknown fields take part in equality, so two messages with the same known fields but
      // different unrecognised data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present part; absent fields add nothing, so an
      // empty message hashes to 1.
      int hash = 1;
      if (commonData_ != null) hash ^= CommonData.GetHashCode();
      if (base_ != null) hash ^= Base.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logs and the debugger display set on the class.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer path, which calls InternalWriteTo below through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (commonData_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10; WriteMessage
        // then writes the length prefix and the body.
        output.WriteRawTag(10);
        output.WriteMessage(CommonData);
      }
      if (base_ != null) {
        // Tag 18 is field 2 with wire type 2: (2 << 3) | 2 = 18; fields go out in number order,
        // then unknown fields last.
        output.WriteRawTag(18);
        output.WriteMessage(Base);
      }
      if (_unknownFields != null) {
        // Writes the unrecognised fields back unchanged, keeping data added by newer senders.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (commonData_ != null) {
        // Counts one byte for the tag (10 fits in a single varint byte) plus ComputeMessageSize,
        // which covers the length prefix and the body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommonData);
      }
      if (base_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      if (_unknownFields != null) {
        // Adds the bytes of the preserved unknown fields, matching what InternalWriteTo writes
        // after field 2.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReactionSendSMSActionSlimInfo other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.commonData_ != null) {
        // A missing submessage is created first so that merging fills it; an existing one is
        // merged into, not replaced.
        if (commonData_ == null) {
          CommonData = new global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo();
        }
        // Recursive merge: set fields in the other message overwrite or extend this one, unset
        // ones leave this one's values alone.
        CommonData.MergeFrom(other.CommonData);
      }
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::dralaria.driver.beltano.grpc.common.ReactionSendSMSActionSaveData();
        }
        Base.MergeFrom(other.Base);
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads from the stream into this instance through InternalMergeFrom; existing field values
      // are merged with what is read.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {

      uint tag;
      // ReadTag returns 0 once the input or the current length limit is used up, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group; returning here hands control back to the reader
        // that opened the group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Any tag other than 10 or 18 is copied into _unknownFields together with its value
            // rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If field 1 appears more than once, each later occurrence is merged into the same
          // CommonData instead of replacing it.
          case 10: {
            if (commonData_ == null) {
              CommonData = new global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo();
            }
            // Reads the length prefix and parses that many bytes into the existing submessage.
            input.ReadMessage(CommonData);
            break;
          }
          // Field 2 follows the same rule: a repeated occurrence merges into the Base already
          // present.
          case 18: {
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.ReactionSendSMSActionSaveData();
            }
            input.ReadMessage(Base);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 表示发送邮件动作选项。
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ReactionSendEmailActionSlimInfo : pb::IMessage<ReactionSendEmailActionSlimInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Same single shared parser as for the SMS type, each parse starting from a new empty
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<ReactionSendEmailActionSlimInfo> _parser = new pb::MessageParser<ReactionSendEmailActionSlimInfo>(() => new ReactionSendEmailActionSlimInfo());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ReactionSendEmailActionSlimInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's descriptor one position after the SMS type in the same list.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[669]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionSendEmailActionSlimInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionSendEmailActionSlimInfo(ReactionSendEmailActionSlimInfo other) : this() {
      // Deep copy of both submessages, null kept as null, so the clone can be changed without
      // touching this instance.
      commonData_ = other.commonData_ != null ? other.commonData_.Clone() : null;
      base_ = other.base_ != null ? other.base_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionSendEmailActionSlimInfo Clone() {
      return new ReactionSendEmailActionSlimInfo(this);
    }

    /// <summary>Field number for the "CommonData" field.</summary>
    public const int CommonDataFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo commonData_;
    /// <summary>
    /// 基础动作数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo CommonData {
      get { return commonData_; }
      set {
        // Setting replaces the whole submessage; use MergeFrom to fold values into an existing
        // one.
        commonData_ = value;
      }
    }

    /// <summary>Field number for the "Base" field.</summary>
    public const int BaseFieldNumber = 2;
    /// <summary>
    /// Field 2 holds the email save data; null means absent and nothing is written for it.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.ReactionSendEmailActionSaveData base_;
    /// <summary>
    /// 发送邮件的数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.ReactionSendEmailActionSaveData Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ReactionSendEmailActionSlimInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReactionSendEmailActionSlimInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both fields are compared by value, with two nulls counting as equal, before unknown fields
      // are checked.
      if (!object.Equals(CommonData, other.CommonData)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // XOR of the hashes of the fields that are present, seeded with 1.
      if (commonData_ != null) hash ^= CommonData.GetHashCode();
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
      if (commonData_ != null) {
        // Tag 10 = (1 << 3) | 2: field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteMessage(CommonData);
      }
      if (base_ != null) {
        // Tag 18 = (2 << 3) | 2: field 2, length-delimited; order here must stay in step with
        // CalculateSize.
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
      if (commonData_ != null) {
        // One tag byte plus length prefix plus body, the same bytes InternalWriteTo writes for
        // field 1.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommonData);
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
    public void MergeFrom(ReactionSendEmailActionSlimInfo other) {
      // Null input leaves this message as it is.
      if (other == null) {
        return;
      }
      if (other.commonData_ != null) {
        if (commonData_ == null) {
          CommonData = new global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo();
        }
        // Existing CommonData is merged into rather than swapped, keeping fields the other message
        // leaves unset.
        CommonData.MergeFrom(other.CommonData);
      }
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::dralaria.driver.beltano.grpc.common.ReactionSendEmailActionSaveData();
        }
        Base.MergeFrom(other.Base);
      }
      // Combines unrecognised fields from both sides.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {

      uint tag;
      // Reads tags until ReadTag gives 0, which happens at end of input or the limit.
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unmatched tags are kept, not dropped, so they are written out again later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (commonData_ == null) {
              CommonData = new global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo();
            }
            // Parses a length-delimited block into CommonData, created above when it was still
            // null.
            input.ReadMessage(CommonData);
            break;
          }
          case 18: {
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.ReactionSendEmailActionSaveData();
            }
            // Parses field 2 into Base; a second occurrence merges into the same object.
            input.ReadMessage(Base);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 表示清除日志动作选项。
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ReactionClearLogsActionSlimInfo : pb::IMessage<ReactionClearLogsActionSlimInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; its factory creates the empty instance each parse fills.
    /// </summary>
    private static readonly pb::MessageParser<ReactionClearLogsActionSlimInfo> _parser = new pb::MessageParser<ReactionClearLogsActionSlimInfo>(() => new ReactionClearLogsActionSlimInfo());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ReactionClearLogsActionSlimInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor lookup by this type's position, right after the email type.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[670]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionClearLogsActionSlimInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionClearLogsActionSlimInfo(ReactionClearLogsActionSlimInfo other) : this() {
      // The copy gets its own clones of both submessages and of the unknown fields.
      commonData_ = other.commonData_ != null ? other.commonData_.Clone() : null;
      base_ = other.base_ != null ? other.base_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReactionClearLogsActionSlimInfo Clone() {
      return new ReactionClearLogsActionSlimInfo(this);
    }

    /// <summary>Field number for the "CommonData" field.</summary>
    public const int CommonDataFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo commonData_;
    /// <summary>
    /// 基础动作数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo CommonData {
      get { return commonData_; }
      set {
        commonData_ = value;
      }
    }

    /// <summary>Field number for the "Base" field.</summary>
    public const int BaseFieldNumber = 2;
    /// <summary>
    /// Field 2 carries the clear-logs save data; null means the field is absent.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.ReactionClearLogsActionSaveData base_;
    /// <summary>
    /// 清除日志的数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.ReactionClearLogsActionSaveData Base {
      get { return base_; }
      set {
        base_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ReactionClearLogsActionSlimInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReactionClearLogsActionSlimInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Field-by-field value equality; object.Equals handles the null cases.
      if (!object.Equals(CommonData, other.CommonData)) return false;
      if (!object.Equals(Base, other.Base)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (commonData_ != null) hash ^= CommonData.GetHashCode();
      if (base_ != null) hash ^= Base.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // JSON text meant for diagnostics, used by the debugger display on the class.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (commonData_ != null) {
        // Tag 10 marks field 1 as a length-delimited submessage.
        output.WriteRawTag(10);
        output.WriteMessage(CommonData);
      }
      if (base_ != null) {
        // Tag 18 marks field 2 as a length-delimited submessage.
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
      if (commonData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommonData);
      }
      if (base_ != null) {
        // Field 2 costs one tag byte plus its length-prefixed size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Base);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReactionClearLogsActionSlimInfo other) {
      // Null is ignored, so callers need not check before merging.
      if (other == null) {
        return;
      }
      if (other.commonData_ != null) {
        if (commonData_ == null) {
          CommonData = new global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo();
        }
        CommonData.MergeFrom(other.CommonData);
      }
      if (other.base_ != null) {
        if (base_ == null) {
          Base = new global::dralaria.driver.beltano.grpc.common.ReactionClearLogsActionSaveData();
        }
        // Base is created if missing, then merged into, so unset fields in the other message keep
        // this one's values.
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
      // Stops when ReadTag returns 0 at the end of the available bytes.
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // Unknown tags are stored with their values for a later write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (commonData_ == null) {
              CommonData = new global::dralaria.driver.beltano.grpc.dataservicecore.ReactionActionSlimInfo();
            }
            // Reads field 1 into CommonData, which was created above if it was still null.
            input.ReadMessage(CommonData);
            break;
          }
          case 18: {
            if (base_ == null) {
              Base = new global::dralaria.driver.beltano.grpc.common.ReactionClearLogsActionSaveData();
            }
            // Reads field 2 into Base, merging with any earlier occurrence.
            input.ReadMessage(Base);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
