/*
 * Defines three protobuf request messages for network-service calls. Two of them carry a converter
 * server Uuid plus a list of CanDeviceNetConfig entries, and one carries a MAC address, a
 * NetConfiguration and a NullableString address. Each class follows the same cycle: Parser creates
 * an empty instance, InternalMergeFrom fills it tag by tag from the wire, and InternalWriteTo with
 * CalculateSize emits the same fields back in field-number order. Unrecognised fields are kept in
 * _unknownFields so they survive a read-write round trip. Clone copies an instance,
 * MergeFrom(other) combines two instances field by field, and Equals and GetHashCode take every
 * field into account, unknown ones included.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace dralaria.driver.beltano.grpc.networkservicecore
{
  /// <summary>
  ///* Объект сообщения,содержащего параметры для метода CanConverterService.SetDevicesAddressBySidViaCanConverter.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SetDevicesAddressBySidViaCanConverterRequest : pb::IMessage<SetDevicesAddressBySidViaCanConverterRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty request that the parser then fills, so every
    /// parsed instance starts with a null DeviceServerId and an empty Devices list.
    /// </summary>
    private static readonly pb::MessageParser<SetDevicesAddressBySidViaCanConverterRequest> _parser = new pb::MessageParser<SetDevicesAddressBySidViaCanConverterRequest>(() => new SetDevicesAddressBySidViaCanConverterRequest());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetDevicesAddressBySidViaCanConverterRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the reflection class's message list, so it depends
      // on that list's order; the two following classes use positions 305 and 306.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[304]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member forwards to the static descriptor, so code that holds only
      // an IMessage sees the same descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Holds wire fields whose tags this class does not handle; it stays null until one arrives and
    /// is then written back, hashed and compared like a normal field.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetDevicesAddressBySidViaCanConverterRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetDevicesAddressBySidViaCanConverterRequest(SetDevicesAddressBySidViaCanConverterRequest other) : this() {
      // The sub-message is cloned rather than shared, so changing the copy's DeviceServerId does
      // not touch the source; a null source field stays null.
      deviceServerId_ = other.deviceServerId_ != null ? other.deviceServerId_.Clone() : null;
      // devices_ is readonly, but a constructor may still replace it; RepeatedField.Clone builds a
      // new list and clones each message element.
      devices_ = other.devices_.Clone();
      // Unknown fields are copied as well, so a clone writes exactly the same bytes as its source;
      // null stays null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetDevicesAddressBySidViaCanConverterRequest Clone() {
      // Goes through the copy constructor, so a clone's sub-messages are separate objects from the
      // source's.
      return new SetDevicesAddressBySidViaCanConverterRequest(this);
    }

    /// <summary>Field number for the "deviceServerId" field.</summary>
    public const int DeviceServerIdFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: nothing is written for it and it is left out of the hash.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid deviceServerId_;
    /// <summary>
    /// Идентификатор сервера конвертера, из сервиса INetworkProxy.GetDevices()
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid DeviceServerId {
      get { return deviceServerId_; }
      set {
        // There is no null check: assigning null clears the field, and assigning an instance
        // stores that same reference, so later edits to it show up here.
        deviceServerId_ = value;
      }
    }

    /// <summary>Field number for the "devices" field.</summary>
    public const int DevicesFieldNumber = 2;
    /// <summary>
    /// The codec's tag 18 is field 2 with wire type 2 under protobuf's key rule (field number
    /// shifted left 3, OR wire type), so each element is written with its own tag and length
    /// prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig> _repeated_devices_codec
        = pb::FieldCodec.ForMessage(18, global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig.Parser);
    /// <summary>
    /// The list is never null, and since there is no setter, callers change it only by adding or
    /// removing entries; an empty list writes no bytes.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig> devices_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig>();
    /// <summary>
    /// Массив адресов для устройств, для которых необходимо назначить новый адрес.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig> Devices {
      get { return devices_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, so the typed overload returns false for it.
      return Equals(other as SetDevicesAddressBySidViaCanConverterRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetDevicesAddressBySidViaCanConverterRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null ids as equal and null versus non-null as unequal before it
      // calls Uuid's own Equals.
      if (!object.Equals(DeviceServerId, other.DeviceServerId)) return false;
      // RepeatedField equality compares count and elements in order, so the same devices listed in
      // a different order are unequal.
      if(!devices_.Equals(other.devices_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field; the device list is always mixed
      // in, even when empty.
      int hash = 1;
      if (deviceServerId_ != null) hash ^= DeviceServerId.GetHashCode();
      hash ^= devices_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces diagnostic JSON, which the DebuggerDisplay attribute on the class also shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (deviceServerId_ != null) {
        // Tag 10 is field 1 with wire type 2; WriteMessage then writes the Uuid's length followed
        // by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(DeviceServerId);
      }
      // Writes one tag-18 record per entry, in list order.
      devices_.WriteTo(ref output, _repeated_devices_codec);
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, so preserved extra data ends up at the
        // end of the output.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (deviceServerId_ != null) {
        // One byte for tag 10 plus ComputeMessageSize, which counts the length prefix and the
        // body: a Uuid that serialises to 18 bytes adds 1 + 1 + 18 = 20.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceServerId);
      }
      // Counts the tag, length prefix and body of each entry; an empty list adds 0.
      size += devices_.CalculateSize(_repeated_devices_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Callers such as ToByteArray size their buffer from this value, so it has to match what
      // InternalWriteTo emits byte for byte.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetDevicesAddressBySidViaCanConverterRequest other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A present id is merged into this instance's own Uuid, created empty if missing, rather
      // than assigned, so this instance never takes over other's Uuid object.
      if (other.deviceServerId_ != null) {
        if (deviceServerId_ == null) {
          DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        DeviceServerId.MergeFrom(other.DeviceServerId);
      }
      // Entries are appended, not replaced: merging a request with 2 devices into one with 3
      // leaves 5.
      devices_.Add(other.devices_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives the loop in InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold the wire type, and 4 marks the end of a group, so reading
      // stops there and the enclosing reader takes over.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number arriving with another wire
            // type, is stored in _unknownFields instead of causing a failure.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If field 1 occurs more than once, later occurrences merge into the Uuid already read
          // instead of replacing it.
          case 10: {
            if (deviceServerId_ == null) {
              DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(DeviceServerId);
            break;
          }
          case 18: {
            // Each tag-18 record adds one element, so entries accumulate in wire order.
            devices_.AddEntriesFrom(ref input, _repeated_devices_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Объект сообщения,содержащего параметры для метода IntegrationDriversCfaGrpcService.SetNetworkConfigurationToDevice
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SetNetworkConfigurationToDeviceRequest : pb::IMessage<SetNetworkConfigurationToDeviceRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A request built by this parser starts with MacAddress 0 and both sub-messages null.
    /// </summary>
    private static readonly pb::MessageParser<SetNetworkConfigurationToDeviceRequest> _parser = new pb::MessageParser<SetNetworkConfigurationToDeviceRequest>(() => new SetNetworkConfigurationToDeviceRequest());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetNetworkConfigurationToDeviceRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 305 in the same reflection message list, so this lookup also depends on that
      // list's order.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[305]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Unknown fields are kept here so they are written back out and compared in Equals.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetNetworkConfigurationToDeviceRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetNetworkConfigurationToDeviceRequest(SetNetworkConfigurationToDeviceRequest other) : this() {
      // The MAC is a value type and is copied directly, while the two sub-messages are cloned so
      // that the copy is independent of the source.
      macAddress_ = other.macAddress_;
      newConfiguration_ = other.newConfiguration_ != null ? other.newConfiguration_.Clone() : null;
      address_ = other.address_ != null ? other.address_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetNetworkConfigurationToDeviceRequest Clone() {
      return new SetNetworkConfigurationToDeviceRequest(this);
    }

    /// <summary>Field number for the "mac_address" field.</summary>
    public const int MacAddressFieldNumber = 1;
    /// <summary>
    /// Zero means unset: a MAC of 0 is never written, so after a round trip it cannot be told apart
    /// from an absent value.
    /// </summary>
    private ulong macAddress_;
    /// <summary>
    /// Mac-адрес устройства
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong MacAddress {
      get { return macAddress_; }
      set {
        macAddress_ = value;
      }
    }

    /// <summary>Field number for the "new_configuration" field.</summary>
    public const int NewConfigurationFieldNumber = 2;
    /// <summary>
    /// Null means absent; only a non-null configuration is written as field 2.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.networkservicecore.NetConfiguration newConfiguration_;
    /// <summary>
    /// Объект нового конфигурационного объекта для устройства.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.networkservicecore.NetConfiguration NewConfiguration {
      get { return newConfiguration_; }
      set {
        newConfiguration_ = value;
      }
    }

    /// <summary>Field number for the "address" field.</summary>
    public const int AddressFieldNumber = 3;
    /// <summary>
    /// Because the address is held as a message, null here marks the field absent regardless of the
    /// value inside the wrapper.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableString address_;
    /// <summary>
    /// Идентификатор устройства
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Address {
      get { return address_; }
      set {
        // The reference is stored as given, so the caller and this request share the same wrapper
        // object.
        address_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Delegates to the typed overload, which returns false when the cast yields null.
      return Equals(other as SetNetworkConfigurationToDeviceRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetNetworkConfigurationToDeviceRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The MAC is compared numerically, and the sub-messages are compared with a null-safe
      // object.Equals.
      if (MacAddress != other.MacAddress) return false;
      if (!object.Equals(NewConfiguration, other.NewConfiguration)) return false;
      if (!object.Equals(Address, other.Address)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A MAC of 0 is left out, so an unset value hashes the same as a missing one.
      if (MacAddress != 0UL) hash ^= MacAddress.GetHashCode();
      if (newConfiguration_ != null) hash ^= NewConfiguration.GetHashCode();
      if (address_ != null) hash ^= Address.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Returns the same diagnostic JSON that the debugger display shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (MacAddress != 0UL) {
        // Tag 8 is field 1 with wire type 0, so the MAC follows as a base-128 varint.
        output.WriteRawTag(8);
        output.WriteUInt64(MacAddress);
      }
      if (newConfiguration_ != null) {
        // Tag 18 is field 2, length-delimited: the configuration's length is written first, then
        // its bytes.
        output.WriteRawTag(18);
        output.WriteMessage(NewConfiguration);
      }
      if (address_ != null) {
        // Tag 26 is field 3 (3 shifted left 3, OR 2), also length-delimited.
        output.WriteRawTag(26);
        output.WriteMessage(Address);
      }
      if (_unknownFields != null) {
        // Preserved unknown fields are written last.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (MacAddress != 0UL) {
        // ComputeUInt64Size gives the varint length at 7 bits per byte: a MAC of 300 needs 2
        // bytes, so this adds 3, and a value with bit 47 set needs 7 bytes, so it adds 8.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MacAddress);
      }
      if (newConfiguration_ != null) {
        // The tag byte plus the length prefix and body of the nested configuration.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewConfiguration);
      }
      if (address_ != null) {
        // The same rule applies to the address wrapper under tag 26.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Address);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // This result must match InternalWriteTo exactly, because callers size their buffers from
      // it.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetNetworkConfigurationToDeviceRequest other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // A zero in other counts as unset and does not overwrite, so a merge can change the MAC but
      // never clear it back to 0.
      if (other.MacAddress != 0UL) {
        MacAddress = other.MacAddress;
      }
      // An existing configuration is merged into rather than replaced, and an empty one is created
      // first when missing, so fields set only on this side survive.
      if (other.newConfiguration_ != null) {
        if (newConfiguration_ == null) {
          NewConfiguration = new global::dralaria.driver.beltano.grpc.networkservicecore.NetConfiguration();
        }
        NewConfiguration.MergeFrom(other.NewConfiguration);
      }
      // The address wrapper is merged the same way, so this instance keeps its own wrapper object.
      if (other.address_ != null) {
        if (address_ == null) {
          Address = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Address.MergeFrom(other.Address);
      }
      // Unknown fields from both instances are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage runs InternalMergeFrom over the stream.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of the data.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 (low three bits) marks the end of a group, which hands control back to the
      // enclosing reader.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unmatched tags, such as field 1 sent with another wire type, are kept rather than
            // rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated tag 8 overwrites the earlier value, so the last MAC on the wire wins.
            MacAddress = input.ReadUInt64();
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 merge into the configuration already read.
            if (newConfiguration_ == null) {
              NewConfiguration = new global::dralaria.driver.beltano.grpc.networkservicecore.NetConfiguration();
            }
            input.ReadMessage(NewConfiguration);
            break;
          }
          case 26: {
            // A wrapper is created only on first sight, so later tag-26 records merge into it.
            if (address_ == null) {
              Address = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Address);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///* Объект сообщения,содержащего параметры для метода CanConverterService.GetControllerConfigurationsViaCanConverter.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetControllerConfigurationsViaCanConverterRequest : pb::IMessage<GetControllerConfigurationsViaCanConverterRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Each request this parser creates starts with a null server id and no devices.
    /// </summary>
    private static readonly pb::MessageParser<GetControllerConfigurationsViaCanConverterRequest> _parser = new pb::MessageParser<GetControllerConfigurationsViaCanConverterRequest>(() => new GetControllerConfigurationsViaCanConverterRequest());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetControllerConfigurationsViaCanConverterRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 306 in the shared reflection message list.
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[306]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// This field stays null unless the input contains tags outside fields 1 and 2.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetControllerConfigurationsViaCanConverterRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetControllerConfigurationsViaCanConverterRequest(GetControllerConfigurationsViaCanConverterRequest other) : this() {
      // The Uuid is cloned, so the copy and the source do not share it.
      deviceServerId_ = other.deviceServerId_ != null ? other.deviceServerId_.Clone() : null;
      // The list is cloned along with its elements, so adding to or editing the copy's Devices
      // leaves the source unchanged.
      devices_ = other.devices_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetControllerConfigurationsViaCanConverterRequest Clone() {
      // Returns a new instance through the copy constructor.
      return new GetControllerConfigurationsViaCanConverterRequest(this);
    }

    /// <summary>Field number for the "deviceServerId" field.</summary>
    public const int DeviceServerIdFieldNumber = 1;
    /// <summary>
    /// Null means no server id was set; in that case field 1 is neither written nor hashed.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.Uuid deviceServerId_;
    /// <summary>
    /// Идентификатор сервера конвертера, из сервиса INetworkProxy.GetDevices()
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.Uuid DeviceServerId {
      get { return deviceServerId_; }
      set {
        // The given reference is stored as is, and null clears the field.
        deviceServerId_ = value;
      }
    }

    /// <summary>Field number for the "devices" field.</summary>
    public const int DevicesFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2; each entry is framed as its own length-delimited record.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig> _repeated_devices_codec
        = pb::FieldCodec.ForMessage(18, global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig.Parser);
    /// <summary>
    /// The list always exists, and an empty one contributes nothing to the output or the size.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig> devices_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig>();
    /// <summary>
    /// Массив адресов для устройств, для которых необходимо назначить новый адрес.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.networkservicecore.CanDeviceNetConfig> Devices {
      // There is only a getter; callers change the list through its own methods.
      get { return devices_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The cast yields null for a mismatched type, and the typed overload turns that into false.
      return Equals(other as GetControllerConfigurationsViaCanConverterRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetControllerConfigurationsViaCanConverterRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two null ids count as equal, and a null id never equals a present one.
      if (!object.Equals(DeviceServerId, other.DeviceServerId)) return false;
      // Order matters: the lists must hold equal elements at the same positions.
      if(!devices_.Equals(other.devices_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (deviceServerId_ != null) hash ^= DeviceServerId.GetHashCode();
      // The device list's hash is always XORed in, even when the list is empty.
      hash ^= devices_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Diagnostic JSON for logs and the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates serialisation to InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (deviceServerId_ != null) {
        // Tag 10 is field 1, length-delimited, followed by the Uuid's size and bytes.
        output.WriteRawTag(10);
        output.WriteMessage(DeviceServerId);
      }
      // Each device is written as a separate tag-18 record, in list order.
      devices_.WriteTo(ref output, _repeated_devices_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (deviceServerId_ != null) {
        // One tag byte plus ComputeMessageSize, which already includes the length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DeviceServerId);
      }
      // Adds the tag and framed size of every entry.
      size += devices_.CalculateSize(_repeated_devices_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetControllerConfigurationsViaCanConverterRequest other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // A present id merges into this instance's own Uuid, created first if missing.
      if (other.deviceServerId_ != null) {
        if (deviceServerId_ == null) {
          DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
        }
        DeviceServerId.MergeFrom(other.DeviceServerId);
      }
      // Appends other's devices after this instance's, so nothing is replaced or removed.
      devices_.Add(other.devices_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The stream is read through InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads until ReadTag returns 0.
      while ((tag = input.ReadTag()) != 0) {
      // Stops at an end-group wire type (4) found in the low three bits.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Anything other than tags 10 and 18 is kept in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // A repeated field 1 merges into the existing Uuid instead of replacing it.
          case 10: {
            if (deviceServerId_ == null) {
              DeviceServerId = new global::dralaria.driver.beltano.grpc.common.Uuid();
            }
            input.ReadMessage(DeviceServerId);
            break;
          }
          case 18: {
            // Every tag-18 record appends one device, keeping wire order.
            devices_.AddEntriesFrom(ref input, _repeated_devices_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
