/*
 * Defines three protobuf request messages. Each wraps one optional nested message in field 1:
 * replication properties, a default conflict resolve rule, or foreign-data edit settings. Every
 * class has the same shape: a shared static parser creates empty instances, and the descriptor is
 * looked up by position in ReplicationBranchUpdateReflection. The public WriteTo and
 * MergeFrom(CodedInputStream) forward to the IBufferMessage methods InternalWriteTo and
 * InternalMergeFrom, which do the encoding. A null nested field means the field is absent: it is
 * skipped on write, adds nothing to the size, and is created on demand when merging or parsing.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services {

  #region Messages
  /// <summary>
  ///Представляет запрос на обновление свойств репликации подразделения
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class UpdatePassCategoryOrganizationReplicationProperties : object, pb::IMessage<UpdatePassCategoryOrganizationReplicationProperties>
      , pb::IBufferMessage
  {
    /// <summary>
    /// There is one parser per type, shared by all callers. Its factory supplies the fresh empty
    /// instance that parsing then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<UpdatePassCategoryOrganizationReplicationProperties> _parser = new pb::MessageParser<UpdatePassCategoryOrganizationReplicationProperties>(() => new UpdatePassCategoryOrganizationReplicationProperties());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognise, so they can be
    /// written back out. It stays null until the first such field is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UpdatePassCategoryOrganizationReplicationProperties> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 selects this message from the message types of the ReplicationBranchUpdate file
      // descriptor. The index must match the message order in that descriptor, or reflection and
      // diagnostic JSON would use another message's schema.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationBranchUpdateReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdatePassCategoryOrganizationReplicationProperties() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdatePassCategoryOrganizationReplicationProperties(UpdatePassCategoryOrganizationReplicationProperties other) : this() {
      // This is a deep copy: the nested message is cloned rather than shared, so changing the copy
      // leaves the source untouched. A null source field stays null.
      replicationProperties_ = other.replicationProperties_ != null ? other.replicationProperties_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdatePassCategoryOrganizationReplicationProperties Clone() {
      return new UpdatePassCategoryOrganizationReplicationProperties(this);
    }

    /// <summary>Field number for the "replication_properties" field.</summary>
    public const int ReplicationPropertiesFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is unset. The setter below stores any value, including null, without
    /// checks, and storing null clears the field.
    /// </summary>
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassCategoryOrganizationReplicationProperties replicationProperties_;
    /// <summary>
    ///Свойства репликации подразделения
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassCategoryOrganizationReplicationProperties ReplicationProperties {
      get { return replicationProperties_; }
      set {
        replicationProperties_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UpdatePassCategoryOrganizationReplicationProperties);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UpdatePassCategoryOrganizationReplicationProperties other) {
      // A null argument is never equal; this includes a failed cast from Equals(object) when the
      // other object is a different type. The same reference returns true before any field is
      // compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise calls the nested message's Equals,
      // so the comparison is by value, not by reference. Unknown fields must also match.
      if (!object.Equals(ReplicationProperties, other.ReplicationProperties)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each present part, so two instances that compare equal
      // give the same hash. An instance with nothing set hashes to 1.
      int hash = 1;
      if (replicationProperties_ != null) hash ^= ReplicationProperties.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // This goes through the library's buffer-based path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (replicationProperties_ != null) {
        // Tag 10 is field number 1 shifted left three bits (8) plus wire type 2 for
        // length-delimited data (2). WriteMessage then writes the nested message's length followed
        // by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(ReplicationProperties);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known field, so fields this type did not recognise
        // while parsing survive re-serialization.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (replicationProperties_ != null) {
        // The 1 counts the single tag byte 10, and ComputeMessageSize adds the length prefix and
        // the body. For example, a 5-byte nested message costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReplicationProperties);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UpdatePassCategoryOrganizationReplicationProperties other) {
      // Merging a null message leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A set field in other is merged into this instance's nested message field by field, not
      // assigned. Values already here that other leaves unset are therefore kept. An empty target
      // is created first because MergeFrom needs an instance to write into.
      if (other.replicationProperties_ != null) {
        if (replicationProperties_ == null) {
          ReplicationProperties = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassCategoryOrganizationReplicationProperties();
        }
        ReplicationProperties.MergeFrom(other.ReplicationProperties);
      }
      // UnknownFieldSet.MergeFrom returns the combined set, which is why the result is assigned
      // back.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // This forwards to the buffer-based parsing path, which ends in InternalMergeFrom below.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, and
      // that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 sent with a different wire type, is kept as
            // an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears more than once, later occurrences merge into the same instance
            // instead of replacing it, as protobuf requires for message fields.
            if (replicationProperties_ == null) {
              ReplicationProperties = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassCategoryOrganizationReplicationProperties();
            }
            input.ReadMessage(ReplicationProperties);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///Представляет запрос на обновление правила разрешения конфликта по умолчанию
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class UpdateDefaultConflictResolveRule : object, pb::IMessage<UpdateDefaultConflictResolveRule>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Uses the same parser and unknown-field handling as the message above; this one carries a
    /// ConflictResolveRule in field 1.
    /// </summary>
    private static readonly pb::MessageParser<UpdateDefaultConflictResolveRule> _parser = new pb::MessageParser<UpdateDefaultConflictResolveRule>(() => new UpdateDefaultConflictResolveRule());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UpdateDefaultConflictResolveRule> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 8 in the file's message types. It must match the message order in the
      // ReplicationBranchUpdate descriptor.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationBranchUpdateReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateDefaultConflictResolveRule() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateDefaultConflictResolveRule(UpdateDefaultConflictResolveRule other) : this() {
      // Cloning the rule gives the copy its own nested instance, so later edits to either message
      // do not leak into the other.
      conflictResolveRule_ = other.conflictResolveRule_ != null ? other.conflictResolveRule_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateDefaultConflictResolveRule Clone() {
      return new UpdateDefaultConflictResolveRule(this);
    }

    /// <summary>Field number for the "conflict_resolve_rule" field.</summary>
    public const int ConflictResolveRuleFieldNumber = 1;
    /// <summary>
    /// Null means no rule was sent. Writing then skips field 1, and CalculateSize adds nothing for
    /// it.
    /// </summary>
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ConflictResolveRule conflictResolveRule_;
    /// <summary>
    ///Правило разрешения конфликта по умолчанию
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ConflictResolveRule ConflictResolveRule {
      get { return conflictResolveRule_; }
      set {
        conflictResolveRule_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UpdateDefaultConflictResolveRule);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UpdateDefaultConflictResolveRule other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // This compares the rules by value, with two unset rules counting as equal, before comparing
      // unknown fields.
      if (!object.Equals(ConflictResolveRule, other.ConflictResolveRule)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An unset rule adds nothing, so an empty message hashes to 1, like the previous type's
      // empty message. That collision is harmless because Equals(object) casts with as, and a
      // different type yields false.
      if (conflictResolveRule_ != null) hash ^= ConflictResolveRule.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (conflictResolveRule_ != null) {
        // Same tag 10 as above: field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteMessage(ConflictResolveRule);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (conflictResolveRule_ != null) {
        // The size is the tag byte plus the length-prefixed nested message. For example, a
        // 130-byte rule needs a 2-byte length varint, since 130 exceeds 127, giving 1 + 2 + 130 =
        // 133.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConflictResolveRule);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UpdateDefaultConflictResolveRule other) {
      if (other == null) {
        return;
      }
      // Merging into a locally owned instance keeps this message from sharing other's rule object.
      // Fields other leaves unset keep their current values.
      if (other.conflictResolveRule_ != null) {
        if (conflictResolveRule_ == null) {
          ConflictResolveRule = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ConflictResolveRule();
        }
        ConflictResolveRule.MergeFrom(other.ConflictResolveRule);
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Tag 10 is read into the existing rule when one was already set before parsing began, so
      // parsing onto a populated message merges rather than resets.
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (conflictResolveRule_ == null) {
              // The rule is created only when absent, so repeated tag 10 entries accumulate into
              // one instance.
              ConflictResolveRule = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ConflictResolveRule();
            }
            input.ReadMessage(ConflictResolveRule);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///Представляет запрос на обновление данных об управляемых ресурсах, используемых для редактирования данных
  /// из других подразделений под выбранным
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class UpdateForeignDataEditSettings : object, pb::IMessage<UpdateForeignDataEditSettings>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A third message of the same shape, wrapping ForeignDataEditSettings in field 1.
    /// </summary>
    private static readonly pb::MessageParser<UpdateForeignDataEditSettings> _parser = new pb::MessageParser<UpdateForeignDataEditSettings>(() => new UpdateForeignDataEditSettings());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UpdateForeignDataEditSettings> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 9 in the file's message types. It must match the message order in the
      // ReplicationBranchUpdate descriptor.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationBranchUpdateReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateForeignDataEditSettings() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateForeignDataEditSettings(UpdateForeignDataEditSettings other) : this() {
      // The settings message is cloned, not shared, and the unknown fields are copied with their
      // own Clone.
      settings_ = other.settings_ != null ? other.settings_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UpdateForeignDataEditSettings Clone() {
      return new UpdateForeignDataEditSettings(this);
    }

    /// <summary>Field number for the "settings" field.</summary>
    public const int SettingsFieldNumber = 1;
    /// <summary>
    /// Null means no settings were sent, and the field is then omitted on write.
    /// </summary>
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ForeignDataEditSettings settings_;
    /// <summary>
    ///Настройки редактирования сторонних данных
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ForeignDataEditSettings Settings {
      get { return settings_; }
      set {
        settings_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UpdateForeignDataEditSettings);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UpdateForeignDataEditSettings other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Settings are compared by value through object.Equals, so a null on one side and an empty
      // instance on the other are not equal.
      if (!object.Equals(Settings, other.Settings)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Unset settings add nothing, so equal instances, including two empty ones, hash alike.
      if (settings_ != null) hash ^= Settings.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // This goes through the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (settings_ != null) {
        // Tag 10 again means field 1 with wire type 2; the settings follow with their length
        // written first.
        output.WriteRawTag(10);
        output.WriteMessage(Settings);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (settings_ != null) {
        // One tag byte plus ComputeMessageSize, which includes the length varint. Empty settings
        // still count 1 + 1 + 0 = 2 bytes, because a present but empty message is still written.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Settings);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UpdateForeignDataEditSettings other) {
      if (other == null) {
        return;
      }
      // Only a set field in other triggers a merge. When it is set, these settings are created if
      // needed and then merged field by field.
      if (other.settings_ != null) {
        if (settings_ == null) {
          Settings = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ForeignDataEditSettings();
        }
        Settings.MergeFrom(other.Settings);
      }
      // Unknown fields are combined and the returned set is stored back.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // This forwards to the buffer-based parser, which runs InternalMergeFrom below.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop stops when ReadTag returns 0, at the end of input or of the enclosing message.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept in _unknownFields so they are written out again by
            // InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (settings_ == null) {
              // Settings are created only on first sight of tag 10. Later occurrences merge into
              // the same instance.
              Settings = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ForeignDataEditSettings();
            }
            input.ReadMessage(Settings);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
