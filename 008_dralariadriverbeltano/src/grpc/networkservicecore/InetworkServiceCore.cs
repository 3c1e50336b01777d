/*
 * Defines two message types, one carrying a device server identifier, address, credentials, port
 * and device-type number, and one carrying a server identifier, a list of resource property values
 * and a version enum, each encoded in the Protocol Buffers binary format. Each type reads its wire
 * bytes through InternalMergeFrom and writes them through InternalWriteTo, and CalculateSize must
 * agree byte for byte with what InternalWriteTo emits. Fields the types do not recognise are kept
 * in _unknownFields on read and emitted again after the known fields on write, so a round trip
 * keeps them. Merging, cloning, equality and hashing all follow the same convention: a null
 * message field or a zero scalar counts as absent.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {
#region Messages

    /// <summary>
    /// Message type with four message-typed fields (one Uuid, three NullableString) and two int32
    /// fields. A null message field means absent; for the ints, zero and absent are
    /// indistinguishable on the wire.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class LoadPanasonicConfigurationRequest : pb::IMessage<LoadPanasonicConfigurationRequest>
    , pb::IBufferMessage
    {
        /// <summary>
        /// One shared parser for the type; its factory supplies a fresh empty instance for each
        /// parse, which InternalMergeFrom then fills.
        /// </summary>
        private static readonly pb::MessageParser<LoadPanasonicConfigurationRequest> _parser = new pb::MessageParser<LoadPanasonicConfigurationRequest>(() => new LoadPanasonicConfigurationRequest());
        /// <summary>
        /// Holds tag/value pairs read from the wire that match no case in InternalMergeFrom; stays
        /// null until the first such field is seen.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<LoadPanasonicConfigurationRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Picks entry 284 of the reflection descriptor's MessageTypes list, so reflection and
          // JSON formatting for this class depend on that position in the list.
          get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[284]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadPanasonicConfigurationRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadPanasonicConfigurationRequest(LoadPanasonicConfigurationRequest other) : this() {
          // Deep copy: every non-null sub-message is cloned, so later edits to the copy's
          // sub-messages leave the source untouched, and null stays null.
          deviceServerId_ = other.deviceServerId_ != null ? other.deviceServerId_.Clone() : null;
          ip_ = other.ip_ != null ? other.ip_.Clone() : null;
          login_ = other.login_ != null ? other.login_.Clone() : null;
          password_ = other.password_ != null ? other.password_.Clone() : null;
          // Value-type fields need only a plain assignment to be independent of the source.
          httpPort_ = other.httpPort_;
          devType_ = other.devType_;
          // Unknown fields are cloned too, so the copy re-serialises exactly the bytes the source
          // would.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public LoadPanasonicConfigurationRequest Clone() {
          return new LoadPanasonicConfigurationRequest(this);
        }

        /// <summary>Field number for the "deviceServerId" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int DeviceServerIdFieldNumber = 1;
        /// <summary>
        /// Null means the field is absent; InternalWriteTo, CalculateSize and GetHashCode all skip
        /// it in that case.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.Uuid deviceServerId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.Uuid DeviceServerId {
          get { return deviceServerId_; }
          set {
            deviceServerId_ = value;
          }
        }

        /// <summary>Field number for the "ip" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int IpFieldNumber = 2;
        private global::dralaria.driver.beltano.grpc.common.NullableString ip_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString Ip {
          get { return ip_; }
          set {
            ip_ = value;
          }
        }

        /// <summary>Field number for the "login" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int LoginFieldNumber = 3;
        private global::dralaria.driver.beltano.grpc.common.NullableString login_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString Login {
          get { return login_; }
          set {
            login_ = value;
          }
        }

        /// <summary>Field number for the "password" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int PasswordFieldNumber = 4;
        private global::dralaria.driver.beltano.grpc.common.NullableString password_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString Password {
          get { return password_; }
          set {
            password_ = value;
          }
        }

        /// <summary>Field number for the "httpPort" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int HttpPortFieldNumber = 5;
        /// <summary>
        /// Zero is the default and is never written, so a port of 0 cannot be told apart from no
        /// port on the receiving side.
        /// </summary>
        private int httpPort_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int HttpPort {
          get { return httpPort_; }
          set {
            httpPort_ = value;
          }
        }

        /// <summary>Field number for the "devType" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int DevTypeFieldNumber = 6;
        private int devType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int DevType {
          get { return devType_; }
          set {
            devType_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as LoadPanasonicConfigurationRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(LoadPanasonicConfigurationRequest other) {
          // A null argument, including a non-matching type turned into null by the 'as' cast in
          // the object overload, is never equal.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // object.Equals treats two nulls as equal and a null against a set value as unequal, so
          // absent and present sub-messages differ.
          if (!object.Equals(DeviceServerId, other.DeviceServerId)) return false;
          if (!object.Equals(Ip, other.Ip)) return false;
          if (!object.Equals(Login, other.Login)) return false;
          if (!object.Equals(Password, other.Password)) return false;
          if (HttpPort != other.HttpPort) return false;
          if (DevType != other.DevType) return false;
          // Unknown fields count toward equality, so two messages with the same known values but
          // different unrecognised data are not equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          // Starts at 1 and XORs in each present field's hash; absent and zero fields are skipped,
          // matching Equals, where an absent field and a zero field compare the same.
          int hash = 1;
          if (deviceServerId_ != null) hash ^= DeviceServerId.GetHashCode();
          if (ip_ != null) hash ^= Ip.GetHashCode();
          if (login_ != null) hash ^= Login.GetHashCode();
          if (password_ != null) hash ^= Password.GetHashCode();
          if (HttpPort != 0) hash ^= HttpPort.GetHashCode();
          if (DevType != 0) hash ^= DevType.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          // Produces the JSON rendering of the fields, which the DebuggerDisplay attribute on the
          // class also shows.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // Hands off to the buffer-based path, which calls back into InternalWriteTo.
          output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (deviceServerId_ != null) {
            // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10; fields 2
            // to 4 follow as 18, 26 and 34 by the same rule.
            output.WriteRawTag(10);
            output.WriteMessage(DeviceServerId);
          }
          if (ip_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(Ip);
          }
          if (login_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(Login);
          }
          if (password_ != null) {
            output.WriteRawTag(34);
            output.WriteMessage(Password);
          }
          if (HttpPort != 0) {
            // Tag 40 is field 5 with wire type 0 (varint): (5 << 3) | 0 = 40; field 6 gives 48.
            output.WriteRawTag(40);
            output.WriteInt32(HttpPort);
          }
          if (DevType != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(DevType);
          }
          // Unknown fields go after all known fields, in the order they were read.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (deviceServerId_ != null) {
            // Each tag here is below 128, so it takes one varint byte, hence the 1 added to the
            // length-prefixed message size.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceServerId);
          }
          if (ip_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ip);
          }
          if (login_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Login);
          }
          if (password_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Password);
          }
          if (HttpPort != 0) {
            // Example: HttpPort 80 takes 1 tag byte plus 1 varint byte, 2 in total; 8080 needs a
            // 2-byte varint, so 3. A negative value is sign-extended to a 10-byte varint.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(HttpPort);
          }
          if (DevType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(DevType);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(LoadPanasonicConfigurationRequest other) {
          // Merging null is a no-op rather than an error.
          if (other == null) {
            return;
          }
          if (other.deviceServerId_ != null) {
            // A missing sub-message is created first so the source's fields merge into it; an
            // existing one is merged into in place, not replaced.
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
          // Only a non-zero source value overwrites, so a merge can never reset HttpPort or
          // DevType to zero.
          if (other.HttpPort != 0) {
            HttpPort = other.HttpPort;
          }
          if (other.DevType != 0) {
            DevType = other.DevType;
          }
          // Combines both unknown-field sets so neither side's unrecognised data is lost.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // Goes through the buffer-based path, which ends up in InternalMergeFrom.
          input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
          // Wire type 4 marks the end of a group; this message stops reading there and leaves the
          // rest to the caller.
          if ((tag & 7) == 4) {
            // Abort on any end group tag.
            return;
          }
          switch(tag) {
            default:
              // Any tag not listed below, including a known field number sent with a different
              // wire type, is stored as unknown rather than rejected.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              // If the field shows up more than once, later occurrences are merged into the same
              // instance instead of replacing it.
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
            case 26: {
              if (login_ == null) {
                Login = new global::dralaria.driver.beltano.grpc.common.NullableString();
              }
              input.ReadMessage(Login);
              break;
            }
            case 34: {
              if (password_ == null) {
                Password = new global::dralaria.driver.beltano.grpc.common.NullableString();
              }
              input.ReadMessage(Password);
              break;
            }
            case 40: {
              // A repeated scalar tag simply overwrites, so the last value on the wire wins.
              HttpPort = input.ReadInt32();
              break;
            }
            case 48: {
              DevType = input.ReadInt32();
              break;
            }
          }
          }
        }
    }

    /// <summary>
    /// Message type with one Uuid field, a repeated list of LResourcePropertyValues and a
    /// BasIPVersion enum field.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class UpdateBasIpDriversRequest : pb::IMessage<UpdateBasIpDriversRequest>
    , pb::IBufferMessage
    {
        private static readonly pb::MessageParser<UpdateBasIpDriversRequest> _parser = new pb::MessageParser<UpdateBasIpDriversRequest>(() => new UpdateBasIpDriversRequest());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<UpdateBasIpDriversRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Takes entry 285 of the same MessageTypes list, the position right after the previous
          // type.
          get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[285]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UpdateBasIpDriversRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UpdateBasIpDriversRequest(UpdateBasIpDriversRequest other) : this() {
          serverId_ = other.serverId_ != null ? other.serverId_.Clone() : null;
          // The list is cloned rather than shared, so adding to or removing from the copy's list
          // does not touch the source.
          resources_ = other.resources_.Clone();
          basIpVersion_ = other.basIpVersion_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UpdateBasIpDriversRequest Clone() {
          return new UpdateBasIpDriversRequest(this);
        }

        /// <summary>Field number for the "serverId" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int ServerIdFieldNumber = 1;
        private global::dralaria.driver.beltano.grpc.common.Uuid serverId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.Uuid ServerId {
          get { return serverId_; }
          set {
            serverId_ = value;
          }
        }

        /// <summary>Field number for the "resources" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int ResourcesFieldNumber = 2;
        /// <summary>
        /// Codec for the list elements, built with tag 18 (field 2, length-delimited); the list's
        /// write, size and read calls all use this codec.
        /// </summary>
        private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.LResourcePropertyValues> _repeated_resources_codec
            = pb::FieldCodec.ForMessage(18, global::dralaria.driver.beltano.grpc.common.LResourcePropertyValues.Parser);
        /// <summary>
        /// Readonly with a get-only property: callers change its contents in place and can never
        /// swap the list or set it to null.
        /// </summary>
        private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LResourcePropertyValues> resources_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LResourcePropertyValues>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.LResourcePropertyValues> Resources {
          get { return resources_; }
        }

        /// <summary>Field number for the "basIpVersion" field.</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public const int BasIpVersionFieldNumber = 3;
        /// <summary>
        /// Enum values cross the wire as their int value; zero is the default and is not written.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.BasIPVersion basIpVersion_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.BasIPVersion BasIpVersion {
          get { return basIpVersion_; }
          set {
            basIpVersion_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as UpdateBasIpDriversRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(UpdateBasIpDriversRequest other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!object.Equals(ServerId, other.ServerId)) return false;
          // List equality compares count and each element in order.
          if(!resources_.Equals(other.resources_)) return false;
          if (BasIpVersion != other.BasIpVersion) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (serverId_ != null) hash ^= ServerId.GetHashCode();
          // Hashed with no presence check because the list is never null; an empty list still
          // contributes its own hash.
          hash ^= resources_.GetHashCode();
          if (BasIpVersion != 0) hash ^= BasIpVersion.GetHashCode();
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
          if (serverId_ != null) {
            output.WriteRawTag(10);
            output.WriteMessage(ServerId);
          }
          // Writes one tag-18 entry per element; an empty list writes nothing.
          resources_.WriteTo(ref output, _repeated_resources_codec);
          if (BasIpVersion != 0) {
            // Tag 24 is field 3 with wire type 0: (3 << 3) | 0 = 24.
            output.WriteRawTag(24);
            output.WriteEnum((int) BasIpVersion);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (serverId_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServerId);
          }
          // Adds a tag byte and a length-prefixed size for each list element, using the same codec
          // as the write.
          size += resources_.CalculateSize(_repeated_resources_codec);
          if (BasIpVersion != 0) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BasIpVersion);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(UpdateBasIpDriversRequest other) {
          if (other == null) {
            return;
          }
          if (other.serverId_ != null) {
            if (serverId_ == null) {
              ServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            ServerId.MergeFrom(other.ServerId);
          }
          // Source elements are appended to the existing list, not used to replace it, so merging
          // twice duplicates them.
          resources_.Add(other.resources_);
          if (other.BasIpVersion != 0) {
            BasIpVersion = other.BasIpVersion;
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
              if (serverId_ == null) {
                ServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
              }
              input.ReadMessage(ServerId);
              break;
            }
            case 18: {
              // Each occurrence of tag 18 appends one element, so elements arriving in separate
              // runs add up in wire order.
              resources_.AddEntriesFrom(ref input, _repeated_resources_codec);
              break;
            }
            case 24: {
              // The number read is cast to the enum even if it is not a named member, so
              // unrecognised versions survive a round trip as their int value.
              BasIpVersion = (global::dralaria.driver.beltano.grpc.common.BasIPVersion) input.ReadEnum();
              break;
            }
          }
          }
        }
    }

#endregion
}

#endregion Designer generated code
