/*
 * Defines SystemEventsFilter, a protobuf message holding two Timestamp bounds, six NullableString
 * submessages, four bools and seven optional ints carried as Int32Value wrappers. Callers set
 * values through plain properties. The protobuf runtime then serializes by calling WriteTo, which
 * reaches InternalWriteTo and is sized by CalculateSize, and parses through Parser or
 * MergeFrom(CodedInputStream), which reach InternalMergeFrom. Presence is null for messages and
 * wrapper ints and false for bools, and writing, sizing, merging and hashing all skip absent
 * fields by that same test, so those methods have to change together. Fields with unrecognized
 * tags are kept in _unknownFields and carried through copy, merge, equality and output.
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
/// Implements IBufferMessage so the runtime can write and parse through span-based contexts, and
/// the debugger display shows the ToString text.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class SystemEventsFilter : pb::IMessage<SystemEventsFilter>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory yields an empty message; parsing merges input into that fresh
  /// instance, so fields missing from the input stay null or false.
  /// </summary>
  private static readonly pb::MessageParser<SystemEventsFilter> _parser = new pb::MessageParser<SystemEventsFilter>(() => new SystemEventsFilter());
  /// <summary>
  /// Holds fields read from input whose tags this type does not recognize; it stays null until the
  /// first such field and is written back out after the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SystemEventsFilter> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by position 216 in the message types of the
    // InetworkServiceCoreReflection descriptor, which ties this class to that list's order.
    get { return global::dralaria.driver.beltano.grpc.networkservicecore.InetworkServiceCoreReflection.Descriptor.MessageTypes[216]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SystemEventsFilter() {
  }

  /// <summary>
  /// Deep copy: Timestamps and NullableString submessages are cloned so later edits to the copy do
  /// not reach the source, while bools and int? values are copied by value. Null submessages stay
  /// null instead of becoming empty messages, which keeps presence identical between copy and
  /// source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SystemEventsFilter(SystemEventsFilter other) : this() {
    startDate_ = other.startDate_ != null ? other.startDate_.Clone() : null;
    endDate_ = other.endDate_ != null ? other.endDate_.Clone() : null;
    messageSubTypes_ = other.messageSubTypes_ != null ? other.messageSubTypes_.Clone() : null;
    employees_ = other.employees_ != null ? other.employees_.Clone() : null;
    groups_ = other.groups_ != null ? other.groups_.Clone() : null;
    drivers_ = other.drivers_ != null ? other.drivers_.Clone() : null;
    vehicles_ = other.vehicles_ != null ? other.vehicles_.Clone() : null;
    isAllEmployees_ = other.isAllEmployees_;
    isAllEvents_ = other.isAllEvents_;
    isAllDevices_ = other.isAllDevices_;
    isAllVehicles_ = other.isAllVehicles_;
    faceFilter_ = other.faceFilter_;
    alcoFilter_ = other.alcoFilter_;
    alcoThreshold_ = other.alcoThreshold_;
    temperatureFilter_ = other.temperatureFilter_;
    temperatureState_ = other.temperatureState_;
    alcoholUnit_ = other.alcoholUnit_;
    fields_ = other.fields_ != null ? other.fields_.Clone() : null;
    scaleFilter_ = other.scaleFilter_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SystemEventsFilter Clone() {
    return new SystemEventsFilter(this);
  }

  /// <summary>Field number for the "StartDate" field.</summary>
  public const int StartDateFieldNumber = 1;
  /// <summary>
  /// Start and end bounds are Timestamp messages; a null leaves that bound absent, and nothing is
  /// written for it.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp startDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp StartDate {
    get { return startDate_; }
    set {
      startDate_ = value;
    }
  }

  /// <summary>Field number for the "EndDate" field.</summary>
  public const int EndDateFieldNumber = 2;
  private global::Google.Protobuf.WellKnownTypes.Timestamp endDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp EndDate {
    get { return endDate_; }
    set {
      endDate_ = value;
    }
  }

  /// <summary>Field number for the "MessageSubTypes" field.</summary>
  public const int MessageSubTypesFieldNumber = 3;
  /// <summary>
  /// The six NullableString fields share one pattern: null means absent, and the setter stores the
  /// given reference with no copy. Merging and parsing create a new instance only when the field is
  /// still null.
  /// </summary>
  private global::dralaria.driver.beltano.grpc.common.NullableString messageSubTypes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::dralaria.driver.beltano.grpc.common.NullableString MessageSubTypes {
    get { return messageSubTypes_; }
    set {
      messageSubTypes_ = value;
    }
  }

  /// <summary>Field number for the "Employees" field.</summary>
  public const int EmployeesFieldNumber = 4;
  private global::dralaria.driver.beltano.grpc.common.NullableString employees_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::dralaria.driver.beltano.grpc.common.NullableString Employees {
    get { return employees_; }
    set {
      employees_ = value;
    }
  }

  /// <summary>Field number for the "Groups" field.</summary>
  public const int GroupsFieldNumber = 5;
  private global::dralaria.driver.beltano.grpc.common.NullableString groups_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::dralaria.driver.beltano.grpc.common.NullableString Groups {
    get { return groups_; }
    set {
      groups_ = value;
    }
  }

  /// <summary>Field number for the "Drivers" field.</summary>
  public const int DriversFieldNumber = 6;
  private global::dralaria.driver.beltano.grpc.common.NullableString drivers_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::dralaria.driver.beltano.grpc.common.NullableString Drivers {
    get { return drivers_; }
    set {
      drivers_ = value;
    }
  }

  /// <summary>Field number for the "Vehicles" field.</summary>
  public const int VehiclesFieldNumber = 7;
  private global::dralaria.driver.beltano.grpc.common.NullableString vehicles_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::dralaria.driver.beltano.grpc.common.NullableString Vehicles {
    get { return vehicles_; }
    set {
      vehicles_ = value;
    }
  }

  /// <summary>Field number for the "IsAllEmployees" field.</summary>
  public const int IsAllEmployeesFieldNumber = 8;
  /// <summary>
  /// Bools have no separate presence: false is both the default and the absent state. So false is
  /// never written, and a false in merge input cannot clear a true here.
  /// </summary>
  private bool isAllEmployees_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAllEmployees {
    get { return isAllEmployees_; }
    set {
      isAllEmployees_ = value;
    }
  }

  /// <summary>Field number for the "IsAllEvents" field.</summary>
  public const int IsAllEventsFieldNumber = 9;
  private bool isAllEvents_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAllEvents {
    get { return isAllEvents_; }
    set {
      isAllEvents_ = value;
    }
  }

  /// <summary>Field number for the "IsAllDevices" field.</summary>
  public const int IsAllDevicesFieldNumber = 10;
  private bool isAllDevices_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAllDevices {
    get { return isAllDevices_; }
    set {
      isAllDevices_ = value;
    }
  }

  /// <summary>Field number for the "IsAllVehicles" field.</summary>
  public const int IsAllVehiclesFieldNumber = 11;
  private bool isAllVehicles_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAllVehicles {
    get { return isAllVehicles_; }
    set {
      isAllVehicles_ = value;
    }
  }

  /// <summary>Field number for the "FaceFilter" field.</summary>
  public const int FaceFilterFieldNumber = 12;
  /// <summary>
  /// Codec for field 12 as an Int32Value wrapper; 98 is the tag, field 12 times eight plus wire
  /// type 2 (12*8+2 = 98). The int therefore travels as a nested message, and null (absent) stays
  /// distinct from 0.
  /// </summary>
  private static readonly pb::FieldCodec<int?> _single_faceFilter_codec = pb::FieldCodec.ForStructWrapper<int>(98);
  private int? faceFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? FaceFilter {
    get { return faceFilter_; }
    set {
      faceFilter_ = value;
    }
  }

  /// <summary>Field number for the "AlcoFilter" field.</summary>
  public const int AlcoFilterFieldNumber = 13;
  private static readonly pb::FieldCodec<int?> _single_alcoFilter_codec = pb::FieldCodec.ForStructWrapper<int>(106);
  private int? alcoFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? AlcoFilter {
    get { return alcoFilter_; }
    set {
      alcoFilter_ = value;
    }
  }

  /// <summary>Field number for the "AlcoThreshold" field.</summary>
  public const int AlcoThresholdFieldNumber = 14;
  private static readonly pb::FieldCodec<int?> _single_alcoThreshold_codec = pb::FieldCodec.ForStructWrapper<int>(114);
  private int? alcoThreshold_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? AlcoThreshold {
    get { return alcoThreshold_; }
    set {
      alcoThreshold_ = value;
    }
  }

  /// <summary>Field number for the "TemperatureFilter" field.</summary>
  public const int TemperatureFilterFieldNumber = 15;
  private static readonly pb::FieldCodec<int?> _single_temperatureFilter_codec = pb::FieldCodec.ForStructWrapper<int>(122);
  private int? temperatureFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? TemperatureFilter {
    get { return temperatureFilter_; }
    set {
      temperatureFilter_ = value;
    }
  }

  /// <summary>Field number for the "TemperatureState" field.</summary>
  public const int TemperatureStateFieldNumber = 16;
  /// <summary>
  /// Field 16 gives tag 16*8+2 = 130, which needs two varint bytes; the codec accounts for that in
  /// its write and size calls.
  /// </summary>
  private static readonly pb::FieldCodec<int?> _single_temperatureState_codec = pb::FieldCodec.ForStructWrapper<int>(130);
  private int? temperatureState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? TemperatureState {
    get { return temperatureState_; }
    set {
      temperatureState_ = value;
    }
  }

  /// <summary>Field number for the "AlcoholUnit" field.</summary>
  public const int AlcoholUnitFieldNumber = 17;
  private static readonly pb::FieldCodec<int?> _single_alcoholUnit_codec = pb::FieldCodec.ForStructWrapper<int>(138);
  private int? alcoholUnit_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? AlcoholUnit {
    get { return alcoholUnit_; }
    set {
      alcoholUnit_ = value;
    }
  }

  /// <summary>Field number for the "Fields" field.</summary>
  public const int FieldsFieldNumber = 18;
  private global::dralaria.driver.beltano.grpc.common.NullableString fields_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::dralaria.driver.beltano.grpc.common.NullableString Fields {
    get { return fields_; }
    set {
      fields_ = value;
    }
  }

  /// <summary>Field number for the "ScaleFilter" field.</summary>
  public const int ScaleFilterFieldNumber = 19;
  /// <summary>
  /// Field 19 gives 19*8+2 = 154, also a two-byte tag, handled inside the codec the same way as
  /// fields 16 and 17.
  /// </summary>
  private static readonly pb::FieldCodec<int?> _single_scaleFilter_codec = pb::FieldCodec.ForStructWrapper<int>(154);
  private int? scaleFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int? ScaleFilter {
    get { return scaleFilter_; }
    set {
      scaleFilter_ = value;
    }
  }

  /// <summary>
  /// Routes to the typed overload; an argument of any other type becomes null there and compares
  /// unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SystemEventsFilter);
  }

  /// <summary>
  /// Field-by-field value equality. Messages compare via object.Equals, so two nulls match, and
  /// int? values compare with the lifted !=, so null and 0 differ: an absent AlcoThreshold does not
  /// equal one set to 0. Unknown fields count too, so two filters with the same known fields but
  /// different unrecognized input are unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SystemEventsFilter other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(StartDate, other.StartDate)) return false;
    if (!object.Equals(EndDate, other.EndDate)) return false;
    if (!object.Equals(MessageSubTypes, other.MessageSubTypes)) return false;
    if (!object.Equals(Employees, other.Employees)) return false;
    if (!object.Equals(Groups, other.Groups)) return false;
    if (!object.Equals(Drivers, other.Drivers)) return false;
    if (!object.Equals(Vehicles, other.Vehicles)) return false;
    if (IsAllEmployees != other.IsAllEmployees) return false;
    if (IsAllEvents != other.IsAllEvents) return false;
    if (IsAllDevices != other.IsAllDevices) return false;
    if (IsAllVehicles != other.IsAllVehicles) return false;
    if (FaceFilter != other.FaceFilter) return false;
    if (AlcoFilter != other.AlcoFilter) return false;
    if (AlcoThreshold != other.AlcoThreshold) return false;
    if (TemperatureFilter != other.TemperatureFilter) return false;
    if (TemperatureState != other.TemperatureState) return false;
    if (AlcoholUnit != other.AlcoholUnit) return false;
    if (!object.Equals(Fields, other.Fields)) return false;
    if (ScaleFilter != other.ScaleFilter) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each present field only, so equal messages hash equal as
    // Equals requires. XOR can cancel: a filter with only IsAllEmployees and IsAllEvents true
    // hashes to 1^1^1 = 1, like an empty one, and Equals still tells them apart.
    int hash = 1;
    if (startDate_ != null) hash ^= StartDate.GetHashCode();
    if (endDate_ != null) hash ^= EndDate.GetHashCode();
    if (messageSubTypes_ != null) hash ^= MessageSubTypes.GetHashCode();
    if (employees_ != null) hash ^= Employees.GetHashCode();
    if (groups_ != null) hash ^= Groups.GetHashCode();
    if (drivers_ != null) hash ^= Drivers.GetHashCode();
    if (vehicles_ != null) hash ^= Vehicles.GetHashCode();
    if (IsAllEmployees != false) hash ^= IsAllEmployees.GetHashCode();
    if (IsAllEvents != false) hash ^= IsAllEvents.GetHashCode();
    if (IsAllDevices != false) hash ^= IsAllDevices.GetHashCode();
    if (IsAllVehicles != false) hash ^= IsAllVehicles.GetHashCode();
    if (faceFilter_ != null) hash ^= FaceFilter.GetHashCode();
    if (alcoFilter_ != null) hash ^= AlcoFilter.GetHashCode();
    if (alcoThreshold_ != null) hash ^= AlcoThreshold.GetHashCode();
    if (temperatureFilter_ != null) hash ^= TemperatureFilter.GetHashCode();
    if (temperatureState_ != null) hash ^= TemperatureState.GetHashCode();
    if (alcoholUnit_ != null) hash ^= AlcoholUnit.GetHashCode();
    if (fields_ != null) hash ^= Fields.GetHashCode();
    if (scaleFilter_ != null) hash ^= ScaleFilter.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as diagnostic JSON, the same text the debugger display shows.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Hands the message to the output stream, which calls back into InternalWriteTo through
  /// IBufferMessage.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  /// <summary>
  /// Writes present fields in ascending field number, each as a tag followed by its value;
  /// WriteMessage prefixes nested messages with their length. For example, a present StartDate
  /// writes tag 10 (field 1, wire type 2), then its length and bytes. Unknown fields are appended
  /// last, so a parse-then-write round trip keeps them, though not at their input positions.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (startDate_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(StartDate);
    }
    if (endDate_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(EndDate);
    }
    if (messageSubTypes_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(MessageSubTypes);
    }
    if (employees_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Employees);
    }
    if (groups_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(Groups);
    }
    if (drivers_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(Drivers);
    }
    if (vehicles_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(Vehicles);
    }
    // Bool tags use wire type 0: field 8 gives 8*8+0 = 64, and the value is a one-byte varint.
    if (IsAllEmployees != false) {
      output.WriteRawTag(64);
      output.WriteBool(IsAllEmployees);
    }
    if (IsAllEvents != false) {
      output.WriteRawTag(72);
      output.WriteBool(IsAllEvents);
    }
    if (IsAllDevices != false) {
      output.WriteRawTag(80);
      output.WriteBool(IsAllDevices);
    }
    if (IsAllVehicles != false) {
      output.WriteRawTag(88);
      output.WriteBool(IsAllVehicles);
    }
    // The codec writes the tag and a wrapper message even when the value is 0, so a set zero
    // survives serialization, which a plain int field would not.
    if (faceFilter_ != null) {
      _single_faceFilter_codec.WriteTagAndValue(ref output, FaceFilter);
    }
    if (alcoFilter_ != null) {
      _single_alcoFilter_codec.WriteTagAndValue(ref output, AlcoFilter);
    }
    if (alcoThreshold_ != null) {
      _single_alcoThreshold_codec.WriteTagAndValue(ref output, AlcoThreshold);
    }
    if (temperatureFilter_ != null) {
      _single_temperatureFilter_codec.WriteTagAndValue(ref output, TemperatureFilter);
    }
    if (temperatureState_ != null) {
      _single_temperatureState_codec.WriteTagAndValue(ref output, TemperatureState);
    }
    if (alcoholUnit_ != null) {
      _single_alcoholUnit_codec.WriteTagAndValue(ref output, AlcoholUnit);
    }
    if (fields_ != null) {
      // Tag 146 for field 18 (18*8+2) exceeds 127, so as a varint it becomes two bytes. The first
      // byte is 146: the low seven bits, 18, with the continuation bit set. The second is 146 >> 7
      // = 1.
      output.WriteRawTag(146, 1);
      output.WriteMessage(Fields);
    }
    if (scaleFilter_ != null) {
      _single_scaleFilter_codec.WriteTagAndValue(ref output, ScaleFilter);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must count exactly the bytes InternalWriteTo emits, field for field, because
    // ComputeMessageSize relies on it for the length prefix when this message is nested. The 1
    // added for fields 1 to 7 is their one-byte tag.
    int size = 0;
    if (startDate_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(StartDate);
    }
    if (endDate_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndDate);
    }
    if (messageSubTypes_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MessageSubTypes);
    }
    if (employees_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Employees);
    }
    if (groups_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Groups);
    }
    if (drivers_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Drivers);
    }
    if (vehicles_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Vehicles);
    }
    if (IsAllEmployees != false) {
      // One tag byte plus one byte for the varint true.
      size += 1 + 1;
    }
    if (IsAllEvents != false) {
      size += 1 + 1;
    }
    if (IsAllDevices != false) {
      size += 1 + 1;
    }
    if (IsAllVehicles != false) {
      size += 1 + 1;
    }
    if (faceFilter_ != null) {
      size += _single_faceFilter_codec.CalculateSizeWithTag(FaceFilter);
    }
    if (alcoFilter_ != null) {
      size += _single_alcoFilter_codec.CalculateSizeWithTag(AlcoFilter);
    }
    if (alcoThreshold_ != null) {
      size += _single_alcoThreshold_codec.CalculateSizeWithTag(AlcoThreshold);
    }
    if (temperatureFilter_ != null) {
      size += _single_temperatureFilter_codec.CalculateSizeWithTag(TemperatureFilter);
    }
    if (temperatureState_ != null) {
      size += _single_temperatureState_codec.CalculateSizeWithTag(TemperatureState);
    }
    if (alcoholUnit_ != null) {
      size += _single_alcoholUnit_codec.CalculateSizeWithTag(AlcoholUnit);
    }
    if (fields_ != null) {
      // The 2 covers the two-byte tag of field 18, matching the two raw bytes written for it.
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(Fields);
    }
    if (scaleFilter_ != null) {
      size += _single_scaleFilter_codec.CalculateSizeWithTag(ScaleFilter);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Overlays other onto this message; a null other does nothing. Present submessages merge
  /// recursively into this one's, bools copy only true, and wrapper ints follow the rule below. A
  /// field that is absent in other never clears a field here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SystemEventsFilter other) {
    if (other == null) {
      return;
    }
    if (other.startDate_ != null) {
      if (startDate_ == null) {
        // Creating an empty Timestamp and merging into it copies other's values instead of sharing
        // its instance.
        StartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      StartDate.MergeFrom(other.StartDate);
    }
    if (other.endDate_ != null) {
      if (endDate_ == null) {
        EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      EndDate.MergeFrom(other.EndDate);
    }
    if (other.messageSubTypes_ != null) {
      if (messageSubTypes_ == null) {
        MessageSubTypes = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      MessageSubTypes.MergeFrom(other.MessageSubTypes);
    }
    if (other.employees_ != null) {
      if (employees_ == null) {
        Employees = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      Employees.MergeFrom(other.Employees);
    }
    if (other.groups_ != null) {
      if (groups_ == null) {
        Groups = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      Groups.MergeFrom(other.Groups);
    }
    if (other.drivers_ != null) {
      if (drivers_ == null) {
        Drivers = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      Drivers.MergeFrom(other.Drivers);
    }
    if (other.vehicles_ != null) {
      if (vehicles_ == null) {
        Vehicles = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      Vehicles.MergeFrom(other.Vehicles);
    }
    if (other.IsAllEmployees != false) {
      IsAllEmployees = other.IsAllEmployees;
    }
    if (other.IsAllEvents != false) {
      IsAllEvents = other.IsAllEvents;
    }
    if (other.IsAllDevices != false) {
      IsAllDevices = other.IsAllDevices;
    }
    if (other.IsAllVehicles != false) {
      IsAllVehicles = other.IsAllVehicles;
    }
    if (other.faceFilter_ != null) {
      // A wrapper value replaces the current one unless it is 0 and this side already holds a
      // value. With AlcoFilter 5 here and 0 in other, 5 is kept; with null here, 0 is taken.
      // Parsing applies the same rule.
      if (faceFilter_ == null || other.FaceFilter != 0) {
        FaceFilter = other.FaceFilter;
      }
    }
    if (other.alcoFilter_ != null) {
      if (alcoFilter_ == null || other.AlcoFilter != 0) {
        AlcoFilter = other.AlcoFilter;
      }
    }
    if (other.alcoThreshold_ != null) {
      if (alcoThreshold_ == null || other.AlcoThreshold != 0) {
        AlcoThreshold = other.AlcoThreshold;
      }
    }
    if (other.temperatureFilter_ != null) {
      if (temperatureFilter_ == null || other.TemperatureFilter != 0) {
        TemperatureFilter = other.TemperatureFilter;
      }
    }
    if (other.temperatureState_ != null) {
      if (temperatureState_ == null || other.TemperatureState != 0) {
        TemperatureState = other.TemperatureState;
      }
    }
    if (other.alcoholUnit_ != null) {
      if (alcoholUnit_ == null || other.AlcoholUnit != 0) {
        AlcoholUnit = other.AlcoholUnit;
      }
    }
    if (other.fields_ != null) {
      if (fields_ == null) {
        Fields = new global::dralaria.driver.beltano.grpc.common.NullableString();
      }
      Fields.MergeFrom(other.Fields);
    }
    if (other.scaleFilter_ != null) {
      if (scaleFilter_ == null || other.ScaleFilter != 0) {
        ScaleFilter = other.ScaleFilter;
      }
    }
    // Unknown fields from both sides are combined rather than one set replacing the other.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Parses from a stream by merging into the current contents, so fields already set stay unless
  /// the input overrides them; the stream calls back into InternalMergeFrom.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    // Reads tags until ReadTag returns 0 at the end of input and switches on the full tag value. A
    // known field number arriving with another wire type therefore falls to default and is kept as
    // unknown. Repeated occurrences of a message field merge into the existing instance, while a
    // repeated bool takes the last value.
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag are its wire type, and 4 marks the end of a group, after which
    // nothing more belongs to this message.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognized tags are read and stored together with their data instead of being
          // dropped, so they are written out again later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Reuses an existing StartDate, so parsing into a message that already has one merges
          // the two Timestamps field by field.
          if (startDate_ == null) {
            StartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(StartDate);
          break;
        }
        case 18: {
          if (endDate_ == null) {
            EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(EndDate);
          break;
        }
        case 26: {
          if (messageSubTypes_ == null) {
            MessageSubTypes = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(MessageSubTypes);
          break;
        }
        case 34: {
          if (employees_ == null) {
            Employees = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(Employees);
          break;
        }
        case 42: {
          if (groups_ == null) {
            Groups = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(Groups);
          break;
        }
        case 50: {
          if (drivers_ == null) {
            Drivers = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(Drivers);
          break;
        }
        case 58: {
          if (vehicles_ == null) {
            Vehicles = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(Vehicles);
          break;
        }
        case 64: {
          // Plain assignment: a later occurrence of this tag overwrites an earlier one, including
          // with false.
          IsAllEmployees = input.ReadBool();
          break;
        }
        case 72: {
          IsAllEvents = input.ReadBool();
          break;
        }
        case 80: {
          IsAllDevices = input.ReadBool();
          break;
        }
        case 88: {
          IsAllVehicles = input.ReadBool();
          break;
        }
        case 98: {
          // The codec reads the whole wrapper message; an empty wrapper yields 0, which then sets
          // FaceFilter only if it was null.
          int? value = _single_faceFilter_codec.Read(ref input);
          if (faceFilter_ == null || value != 0) {
            FaceFilter = value;
          }
          break;
        }
        case 106: {
          int? value = _single_alcoFilter_codec.Read(ref input);
          if (alcoFilter_ == null || value != 0) {
            AlcoFilter = value;
          }
          break;
        }
        case 114: {
          int? value = _single_alcoThreshold_codec.Read(ref input);
          if (alcoThreshold_ == null || value != 0) {
            AlcoThreshold = value;
          }
          break;
        }
        case 122: {
          int? value = _single_temperatureFilter_codec.Read(ref input);
          if (temperatureFilter_ == null || value != 0) {
            TemperatureFilter = value;
          }
          break;
        }
        case 130: {
          int? value = _single_temperatureState_codec.Read(ref input);
          if (temperatureState_ == null || value != 0) {
            TemperatureState = value;
          }
          break;
        }
        case 138: {
          int? value = _single_alcoholUnit_codec.Read(ref input);
          if (alcoholUnit_ == null || value != 0) {
            AlcoholUnit = value;
          }
          break;
        }
        // The switch compares the decoded tag, so field 18 matches 146 here even though it arrives
        // as the two bytes 146 and 1.
        case 146: {
          if (fields_ == null) {
            Fields = new global::dralaria.driver.beltano.grpc.common.NullableString();
          }
          input.ReadMessage(Fields);
          break;
        }
        case 154: {
          int? value = _single_scaleFilter_codec.Read(ref input);
          if (scaleFilter_ == null || value != 0) {
            ScaleFilter = value;
          }
          break;
        }
      }
    }
  }
}
#endregion
}
#endregion
