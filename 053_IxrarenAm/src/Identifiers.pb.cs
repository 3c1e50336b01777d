/*
 * Holds one biometric identifier record as a protocol buffer message and converts it to and from
 * the binary wire format. Writing goes through WriteTo, which hands off to InternalWriteTo; that
 * method emits only fields holding non-default values, in ascending field-number order.
 * CalculateSize must predict exactly the bytes that InternalWriteTo writes. Parsing goes through
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each wire tag and keeps
 * tags it does not recognise in _unknownFields. Clone, MergeFrom(other), Equals and GetHashCode
 * all follow the same rule for deciding when a field counts as set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

#region Messages
/// <summary>
///Параметры биометрического идентификатора
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class BiometricDescriptor : pb::IMessage<BiometricDescriptor>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by every instance; its factory makes a blank message, and parsing then
  /// fills that message through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<BiometricDescriptor> _parser = new pb::MessageParser<BiometricDescriptor>(() => new BiometricDescriptor());
  /// <summary>
  /// Holds fields whose tags InternalMergeFrom does not recognise, so that writing the message back
  /// out keeps them; it stays null until the first such tag arrives.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<BiometricDescriptor> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Takes the second message type of the Identifiers file descriptor, so this index has to
    // follow the order in which the messages are declared, or reflection and JSON formatting would
    // describe the wrong type.
    get { return global::Ixraren.Am.IdentifiersReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public BiometricDescriptor() {
  }

  /// <summary>
  /// Makes a deep copy: message-typed fields are cloned only when set, so a null stays null and
  /// presence is kept, and repeated fields get fresh lists. Strings and ByteString are immutable,
  /// so sharing those references is enough, and changing the copy never affects the original.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public BiometricDescriptor(BiometricDescriptor other) : this() {
    id_ = other.id_;
    driverId_ = other.driverId_;
    index_ = other.index_;
    constraint_ = other.constraint_;
    blocked_ = other.blocked_ != null ? other.blocked_.Clone() : null;
    antiPassBack_ = other.antiPassBack_ != null ? other.antiPassBack_.Clone() : null;
    beginTime_ = other.beginTime_ != null ? other.beginTime_.Clone() : null;
    expiredTime_ = other.expiredTime_ != null ? other.expiredTime_.Clone() : null;
    serialId_ = other.serialId_;
    blob_ = other.blob_;
    personId_ = other.personId_;
    name_ = other.name_;
    source_ = other.source_;
    externalId_ = other.externalId_;
    // Repeated fields are readonly and created with the object, so they are never null and are
    // cloned without a null check.
    extendedParams_ = other.extendedParams_.Clone();
    accessLevels_ = other.accessLevels_.Clone();
    inheritedAccessLevels_ = other.inheritedAccessLevels_.Clone();
    inheritAccessLevels_ = other.inheritAccessLevels_;
    createdAt_ = other.createdAt_ != null ? other.createdAt_.Clone() : null;
    updatedAt_ = other.updatedAt_ != null ? other.updatedAt_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public BiometricDescriptor Clone() {
    return new BiometricDescriptor(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// String fields start as the empty string, never null; because the setter rejects null, the
  /// Length checks in serialization, hashing and merging can never throw.
  /// </summary>
  private string id_ = "";

  /// <summary>
  ///Уникальный идентификатор
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Id {
    get { return id_; }
    set {
      // Assigning null throws ArgumentNullException; assign the empty string to clear the field,
      // which also stops it from being written.
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "driver_id" field.</summary>
  public const int DriverIdFieldNumber = 2;
  private string driverId_ = "";

  /// <summary>
  ///Идентификтор в оборудовании
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string DriverId {
    get { return driverId_; }
    set {
      driverId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 3;
  /// <summary>
  /// Zero is the default, so an Index of zero is never written and looks exactly like an unset
  /// value.
  /// </summary>
  private int index_;

  /// <summary>
  ///Идекс (позиция в хранилище) идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "constraint" field.</summary>
  public const int ConstraintFieldNumber = 4;
  /// <summary>
  /// Unknown acts as the unset value: it is not written, not hashed, and never overwrites another
  /// value during a merge.
  /// </summary>
  private global::Ixraren.Am.BiometricConstraints constraint_ = global::Ixraren.Am.BiometricConstraints.Unknown;

  /// <summary>
  ///Требование к биометрии
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Ixraren.Am.BiometricConstraints Constraint {
    get { return constraint_; }
    set {
      constraint_ = value;
    }
  }

  /// <summary>Field number for the "blocked" field.</summary>
  public const int BlockedFieldNumber = 5;
  /// <summary>
  /// Wrapped in BoolValue so the field has three states: null means absent, which differs from a
  /// present wrapper holding false.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.BoolValue blocked_;

  /// <summary>
  ///Блокировка данного идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.BoolValue Blocked {
    get { return blocked_; }
    set {
      // Accepts null, which clears the field; a non-null wrapper is written even when its inner
      // value is false.
      blocked_ = value;
    }
  }

  /// <summary>Field number for the "anti_pass_back" field.</summary>
  public const int AntiPassBackFieldNumber = 6;
  private global::Google.Protobuf.WellKnownTypes.BoolValue antiPassBack_;

  /// <summary>
  ///Включить/исключить антипассбек для данного идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.BoolValue AntiPassBack {
    get { return antiPassBack_; }
    set {
      antiPassBack_ = value;
    }
  }

  /// <summary>Field number for the "begin_time" field.</summary>
  public const int BeginTimeFieldNumber = 7;
  /// <summary>
  /// Null means no start time was sent; a Timestamp object holding zero still counts as set and is
  /// written.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp beginTime_;

  /// <summary>
  ///Отметка начала действия идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp BeginTime {
    get { return beginTime_; }
    set {
      beginTime_ = value;
    }
  }

  /// <summary>Field number for the "expired_time" field.</summary>
  public const int ExpiredTimeFieldNumber = 8;
  private global::Google.Protobuf.WellKnownTypes.Timestamp expiredTime_;

  /// <summary>
  ///Отметка доконца действия идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ExpiredTime {
    get { return expiredTime_; }
    set {
      expiredTime_ = value;
    }
  }

  /// <summary>Field number for the "serial_id" field.</summary>
  public const int SerialIdFieldNumber = 10;
  /// <summary>
  /// Uses field number 10, so its varint tag is (10&lt;&lt;3)|0 = 80.
  /// </summary>
  private int serialId_;

  /// <summary>
  ///Информация about the driver.identifiers.serial number/etc
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int SerialId {
    get { return serialId_; }
    set {
      serialId_ = value;
    }
  }

  /// <summary>Field number for the "blob" field.</summary>
  public const int BlobFieldNumber = 11;
  /// <summary>
  /// Starts as ByteString.Empty; an empty blob counts as unset and is skipped when writing.
  /// </summary>
  private pb::ByteString blob_ = pb::ByteString.Empty;

  /// <summary>
  ///Данные о биометрии. Шаблон, либо сохраненное изображение
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pb::ByteString Blob {
    get { return blob_; }
    set {
      blob_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "person_id" field.</summary>
  public const int PersonIdFieldNumber = 12;
  private string personId_ = "";

  /// <summary>
  ///Идентификатор персоны
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string PersonId {
    get { return personId_; }
    set {
      personId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 13;
  private string name_ = "";

  /// <summary>
  ///Имя идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "source" field.</summary>
  public const int SourceFieldNumber = 14;
  private string source_ = "";

  /// <summary>
  ///Источник идентификатора
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Source {
    get { return source_; }
    set {
      source_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "external_id" field.</summary>
  public const int ExternalIdFieldNumber = 15;
  private string externalId_ = "";

  /// <summary>
  ///Идентификатор во внешней системе
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ExternalId {
    get { return externalId_; }
    set {
      externalId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "extended_params" field.</summary>
  public const int ExtendedParamsFieldNumber = 20;
  /// <summary>
  /// 162 is the tag for field 20 with wire type 2 (length-delimited): (20&lt;&lt;3)|2 = 162. Every
  /// list element is written with this tag in front of it.
  /// </summary>
  private static readonly pb::FieldCodec<global::Ixraren.Am.PropertyValueDescriptor> _repeated_extendedParams_codec
      = pb::FieldCodec.ForMessage(162, global::Ixraren.Am.PropertyValueDescriptor.Parser);
  /// <summary>
  /// The list is never replaced and has no setter, so callers change its contents through the
  /// getter, and merging appends to this same list.
  /// </summary>
  private readonly pbc::RepeatedField<global::Ixraren.Am.PropertyValueDescriptor> extendedParams_ = new pbc::RepeatedField<global::Ixraren.Am.PropertyValueDescriptor>();
  /// <summary>
  ///Параметры идентификатора
  /// </summary>
  [global::System.Obsolete]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Ixraren.Am.PropertyValueDescriptor> ExtendedParams {
    // Marked obsolete; the class's own serialization, equality and merge code uses the backing
    // field directly, so it is still read and written.
    get { return extendedParams_; }
  }

  /// <summary>Field number for the "access_levels" field.</summary>
  public const int AccessLevelsFieldNumber = 21;
  private static readonly pb::FieldCodec<global::Ixraren.Am.AccessLevelDescriptor> _repeated_accessLevels_codec
      = pb::FieldCodec.ForMessage(170, global::Ixraren.Am.AccessLevelDescriptor.Parser);
  /// <summary>
  /// Has the same element type as InheritedAccessLevels but its own tag, 170 = (21&lt;&lt;3)|2, so
  /// the two lists stay separate on the wire.
  /// </summary>
  private readonly pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor> accessLevels_ = new pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor>();
  /// <summary>
  ///Уровни доступа
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor> AccessLevels {
    get { return accessLevels_; }
  }

  /// <summary>Field number for the "inherited_access_levels" field.</summary>
  public const int InheritedAccessLevelsFieldNumber = 22;
  private static readonly pb::FieldCodec<global::Ixraren.Am.AccessLevelDescriptor> _repeated_inheritedAccessLevels_codec
      = pb::FieldCodec.ForMessage(178, global::Ixraren.Am.AccessLevelDescriptor.Parser);
  /// <summary>
  /// Its tag is 178 = (22&lt;&lt;3)|2; parsing adds elements only to this list, never to
  /// AccessLevels.
  /// </summary>
  private readonly pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor> inheritedAccessLevels_ = new pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor>();
  /// <summary>
  ///Унаследованные уровни доступа
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Ixraren.Am.AccessLevelDescriptor> InheritedAccessLevels {
    get { return inheritedAccessLevels_; }
  }

  /// <summary>Field number for the "inherit_access_levels" field.</summary>
  public const int InheritAccessLevelsFieldNumber = 41;
  /// <summary>
  /// False is the default and is never written, so a receiver cannot tell an explicit false from an
  /// absent field.
  /// </summary>
  private bool inheritAccessLevels_;

  /// <summary>
  ///Наследовать унаследованные точкой прохода уровни доступа
  ///Значение этого параметра игнорируется DeviceProfile
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool InheritAccessLevels {
    get { return inheritAccessLevels_; }
    set {
      inheritAccessLevels_ = value;
    }
  }

  /// <summary>Field number for the "created_at" field.</summary>
  public const int CreatedAtFieldNumber = 50;
  /// <summary>
  /// Field 50 needs a two-byte tag, which CalculateSize counts as 2.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp createdAt_;

  /// <summary>
  ///Время создания (заполняется системой)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp CreatedAt {
    get { return createdAt_; }
    set {
      createdAt_ = value;
    }
  }

  /// <summary>Field number for the "updated_at" field.</summary>
  public const int UpdatedAtFieldNumber = 51;
  private global::Google.Protobuf.WellKnownTypes.Timestamp updatedAt_;

  /// <summary>
  ///Время последнего обновления (заполняется системой)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp UpdatedAt {
    get { return updatedAt_; }
    set {
      updatedAt_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as cast gives null for any other type, so the typed Equals returns false for those.
    return Equals(other as BiometricDescriptor);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(BiometricDescriptor other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The fields are compared in declaration order and the method stops at the first difference;
    // strings are compared by ordinal value.
    if (Id != other.Id) return false;
    if (DriverId != other.DriverId) return false;
    if (Index != other.Index) return false;
    if (Constraint != other.Constraint) return false;
    // object.Equals counts two nulls as equal and a null against a set wrapper as different, so an
    // absent Blocked never equals a present Blocked holding false.
    if (!object.Equals(Blocked, other.Blocked)) return false;
    if (!object.Equals(AntiPassBack, other.AntiPassBack)) return false;
    if (!object.Equals(BeginTime, other.BeginTime)) return false;
    if (!object.Equals(ExpiredTime, other.ExpiredTime)) return false;
    if (SerialId != other.SerialId) return false;
    // ByteString overloads != to compare contents, so two separate buffers with the same bytes are
    // equal.
    if (Blob != other.Blob) return false;
    if (PersonId != other.PersonId) return false;
    if (Name != other.Name) return false;
    if (Source != other.Source) return false;
    if (ExternalId != other.ExternalId) return false;
    // Repeated fields are equal only when they have the same count and equal elements in the same
    // order.
    if(!extendedParams_.Equals(other.extendedParams_)) return false;
    if(!accessLevels_.Equals(other.accessLevels_)) return false;
    if(!inheritedAccessLevels_.Equals(other.inheritedAccessLevels_)) return false;
    if (InheritAccessLevels != other.InheritAccessLevels) return false;
    if (!object.Equals(CreatedAt, other.CreatedAt)) return false;
    if (!object.Equals(UpdatedAt, other.UpdatedAt)) return false;
    // Unknown fields take part too, so two messages that differ only in unrecognised data are not
    // equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field; default and null fields are
    // skipped, matching the cases that serialization treats as unset.
    int hash = 1;
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (DriverId.Length != 0) hash ^= DriverId.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    if (Constraint != global::Ixraren.Am.BiometricConstraints.Unknown) hash ^= Constraint.GetHashCode();
    if (blocked_ != null) hash ^= Blocked.GetHashCode();
    if (antiPassBack_ != null) hash ^= AntiPassBack.GetHashCode();
    if (beginTime_ != null) hash ^= BeginTime.GetHashCode();
    if (expiredTime_ != null) hash ^= ExpiredTime.GetHashCode();
    if (SerialId != 0) hash ^= SerialId.GetHashCode();
    if (Blob.Length != 0) hash ^= Blob.GetHashCode();
    if (PersonId.Length != 0) hash ^= PersonId.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Source.Length != 0) hash ^= Source.GetHashCode();
    if (ExternalId.Length != 0) hash ^= ExternalId.GetHashCode();
    // Lists are always mixed in, even when empty, because they are never null.
    hash ^= extendedParams_.GetHashCode();
    hash ^= accessLevels_.GetHashCode();
    hash ^= inheritedAccessLevels_.GetHashCode();
    if (InheritAccessLevels != false) hash ^= InheritAccessLevels.GetHashCode();
    if (createdAt_ != null) hash ^= CreatedAt.GetHashCode();
    if (updatedAt_ != null) hash ^= UpdatedAt.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Produces the JSON diagnostic form, which is meant for debugging output rather than for
    // exchanging data.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 10 is field 1 with wire type 2: (1<<3)|2. The field is written only when the string is
    // non-empty.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (DriverId.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(DriverId);
    }
    // Tag 24 is field 3 as a varint. A negative Index is written as a ten-byte varint, for example
    // -1 takes ten bytes plus the tag.
    if (Index != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Index);
    }
    // The enum is written as its integer value; Unknown is skipped like any other default.
    if (Constraint != global::Ixraren.Am.BiometricConstraints.Unknown) {
      output.WriteRawTag(32);
      output.WriteEnum((int) Constraint);
    }
    // A message field is written whenever its object is set, even if its inner value is the
    // default; tag 42 = (5<<3)|2.
    if (blocked_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(Blocked);
    }
    if (antiPassBack_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(AntiPassBack);
    }
    if (beginTime_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(BeginTime);
    }
    if (expiredTime_ != null) {
      output.WriteRawTag(66);
      output.WriteMessage(ExpiredTime);
    }
    if (SerialId != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(SerialId);
    }
    if (Blob.Length != 0) {
      output.WriteRawTag(90);
      output.WriteBytes(Blob);
    }
    if (PersonId.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(PersonId);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(Name);
    }
    if (Source.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(Source);
    }
    if (ExternalId.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(ExternalId);
    }
    // Each element is written with its codec's tag; an empty list writes nothing.
    extendedParams_.WriteTo(ref output, _repeated_extendedParams_codec);
    accessLevels_.WriteTo(ref output, _repeated_accessLevels_codec);
    inheritedAccessLevels_.WriteTo(ref output, _repeated_inheritedAccessLevels_codec);
    if (InheritAccessLevels != false) {
      // Tag 328 = (41<<3)|0 does not fit in seven bits, so it is written as a two-byte varint: 328
      // & 127 = 72, plus the continuation bit gives 200, and 328 >> 7 = 2.
      output.WriteRawTag(200, 2);
      output.WriteBool(InheritAccessLevels);
    }
    if (createdAt_ != null) {
      // Tag 402 = (50<<3)|2 becomes the varint bytes 146 (402 & 127 = 18, plus 128) and 3 (402 >>
      // 7).
      output.WriteRawTag(146, 3);
      output.WriteMessage(CreatedAt);
    }
    if (updatedAt_ != null) {
      // Tag 410 = (51<<3)|2 becomes 154 (26 plus 128) and 3.
      output.WriteRawTag(154, 3);
      output.WriteMessage(UpdatedAt);
    }
    if (_unknownFields != null) {
      // Unrecognised fields are written last, after all known fields, so they survive a
      // parse-and-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must mirror InternalWriteTo field by field: each leading 1 is the one-byte tag for field
    // numbers up to 15. Any field added to one method must be added to the other, or the length
    // prefixes of enclosing messages will be wrong.
    int size = 0;
    if (Id.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (DriverId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DriverId);
    }
    if (Index != 0) {
      // Returns 10 for negative values, matching the ten-byte varint that InternalWriteTo writes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (Constraint != global::Ixraren.Am.BiometricConstraints.Unknown) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Constraint);
    }
    if (blocked_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Blocked);
    }
    if (antiPassBack_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AntiPassBack);
    }
    if (beginTime_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BeginTime);
    }
    if (expiredTime_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExpiredTime);
    }
    if (SerialId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SerialId);
    }
    if (Blob.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(Blob);
    }
    if (PersonId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PersonId);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Source.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Source);
    }
    if (ExternalId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ExternalId);
    }
    size += extendedParams_.CalculateSize(_repeated_extendedParams_codec);
    size += accessLevels_.CalculateSize(_repeated_accessLevels_codec);
    size += inheritedAccessLevels_.CalculateSize(_repeated_inheritedAccessLevels_codec);
    if (InheritAccessLevels != false) {
      // Two bytes for the tag 200, 2 plus one byte for the boolean value.
      size += 2 + 1;
    }
    if (createdAt_ != null) {
      // Field numbers of 16 and above need two tag bytes, so the prefix here is 2 instead of 1.
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CreatedAt);
    }
    if (updatedAt_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdatedAt);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(BiometricDescriptor other) {
    // A null source is ignored instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field. For example, if
    // this.Index is 5 and other.Index is 0, Index stays 5.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.DriverId.Length != 0) {
      DriverId = other.DriverId;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.Constraint != global::Ixraren.Am.BiometricConstraints.Unknown) {
      Constraint = other.Constraint;
    }
    // Present message fields merge into the existing object instead of replacing it. With a
    // BoolValue, other.Blocked holding false leaves a current true unchanged, because the
    // wrapper's own merge skips default values.
    if (other.blocked_ != null) {
      if (blocked_ == null) {
        Blocked = new global::Google.Protobuf.WellKnownTypes.BoolValue();
      }
      Blocked.MergeFrom(other.Blocked);
    }
    if (other.antiPassBack_ != null) {
      if (antiPassBack_ == null) {
        AntiPassBack = new global::Google.Protobuf.WellKnownTypes.BoolValue();
      }
      AntiPassBack.MergeFrom(other.AntiPassBack);
    }
    if (other.beginTime_ != null) {
      if (beginTime_ == null) {
        BeginTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      BeginTime.MergeFrom(other.BeginTime);
    }
    if (other.expiredTime_ != null) {
      if (expiredTime_ == null) {
        ExpiredTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      ExpiredTime.MergeFrom(other.ExpiredTime);
    }
    if (other.SerialId != 0) {
      SerialId = other.SerialId;
    }
    if (other.Blob.Length != 0) {
      Blob = other.Blob;
    }
    if (other.PersonId.Length != 0) {
      PersonId = other.PersonId;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Source.Length != 0) {
      Source = other.Source;
    }
    if (other.ExternalId.Length != 0) {
      ExternalId = other.ExternalId;
    }
    // Lists are appended, not replaced, and duplicate elements are kept: merging [A] into [A]
    // gives [A, A].
    extendedParams_.Add(other.extendedParams_);
    accessLevels_.Add(other.accessLevels_);
    inheritedAccessLevels_.Add(other.inheritedAccessLevels_);
    // Once true, InheritAccessLevels cannot be turned off by merging, because a false from the
    // source is skipped.
    if (other.InheritAccessLevels != false) {
      InheritAccessLevels = other.InheritAccessLevels;
    }
    if (other.createdAt_ != null) {
      if (createdAt_ == null) {
        CreatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      CreatedAt.MergeFrom(other.CreatedAt);
    }
    if (other.updatedAt_ != null) {
      if (updatedAt_ == null) {
        UpdatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      UpdatedAt.MergeFrom(other.UpdatedAt);
    }
    // Unknown fields from both messages are combined into this message's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parsing into an existing instance merges with what is already there instead of clearing it
    // first.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags that match no case are kept, and so is a known field number sent with an
          // unexpected wire type: field 3 sent as length-delimited arrives as tag 26 and goes here
          // instead of into Index.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If a scalar field appears more than once in the input, the last value wins.
          Id = input.ReadString();
          break;
        }
        case 18: {
          DriverId = input.ReadString();
          break;
        }
        case 24: {
          Index = input.ReadInt32();
          break;
        }
        case 32: {
          // Numbers with no matching BiometricConstraints member are kept as they are through the
          // cast, not rejected.
          Constraint = (global::Ixraren.Am.BiometricConstraints) input.ReadEnum();
          break;
        }
        case 42: {
          // The existing wrapper is reused, so repeated occurrences of this field merge into one
          // object.
          if (blocked_ == null) {
            Blocked = new global::Google.Protobuf.WellKnownTypes.BoolValue();
          }
          input.ReadMessage(Blocked);
          break;
        }
        case 50: {
          if (antiPassBack_ == null) {
            AntiPassBack = new global::Google.Protobuf.WellKnownTypes.BoolValue();
          }
          input.ReadMessage(AntiPassBack);
          break;
        }
        case 58: {
          if (beginTime_ == null) {
            BeginTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(BeginTime);
          break;
        }
        case 66: {
          if (expiredTime_ == null) {
            ExpiredTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(ExpiredTime);
          break;
        }
        case 80: {
          SerialId = input.ReadInt32();
          break;
        }
        case 90: {
          Blob = input.ReadBytes();
          break;
        }
        case 98: {
          PersonId = input.ReadString();
          break;
        }
        case 106: {
          Name = input.ReadString();
          break;
        }
        case 114: {
          Source = input.ReadString();
          break;
        }
        case 122: {
          ExternalId = input.ReadString();
          break;
        }
        case 162: {
          // Each occurrence of tag 162 adds elements to the list, so entries spread across the
          // input accumulate.
          extendedParams_.AddEntriesFrom(ref input, _repeated_extendedParams_codec);
          break;
        }
        case 170: {
          accessLevels_.AddEntriesFrom(ref input, _repeated_accessLevels_codec);
          break;
        }
        case 178: {
          inheritedAccessLevels_.AddEntriesFrom(ref input, _repeated_inheritedAccessLevels_codec);
          break;
        }
        case 328: {
          // Tag 328 is field 41 read as a varint boolean.
          InheritAccessLevels = input.ReadBool();
          break;
        }
        case 402: {
          // Tag 402 is field 50 as length-delimited; as with the other messages, an existing
          // Timestamp is merged into rather than replaced.
          if (createdAt_ == null) {
            CreatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(CreatedAt);
          break;
        }
        case 410: {
          if (updatedAt_ == null) {
            UpdatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(UpdatedAt);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
