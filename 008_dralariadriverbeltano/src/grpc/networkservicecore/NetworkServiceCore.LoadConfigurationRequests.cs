/*
 * Defines two request messages that carry a device server identifier plus connection settings: the
 * first holds an address, a port, a login and a password, and the second holds a server name and a
 * password. Both use the protobuf wire format. Callers set nested message fields through
 * properties, and a null value means the field is absent. InternalWriteTo emits the present fields
 * in ascending field-number order, and CalculateSize must predict exactly those bytes.
 * InternalMergeFrom reads tags back into the same fields, and MergeFrom(other) and Clone combine
 * or deep-copy instances. Each class keeps its own unknown-field set, so data with unrecognized
 * tags is kept through parse, merge, copy and write.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class LoadIdisConfigurationRequest : pb::IMessage<LoadIdisConfigurationRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates an empty instance; Parser.ParseFrom fills that instance
    /// through InternalMergeFrom, so parsing never reuses an existing message.
    /// </summary>
    private static readonly pb::MessageParser<LoadIdisConfigurationRequest> _parser = new pb::MessageParser<LoadIdisConfigurationRequest>(() => new LoadIdisConfigurationRequest());
    /// <summary>
    /// Collects fields whose tags this class does not handle, so they are written back out
    /// unchanged; stays null until the first such field is read or merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<LoadIdisConfigurationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Positional lookup into the file descriptor's message list, so it depends on this message
      // keeping slot 296 in the schema order.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[296]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoadIdisConfigurationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoadIdisConfigurationRequest(LoadIdisConfigurationRequest other) : this() {
      // Each nested message is cloned, so the copy shares no mutable instances with the source; a
      // null field stays null, which keeps absence intact.
      deviceServerId_ = other.deviceServerId_ != null ? other.deviceServerId_.Clone() : null;
      ip_ = other.ip_ != null ? other.ip_.Clone() : null;
      port_ = other.port_;
      login_ = other.login_ != null ? other.login_.Clone() : null;
      password_ = other.password_ != null ? other.password_.Clone() : null;
      // Unknown fields are copied as well, so a clone writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoadIdisConfigurationRequest Clone() {
      return new LoadIdisConfigurationRequest(this);
    }

    /// <summary>Field number for the "deviceServerId" field.</summary>
    public const int DeviceServerIdFieldNumber = 1;
    /// <summary>
    /// Null means not present: writing, sizing and hashing skip it, and InternalMergeFrom creates
    /// it on first read.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid deviceServerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid DeviceServerId {
      get { return deviceServerId_; }
      set {
        // No validation; assigning null clears the field, and the value is stored by reference,
        // not copied.
        deviceServerId_ = value;
      }
    }

    /// <summary>Field number for the "ip" field.</summary>
    public const int IpFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.NullableString ip_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Ip {
      get { return ip_; }
      set {
        ip_ = value;
      }
    }

    /// <summary>Field number for the "port" field.</summary>
    public const int PortFieldNumber = 3;
    /// <summary>
    /// Plain scalar with no presence tracking: 0 is treated as unset and is never written, so a
    /// sent 0 and an omitted port read back the same.
    /// </summary>
    private int port_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Port {
      get { return port_; }
      set {
        port_ = value;
      }
    }

    /// <summary>Field number for the "login" field.</summary>
    public const int LoginFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.NullableString login_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Login {
      get { return login_; }
      set {
        login_ = value;
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.NullableString password_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Password {
      get { return password_; }
      set {
        password_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as LoadIdisConfigurationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(LoadIdisConfigurationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise defers to
      // the nested message's own Equals.
      if (!object.Equals(DeviceServerId, other.DeviceServerId)) return false;
      if (!object.Equals(Ip, other.Ip)) return false;
      if (Port != other.Port) return false;
      if (!object.Equals(Login, other.Login)) return false;
      if (!object.Equals(Password, other.Password)) return false;
      // Unknown fields take part in equality, so two requests that differ only in unrecognized
      // data compare as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XOR-combines the hashes of present fields starting from 1; absent fields and a zero port
      // add nothing, which matches how Equals treats them.
      int hash = 1;
      if (deviceServerId_ != null) hash ^= DeviceServerId.GetHashCode();
      if (ip_ != null) hash ^= Ip.GetHashCode();
      if (Port != 0) hash ^= Port.GetHashCode();
      if (login_ != null) hash ^= Login.GetHashCode();
      if (password_ != null) hash ^= Password.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Goes through WriteRawMessage, which calls InternalWriteTo below; CalculateSize must agree
      // with it for length-prefixed embedding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is (field number << 3) | wire type: 10 is field 1 with length-delimited type 2,
      // and the nested message follows with its length prefix.
      if (deviceServerId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(DeviceServerId);
      }
      if (ip_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Ip);
      }
      // Tag 24 is field 3 with varint type 0; a port of 0 is skipped entirely.
      if (Port != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Port);
      }
      if (login_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Login);
      }
      if (password_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Password);
      }
      // Unknown fields are appended after all known fields, in the order they were collected.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (deviceServerId_ != null) {
        // The 1 is the single tag byte, which is enough for field numbers below 16;
        // ComputeMessageSize includes the nested length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceServerId);
      }
      if (ip_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ip);
      }
      if (Port != 0) {
        // Varint sizing, for example port 80 gives 1 + 1 = 2 bytes and port 8080 gives 1 + 2 = 3
        // bytes; a negative int32 takes 10 varint bytes, so 11 in all.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Port);
      }
      if (login_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Login);
      }
      if (password_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Password);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(LoadIdisConfigurationRequest other) {
      // A null source is ignored and leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Merges into the existing nested message instead of replacing it, so subfields that are
      // present only here survive; a new instance is created only when this side is absent.
      if (other.deviceServerId_ != null) {
        if (deviceServerId_ == null) {
          DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        DeviceServerId.MergeFrom(other.DeviceServerId);
      }
      if (other.ip_ != null) {
        if (ip_ == null) {
          Ip = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Ip.MergeFrom(other.Ip);
      }
      // Only a nonzero port overwrites, so merging can never reset Port to 0.
      if (other.Port != 0) {
        Port = other.Port;
      }
      if (other.login_ != null) {
        if (login_ == null) {
          Login = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Login.MergeFrom(other.Login);
      }
      if (other.password_ != null) {
        if (password_ == null) {
          Password = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Password.MergeFrom(other.Password);
      }
      // Combines both unknown-field sets; this side is created if it was null and other has
      // entries.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads on top of the current values instead of clearing them first, so repeated calls
      // merge; use a fresh instance for a clean parse.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group; returning here hands control back to the enclosing
      // parser instead of reading past the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch (tag) {
          default:
            // Any tag not matched below goes here, including a known field number sent with
            // another wire type, such as field 3 arriving as tag 26, which keeps Port unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 occurs more than once, later copies merge into the same Uuid instance
            // instead of replacing it.
            if (deviceServerId_ == null) {
              DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(DeviceServerId);
            break;
          }
          case 18: {
            if (ip_ == null) {
              Ip = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Ip);
            break;
          }
          case 24: {
            // If the port occurs more than once, the last value read wins.
            Port = input.ReadInt32();
            break;
          }
          case 34: {
            if (login_ == null) {
              Login = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Login);
            break;
          }
          case 42: {
            if (password_ == null) {
              Password = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Password);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Follows the same layout as the request above, with three fields, where field 3 is a nested
  /// password message rather than a port.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class LoadServerConfigurationRequest : pb::IMessage<LoadServerConfigurationRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<LoadServerConfigurationRequest> _parser = new pb::MessageParser<LoadServerConfigurationRequest>(() => new LoadServerConfigurationRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<LoadServerConfigurationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Depends on this message keeping slot 297 in the schema order, just as the class above
      // depends on slot 296.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[297]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoadServerConfigurationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoadServerConfigurationRequest(LoadServerConfigurationRequest other) : this() {
      // Deep copy: each present nested message is cloned, null stays null, and unknown fields are
      // cloned too.
      deviceServerId_ = other.deviceServerId_ != null ? other.deviceServerId_.Clone() : null;
      serverName_ = other.serverName_ != null ? other.serverName_.Clone() : null;
      password_ = other.password_ != null ? other.password_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoadServerConfigurationRequest Clone() {
      return new LoadServerConfigurationRequest(this);
    }

    /// <summary>Field number for the "deviceServerId" field.</summary>
    public const int DeviceServerIdFieldNumber = 1;
    private global::dralaria.driver.beltano.grpc.common.Uuid deviceServerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid DeviceServerId {
      get { return deviceServerId_; }
      set {
        deviceServerId_ = value;
      }
    }

    /// <summary>Field number for the "serverName" field.</summary>
    public const int ServerNameFieldNumber = 2;
    /// <summary>
    /// Null means the server name is absent; any value set is stored by reference.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableString serverName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString ServerName {
      get { return serverName_; }
      set {
        serverName_ = value;
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.NullableString password_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Password {
      get { return password_; }
      set {
        password_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as LoadServerConfigurationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(LoadServerConfigurationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in order and stops at the first difference; null-versus-present counts as
      // a difference.
      if (!object.Equals(DeviceServerId, other.DeviceServerId)) return false;
      if (!object.Equals(ServerName, other.ServerName)) return false;
      if (!object.Equals(Password, other.Password)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Absent fields add nothing to the XOR, so two empty instances hash alike to 1 when neither
      // has unknown fields.
      int hash = 1;
      if (deviceServerId_ != null) hash ^= DeviceServerId.GetHashCode();
      if (serverName_ != null) hash ^= ServerName.GetHashCode();
      if (password_ != null) hash ^= Password.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field order, each only when non-null, with unknown fields
      // last.
      if (deviceServerId_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(DeviceServerId);
      }
      if (serverName_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(ServerName);
      }
      if (password_ != null) {
        // Tag 26 is field 3 with length-delimited type 2, because field 3 here is a message,
        // unlike the varint tag 24 used for Port above.
        output.WriteRawTag(26);
        output.WriteMessage(Password);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (deviceServerId_ != null) {
        // One tag byte plus the nested size with its length prefix, for each present field; keep
        // this in step with InternalWriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceServerId);
      }
      if (serverName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServerName);
      }
      if (password_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Password);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(LoadServerConfigurationRequest other) {
      // A null source makes this a no-op.
      if (other == null) {
        return;
      }
      if (other.deviceServerId_ != null) {
        if (deviceServerId_ == null) {
          DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        DeviceServerId.MergeFrom(other.DeviceServerId);
      }
      // Merges into an existing ServerName or first creates one, so the nested type's merge rules
      // decide how the two values combine.
      if (other.serverName_ != null) {
        if (serverName_ == null) {
          ServerName = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        ServerName.MergeFrom(other.ServerName);
      }
      if (other.password_ != null) {
        if (password_ == null) {
          Password = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Password.MergeFrom(other.Password);
      }
      // Unknown entries from both sides are kept after the merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input; an end-group tag returns early.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch (tag) {
          default:
            // Unrecognized tags and known numbers with an unexpected wire type are kept as unknown
            // fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (deviceServerId_ == null) {
              DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(DeviceServerId);
            break;
          }
          case 18: {
            if (serverName_ == null) {
              ServerName = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(ServerName);
            break;
          }
          // A repeated password field merges into the same NullableString instance; the instance
          // is created on first sight.
          case 26: {
            if (password_ == null) {
              Password = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Password);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
