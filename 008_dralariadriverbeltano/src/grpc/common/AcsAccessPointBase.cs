/*
 * Holds the configuration of one access point in the access-control system as a protobuf message,
 * and converts it to and from the protobuf wire format. Each setting lives in a private field
 * behind a property. Most optional settings are nested wrapper messages that stay null when unset,
 * while the enum lists are readonly RepeatedField instances that always exist. InternalWriteTo
 * emits the set fields in field-number order, and CalculateSize must count exactly those bytes.
 * InternalMergeFrom reads tags back into the same fields, and MergeFrom(AcsAccessPointBase)
 * combines two instances with matching per-field rules. Tags the reader does not recognise are
 * kept in _unknownFields and written out again, so a parse and re-serialise keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  #region Messages
  /// <summary>
  /// The debugger shows the result of ToString, which is diagnostic JSON, without surrounding
  /// quotes because of the nq specifier.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class AcsAccessPointBase : pb::IMessage<AcsAccessPointBase>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for this type. Its factory gives each parse a fresh, all-unset instance, and
    /// the wire data is then merged into it, so a parsed message never carries values left over
    /// from another parse.
    /// </summary>
    private static readonly pb::MessageParser<AcsAccessPointBase> _parser = new pb::MessageParser<AcsAccessPointBase>(() => new AcsAccessPointBase());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not handle, together with their
    /// data. It stays null until the first such field arrives. It is written back after the known
    /// fields, so data written under a newer schema survives a parse and re-serialise through this
    /// type.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Entry point for decoding, for example Parser.ParseFrom(bytes), which ends up in
    /// InternalMergeFrom on a new instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AcsAccessPointBase> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 101 into the message list of the shared file descriptor. It has to match this
      // message's position there, or reflection-based code such as the JSON formatting in ToString
      // would see another message type.
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[101]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field in its unset state: wrappers null, lists empty, the passage mode at
    /// Disabled and both ints at zero. In that state CalculateSize returns 0 and InternalWriteTo
    /// writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsAccessPointBase() {
    }

    /// <summary>
    /// Deep copy. Each nested wrapper message is cloned when present and left null otherwise, enum
    /// and int fields are copied by value, and each list is cloned. Afterwards the copy and the
    /// source share no mutable nested object, so changing a wrapper or list on one does not show up
    /// in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsAccessPointBase(AcsAccessPointBase other) : this() {
      description_ = other.description_ != null ? other.description_.Clone() : null;
      useHolidaysAndTransfers_ = other.useHolidaysAndTransfers_ != null ? other.useHolidaysAndTransfers_.Clone() : null;
      passageByRuleOfTwoPersonsMode_ = other.passageByRuleOfTwoPersonsMode_;
      isGuardOnModeOn_ = other.isGuardOnModeOn_ != null ? other.isGuardOnModeOn_.Clone() : null;
      isGuardOffModeOn_ = other.isGuardOffModeOn_ != null ? other.isGuardOffModeOn_.Clone() : null;
      isOpenForALongTimeModeOn_ = other.isOpenForALongTimeModeOn_ != null ? other.isOpenForALongTimeModeOn_.Clone() : null;
      isLockModeOn_ = other.isLockModeOn_ != null ? other.isLockModeOn_.Clone() : null;
      antipassback_ = other.antipassback_ != null ? other.antipassback_.Clone() : null;
      // The lists need no null check, because each is a readonly field created empty by its
      // initialiser and has no setter. Assigning a readonly field is only possible here because
      // this is a constructor.
      controllerIdentification_ = other.controllerIdentification_.Clone();
      orderedServerIdentificationInString_ = other.orderedServerIdentificationInString_ != null ? other.orderedServerIdentificationInString_.Clone() : null;
      orderedServerIdentification_ = other.orderedServerIdentification_.Clone();
      mainIdentification_ = other.mainIdentification_.Clone();
      serverAlcoFrame_ = other.serverAlcoFrame_ != null ? other.serverAlcoFrame_.Clone() : null;
      dailyAlcoholTestConfirmation_ = other.dailyAlcoholTestConfirmation_ != null ? other.dailyAlcoholTestConfirmation_.Clone() : null;
      serverFace_ = other.serverFace_ != null ? other.serverFace_.Clone() : null;
      serverVehicle_ = other.serverVehicle_ != null ? other.serverVehicle_.Clone() : null;
      isMultiIdentification_ = other.isMultiIdentification_ != null ? other.isMultiIdentification_.Clone() : null;
      isConfirmingKey_ = other.isConfirmingKey_ != null ? other.isConfirmingKey_.Clone() : null;
      vehicleMainIdentification_ = other.vehicleMainIdentification_.Clone();
      vehicleControllerIdentification_ = other.vehicleControllerIdentification_.Clone();
      identificationType_ = other.identificationType_;
      serverVehicleIdentification_ = other.serverVehicleIdentification_ != null ? other.serverVehicleIdentification_.Clone() : null;
      vehicleAssignmentCheckMode_ = other.vehicleAssignmentCheckMode_;
      // The preserved unknown fields are copied as well, so a clone serialises to the same bytes
      // as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcsAccessPointBase Clone() {
      // Goes through the copy constructor, so the result is a deep copy as described there.
      return new AcsAccessPointBase(this);
    }

    /// <summary>
    /// Field number 1. On the wire it is combined with wire type 2 (length-delimited) into the tag
    /// 1 × 8 + 2 = 10. That value is written in InternalWriteTo and matched in InternalMergeFrom.
    /// </summary>
    public const int DescriptionFieldNumber = 1;
    /// <summary>
    /// Null means unset. A null wrapper is skipped by the writer, by the size count, by the hash
    /// and by MergeFrom.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableString description_;
    /// <summary>
    /// Наименование для идентификации в Системе контроля и управления доступом
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString Description {
      get { return description_; }
      set {
        // The setter accepts null, which clears the field so it is no longer written. A wrapper
        // that is present but holds only defaults is still written and still counts as set.
        description_ = value;
      }
    }

    public const int UseHolidaysAndTransfersFieldNumber = 2;
    private global::dralaria.driver.beltano.grpc.common.NullableBool useHolidaysAndTransfers_;
    /// <summary>
    /// Переносить ли действие правил доступа на праздники
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool UseHolidaysAndTransfers {
      get { return useHolidaysAndTransfers_; }
      set {
        useHolidaysAndTransfers_ = value;
      }
    }

    /// <summary>
    /// Field 3 is an enum sent as a varint with the tag 3 × 8 + 0 = 24. Its initial value Disabled
    /// counts as unset: it is not written, not hashed, and is not copied over another value by
    /// MergeFrom.
    /// </summary>
    public const int PassageByRuleOfTwoPersonsModeFieldNumber = 3;
    private global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode passageByRuleOfTwoPersonsMode_ = global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode.PassageByRuleOfTwoPersonsModeDisabled;
    /// <summary>
    /// Значения режима для проходов по правилу двух человек
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode PassageByRuleOfTwoPersonsMode {
      get { return passageByRuleOfTwoPersonsMode_; }
      set {
        passageByRuleOfTwoPersonsMode_ = value;
      }
    }

    /// <summary>
    /// Fields 4 to 8 follow the same optional-wrapper pattern as field 1. Their tags are 34, 42,
    /// 50, 58 and 66, each computed as field × 8 + 2.
    /// </summary>
    public const int IsGuardOnModeOnFieldNumber = 4;
    private global::dralaria.driver.beltano.grpc.common.NullableBool isGuardOnModeOn_;
    /// <summary>
    /// Фиксированный режим постановки на охрану
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsGuardOnModeOn {
      get { return isGuardOnModeOn_; }
      set {
        isGuardOnModeOn_ = value;
      }
    }

    public const int IsGuardOffModeOnFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.NullableBool isGuardOffModeOn_;
    /// <summary>
    /// Фиксированный режим снятия с охраны
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsGuardOffModeOn {
      get { return isGuardOffModeOn_; }
      set {
        isGuardOffModeOn_ = value;
      }
    }

    public const int IsOpenForALongTimeModeOnFieldNumber = 6;
    private global::dralaria.driver.beltano.grpc.common.NullableBool isOpenForALongTimeModeOn_;
    /// <summary>
    /// Фиксированный режим «Открыто долго»
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsOpenForALongTimeModeOn {
      get { return isOpenForALongTimeModeOn_; }
      set {
        isOpenForALongTimeModeOn_ = value;
      }
    }

    public const int IsLockModeOnFieldNumber = 7;
    private global::dralaria.driver.beltano.grpc.common.NullableBool isLockModeOn_;
    /// <summary>
    /// Фиксированный режим «Закрыто»
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsLockModeOn {
      get { return isLockModeOn_; }
      set {
        isLockModeOn_ = value;
      }
    }

    public const int AntipassbackFieldNumber = 8;
    private global::dralaria.driver.beltano.grpc.common.NullableBool antipassback_;
    /// <summary>
    /// Возможность проверки Антипаса
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool Antipassback {
      get { return antipassback_; }
      set {
        antipassback_ = value;
      }
    }

    /// <summary>
    /// The codec for field 9 is built with the tag 9 × 8 + 2 = 74, the length-delimited form. The
    /// list is therefore written packed: one tag and a byte length, followed by every enum value as
    /// a varint. Reading also accepts the unpacked tag 72; see InternalMergeFrom.
    /// </summary>
    public const int ControllerIdentificationFieldNumber = 9;
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.ControllerIdentificationType> _repeated_controllerIdentification_codec
        = pb::FieldCodec.ForEnum(74, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.ControllerIdentificationType) x);
    /// <summary>
    /// The list is readonly and has no setter. Callers change it through the returned
    /// RepeatedField, for example with Add or Clear. An empty list writes nothing and adds nothing
    /// to the size.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ControllerIdentificationType> controllerIdentification_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ControllerIdentificationType>();
    /// <summary>
    /// Идентификаторы, поддерживаемые контроллером
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ControllerIdentificationType> ControllerIdentification {
      get { return controllerIdentification_; }
    }

    /// <summary>
    /// Field 10, tag 82, is handled exactly like the other optional string wrappers. Nothing in
    /// this type ties its content to the list in field 11.
    /// </summary>
    public const int OrderedServerIdentificationInStringFieldNumber = 10;
    private global::dralaria.driver.beltano.grpc.common.NullableString orderedServerIdentificationInString_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString OrderedServerIdentificationInString {
      get { return orderedServerIdentificationInString_; }
      set {
        orderedServerIdentificationInString_ = value;
      }
    }

    /// <summary>
    /// The field 11 list is written packed under the tag 11 × 8 + 2 = 90. The order of entries is
    /// kept on the wire and matters for Equals.
    /// </summary>
    public const int OrderedServerIdentificationFieldNumber = 11;
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.ServerIdentificationType> _repeated_orderedServerIdentification_codec
        = pb::FieldCodec.ForEnum(90, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.ServerIdentificationType) x);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ServerIdentificationType> orderedServerIdentification_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ServerIdentificationType>();
    /// <summary>
    /// Упорядоченные идентификации, поддерживаемые сервером подтверждения (приоритетные)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ServerIdentificationType> OrderedServerIdentification {
      get { return orderedServerIdentification_; }
    }

    /// <summary>
    /// The field 12 list is written packed under the tag 12 × 8 + 2 = 98, and read under 96 or 98.
    /// </summary>
    public const int MainIdentificationFieldNumber = 12;
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.MainIdentificationType> _repeated_mainIdentification_codec
        = pb::FieldCodec.ForEnum(98, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.MainIdentificationType) x);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.MainIdentificationType> mainIdentification_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.MainIdentificationType>();
    /// <summary>
    /// Основная идентификация сервера подтверждения
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.MainIdentificationType> MainIdentification {
      get { return mainIdentification_; }
    }

    /// <summary>
    /// Fields 13 to 15 are the last ones with a one-byte tag: 106, 114 and 122 are all below 128,
    /// so each fits in a single varint byte.
    /// </summary>
    public const int ServerAlcoFrameFieldNumber = 13;
    private global::dralaria.driver.beltano.grpc.common.NullableBool serverAlcoFrame_;
    /// <summary>
    /// Алкотестер подключен к серверу подтверждения
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool ServerAlcoFrame {
      get { return serverAlcoFrame_; }
      set {
        serverAlcoFrame_ = value;
      }
    }

    public const int DailyAlcoholTestConfirmationFieldNumber = 14;
    private global::dralaria.driver.beltano.grpc.common.NullableBool dailyAlcoholTestConfirmation_;
    /// <summary>
    /// Требуется подтверждение ежедневного тестирования
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool DailyAlcoholTestConfirmation {
      get { return dailyAlcoholTestConfirmation_; }
      set {
        dailyAlcoholTestConfirmation_ = value;
      }
    }

    public const int ServerFaceFieldNumber = 15;
    private global::dralaria.driver.beltano.grpc.common.NullableBool serverFace_;
    /// <summary>
    /// Распознавание лиц включено на сервере подтверждения
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool ServerFace {
      get { return serverFace_; }
      set {
        serverFace_ = value;
      }
    }

    /// <summary>
    /// From field 16 on, the tag value reaches 128 or more, so its varint takes two bytes. For
    /// example, 16 × 8 + 2 = 130 is written as the bytes 130, 1. This is why CalculateSize adds 2
    /// rather than 1 for fields 16 to 23.
    /// </summary>
    public const int ServerVehicleFieldNumber = 16;
    private global::dralaria.driver.beltano.grpc.common.NullableBool serverVehicle_;
    /// <summary>
    /// Распознавание номеров автомобилей включено на сервере подтверждения
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool ServerVehicle {
      get { return serverVehicle_; }
      set {
        serverVehicle_ = value;
      }
    }

    public const int IsMultiIdentificationFieldNumber = 17;
    private global::dralaria.driver.beltano.grpc.common.NullableBool isMultiIdentification_;
    /// <summary>
    /// Разрешить устройству применять другую идентификацию, если эта недоступна
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsMultiIdentification {
      get { return isMultiIdentification_; }
      set {
        isMultiIdentification_ = value;
      }
    }

    /// <summary>
    /// Field 18 uses the two-byte tag 146, 1 and the same optional-wrapper pattern as the other
    /// flags.
    /// </summary>
    public const int IsConfirmingKeyFieldNumber = 18;
    private global::dralaria.driver.beltano.grpc.common.NullableBool isConfirmingKey_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsConfirmingKey {
      get { return isConfirmingKey_; }
      set {
        isConfirmingKey_ = value;
      }
    }

    /// <summary>
    /// The field 19 list is written packed under the tag 19 × 8 + 2 = 154, and read under 152 or
    /// 154.
    /// </summary>
    public const int VehicleMainIdentificationFieldNumber = 19;
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.VehicleMainIdentificationType> _repeated_vehicleMainIdentification_codec
        = pb::FieldCodec.ForEnum(154, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.VehicleMainIdentificationType) x);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.VehicleMainIdentificationType> vehicleMainIdentification_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.VehicleMainIdentificationType>();
    /// <summary>
    /// Основная идентификация распознавания номеров транспортных средств
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.VehicleMainIdentificationType> VehicleMainIdentification {
      get { return vehicleMainIdentification_; }
    }

    /// <summary>
    /// The field 20 list is written packed under the tag 20 × 8 + 2 = 162, and read under 160 or
    /// 162.
    /// </summary>
    public const int VehicleControllerIdentificationFieldNumber = 20;
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.VehicleControllerIdentificationType> _repeated_vehicleControllerIdentification_codec
        = pb::FieldCodec.ForEnum(162, x => (int) x, x => (global::dralaria.driver.beltano.grpc.common.VehicleControllerIdentificationType) x);
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.VehicleControllerIdentificationType> vehicleControllerIdentification_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.VehicleControllerIdentificationType>();
    /// <summary>
    /// Идентификаторы распознавания номеров транспортных средств, поддерживаемые контроллером
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.VehicleControllerIdentificationType> VehicleControllerIdentification {
      get { return vehicleControllerIdentification_; }
    }

    /// <summary>
    /// Field 21 is a plain int32 rather than an enum, with the varint tag 21 × 8 + 0 = 168. Zero
    /// counts as unset: it is not written, not hashed, and MergeFrom does not copy a zero over a
    /// non-zero value. A negative value is encoded as a ten-byte varint.
    /// </summary>
    public const int IdentificationTypeFieldNumber = 21;
    private int identificationType_;
    /// <summary>
    /// Идентификации для работы контроллера (проставляется системой доступа)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int IdentificationType {
      get { return identificationType_; }
      set {
        identificationType_ = value;
      }
    }

    /// <summary>
    /// Field 22, two-byte tag 178, 1. It is an optional string wrapper, handled like Description.
    /// </summary>
    public const int ServerVehicleIdentificationFieldNumber = 22;
    private global::dralaria.driver.beltano.grpc.common.NullableString serverVehicleIdentification_;
    /// <summary>
    /// Схема распознавания номеров транспортных средств сервера подтверждения
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::dralaria.driver.beltano.grpc.common.NullableString ServerVehicleIdentification {
      get { return serverVehicleIdentification_; }
      set {
        serverVehicleIdentification_ = value;
      }
    }

    /// <summary>
    /// Field 23, two-byte tag 184, 1 (23 × 8 + 0). It follows the same int32 rules as field 21,
    /// including zero meaning unset.
    /// </summary>
    public const int VehicleAssignmentCheckModeFieldNumber = 23;
    private int vehicleAssignmentCheckMode_;
    /// <summary>
    /// Номер транспортного средства и пользователь
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int VehicleAssignmentCheckMode {
      get { return vehicleAssignmentCheckMode_; }
      set {
        vehicleAssignmentCheckMode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not an AcsAccessPointBase becomes null through the as cast, and so
      // compares unequal.
      return Equals(other as AcsAccessPointBase);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AcsAccessPointBase other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Description, other.Description)) return false;
      if (!object.Equals(UseHolidaysAndTransfers, other.UseHolidaysAndTransfers)) return false;
      // Enum and int fields compare directly by value, including their unset values Disabled and
      // 0.
      if (PassageByRuleOfTwoPersonsMode != other.PassageByRuleOfTwoPersonsMode) return false;
      if (!object.Equals(IsGuardOnModeOn, other.IsGuardOnModeOn)) return false;
      if (!object.Equals(IsGuardOffModeOn, other.IsGuardOffModeOn)) return false;
      if (!object.Equals(IsOpenForALongTimeModeOn, other.IsOpenForALongTimeModeOn)) return false;
      if (!object.Equals(IsLockModeOn, other.IsLockModeOn)) return false;
      if (!object.Equals(Antipassback, other.Antipassback)) return false;
      // RepeatedField equality checks the count and then each element in order, so the lists [A,
      // B] and [B, A] are not equal.
      if(!controllerIdentification_.Equals(other.controllerIdentification_)) return false;
      if (!object.Equals(OrderedServerIdentificationInString, other.OrderedServerIdentificationInString)) return false;
      if(!orderedServerIdentification_.Equals(other.orderedServerIdentification_)) return false;
      if(!mainIdentification_.Equals(other.mainIdentification_)) return false;
      if (!object.Equals(ServerAlcoFrame, other.ServerAlcoFrame)) return false;
      if (!object.Equals(DailyAlcoholTestConfirmation, other.DailyAlcoholTestConfirmation)) return false;
      if (!object.Equals(ServerFace, other.ServerFace)) return false;
      if (!object.Equals(ServerVehicle, other.ServerVehicle)) return false;
      if (!object.Equals(IsMultiIdentification, other.IsMultiIdentification)) return false;
      if (!object.Equals(IsConfirmingKey, other.IsConfirmingKey)) return false;
      if(!vehicleMainIdentification_.Equals(other.vehicleMainIdentification_)) return false;
      if(!vehicleControllerIdentification_.Equals(other.vehicleControllerIdentification_)) return false;
      if (IdentificationType != other.IdentificationType) return false;
      if (!object.Equals(ServerVehicleIdentification, other.ServerVehicleIdentification)) return false;
      if (VehicleAssignmentCheckMode != other.VehicleAssignmentCheckMode) return false;
      // The static object.Equals is used, so two null unknown-field sets match. Messages with
      // equal known fields but different preserved unknown data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (description_ != null) hash ^= Description.GetHashCode();
      if (useHolidaysAndTransfers_ != null) hash ^= UseHolidaysAndTransfers.GetHashCode();
      if (PassageByRuleOfTwoPersonsMode != global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode.PassageByRuleOfTwoPersonsModeDisabled) hash ^= PassageByRuleOfTwoPersonsMode.GetHashCode();
      if (isGuardOnModeOn_ != null) hash ^= IsGuardOnModeOn.GetHashCode();
      if (isGuardOffModeOn_ != null) hash ^= IsGuardOffModeOn.GetHashCode();
      if (isOpenForALongTimeModeOn_ != null) hash ^= IsOpenForALongTimeModeOn.GetHashCode();
      if (isLockModeOn_ != null) hash ^= IsLockModeOn.GetHashCode();
      if (antipassback_ != null) hash ^= Antipassback.GetHashCode();
      hash ^= controllerIdentification_.GetHashCode();
      if (orderedServerIdentificationInString_ != null) hash ^= OrderedServerIdentificationInString.GetHashCode();
      hash ^= orderedServerIdentification_.GetHashCode();
      hash ^= mainIdentification_.GetHashCode();
      if (serverAlcoFrame_ != null) hash ^= ServerAlcoFrame.GetHashCode();
      if (dailyAlcoholTestConfirmation_ != null) hash ^= DailyAlcoholTestConfirmation.GetHashCode();
      if (serverFace_ != null) hash ^= ServerFace.GetHashCode();
      if (serverVehicle_ != null) hash ^= ServerVehicle.GetHashCode();
      if (isMultiIdentification_ != null) hash ^= IsMultiIdentification.GetHashCode();
      if (isConfirmingKey_ != null) hash ^= IsConfirmingKey.GetHashCode();
      hash ^= vehicleMainIdentification_.GetHashCode();
      hash ^= vehicleControllerIdentification_.GetHashCode();
      if (IdentificationType != 0) hash ^= IdentificationType.GetHashCode();
      if (serverVehicleIdentification_ != null) hash ^= ServerVehicleIdentification.GetHashCode();
      if (VehicleAssignmentCheckMode != 0) hash ^= VehicleAssignmentCheckMode.GetHashCode();
      if (_unknownFields != null) {
        // _unknownFields is only non-null after something unrecognised was read or merged, so it
        // is mixed into the hash only then.
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Returns the message as JSON text for diagnostics. This is the text the debugger display on
      // the class shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands control to InternalWriteTo through the IBufferMessage interface, so
      // the wire layout is defined in one place only.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (description_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes the nested message's length before its bytes. A present wrapper is
        // written even when all its own fields are default, which keeps "set to a default"
        // distinct from "unset".
        output.WriteMessage(Description);
      }
      if (useHolidaysAndTransfers_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(UseHolidaysAndTransfers);
      }
      if (PassageByRuleOfTwoPersonsMode != global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode.PassageByRuleOfTwoPersonsModeDisabled) {
        output.WriteRawTag(24);
        // The enum goes out as its int value in varint form, so a value with no named member is
        // written unchanged.
        output.WriteEnum((int) PassageByRuleOfTwoPersonsMode);
      }
      if (isGuardOnModeOn_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(IsGuardOnModeOn);
      }
      if (isGuardOffModeOn_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(IsGuardOffModeOn);
      }
      if (isOpenForALongTimeModeOn_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(IsOpenForALongTimeModeOn);
      }
      if (isLockModeOn_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(IsLockModeOn);
      }
      if (antipassback_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Antipassback);
      }
      // The list writes its own tag through its codec, so there is no WriteRawTag before it. An
      // empty list writes nothing.
      controllerIdentification_.WriteTo(ref output, _repeated_controllerIdentification_codec);
      if (orderedServerIdentificationInString_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(OrderedServerIdentificationInString);
      }
      orderedServerIdentification_.WriteTo(ref output, _repeated_orderedServerIdentification_codec);
      mainIdentification_.WriteTo(ref output, _repeated_mainIdentification_codec);
      if (serverAlcoFrame_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(ServerAlcoFrame);
      }
      if (dailyAlcoholTestConfirmation_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(DailyAlcoholTestConfirmation);
      }
      if (serverFace_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(ServerFace);
      }
      if (serverVehicle_ != null) {
        // Two-byte tag for field 16; see the note at its declaration.
        output.WriteRawTag(130, 1);
        output.WriteMessage(ServerVehicle);
      }
      if (isMultiIdentification_ != null) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(IsMultiIdentification);
      }
      if (isConfirmingKey_ != null) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(IsConfirmingKey);
      }
      vehicleMainIdentification_.WriteTo(ref output, _repeated_vehicleMainIdentification_codec);
      vehicleControllerIdentification_.WriteTo(ref output, _repeated_vehicleControllerIdentification_codec);
      if (IdentificationType != 0) {
        output.WriteRawTag(168, 1);
        // The int32 is written as a plain varint, so negative values take ten bytes here.
        // CalculateSize counts them the same way.
        output.WriteInt32(IdentificationType);
      }
      if (serverVehicleIdentification_ != null) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(ServerVehicleIdentification);
      }
      if (VehicleAssignmentCheckMode != 0) {
        output.WriteRawTag(184, 1);
        output.WriteInt32(VehicleAssignmentCheckMode);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known ones. Their original position among the
        // known fields is not kept, but their content is.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (description_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Description);
      }
      if (useHolidaysAndTransfers_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UseHolidaysAndTransfers);
      }
      if (PassageByRuleOfTwoPersonsMode != global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode.PassageByRuleOfTwoPersonsModeDisabled) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) PassageByRuleOfTwoPersonsMode);
      }
      if (isGuardOnModeOn_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsGuardOnModeOn);
      }
      if (isGuardOffModeOn_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsGuardOffModeOn);
      }
      if (isOpenForALongTimeModeOn_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsOpenForALongTimeModeOn);
      }
      if (isLockModeOn_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IsLockModeOn);
      }
      if (antipassback_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Antipassback);
      }
      // RepeatedField.CalculateSize uses the same codec as the writer, so the packed tag, length
      // prefix and elements are counted together, and an empty list adds 0.
      size += controllerIdentification_.CalculateSize(_repeated_controllerIdentification_codec);
      if (orderedServerIdentificationInString_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OrderedServerIdentificationInString);
      }
      size += orderedServerIdentification_.CalculateSize(_repeated_orderedServerIdentification_codec);
      size += mainIdentification_.CalculateSize(_repeated_mainIdentification_codec);
      if (serverAlcoFrame_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServerAlcoFrame);
      }
      if (dailyAlcoholTestConfirmation_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DailyAlcoholTestConfirmation);
      }
      if (serverFace_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServerFace);
      }
      if (serverVehicle_ != null) {
        // The constant is 2 because the tag for field 16 is the two bytes 130, 1. The same holds
        // for every field from 16 to 23.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ServerVehicle);
      }
      if (isMultiIdentification_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(IsMultiIdentification);
      }
      if (isConfirmingKey_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(IsConfirmingKey);
      }
      size += vehicleMainIdentification_.CalculateSize(_repeated_vehicleMainIdentification_codec);
      size += vehicleControllerIdentification_.CalculateSize(_repeated_vehicleControllerIdentification_codec);
      if (IdentificationType != 0) {
        // ComputeInt32Size gives 1 to 5 bytes for non-negative values and 10 for negative ones.
        // For example, IdentificationType 300 needs two varint bytes, so the field costs 2 + 2 =
        // 4.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(IdentificationType);
      }
      if (serverVehicleIdentification_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ServerVehicleIdentification);
      }
      if (VehicleAssignmentCheckMode != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(VehicleAssignmentCheckMode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AcsAccessPointBase other) {
      if (other == null) {
        return;
      }
      if (other.description_ != null) {
        if (description_ == null) {
          // A new wrapper is created and other's wrapper merged into it, instead of assigning
          // other's instance, so the two messages do not end up sharing one nested object.
          Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Description.MergeFrom(other.Description);
      }
      if (other.useHolidaysAndTransfers_ != null) {
        if (useHolidaysAndTransfers_ == null) {
          UseHolidaysAndTransfers = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        UseHolidaysAndTransfers.MergeFrom(other.UseHolidaysAndTransfers);
      }
      // Disabled in other is treated as unset, so it never overwrites a mode already chosen here.
      if (other.PassageByRuleOfTwoPersonsMode != global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode.PassageByRuleOfTwoPersonsModeDisabled) {
        PassageByRuleOfTwoPersonsMode = other.PassageByRuleOfTwoPersonsMode;
      }
      if (other.isGuardOnModeOn_ != null) {
        if (isGuardOnModeOn_ == null) {
          IsGuardOnModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsGuardOnModeOn.MergeFrom(other.IsGuardOnModeOn);
      }
      if (other.isGuardOffModeOn_ != null) {
        if (isGuardOffModeOn_ == null) {
          IsGuardOffModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsGuardOffModeOn.MergeFrom(other.IsGuardOffModeOn);
      }
      if (other.isOpenForALongTimeModeOn_ != null) {
        if (isOpenForALongTimeModeOn_ == null) {
          IsOpenForALongTimeModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsOpenForALongTimeModeOn.MergeFrom(other.IsOpenForALongTimeModeOn);
      }
      if (other.isLockModeOn_ != null) {
        if (isLockModeOn_ == null) {
          IsLockModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsLockModeOn.MergeFrom(other.IsLockModeOn);
      }
      if (other.antipassback_ != null) {
        if (antipassback_ == null) {
          Antipassback = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        Antipassback.MergeFrom(other.Antipassback);
      }
      // Entries are appended, not replaced. If this list is [A] and other's is [A, B], the result
      // is [A, A, B], with duplicates kept. The same applies to the other four lists.
      controllerIdentification_.Add(other.controllerIdentification_);
      if (other.orderedServerIdentificationInString_ != null) {
        if (orderedServerIdentificationInString_ == null) {
          OrderedServerIdentificationInString = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        OrderedServerIdentificationInString.MergeFrom(other.OrderedServerIdentificationInString);
      }
      orderedServerIdentification_.Add(other.orderedServerIdentification_);
      mainIdentification_.Add(other.mainIdentification_);
      if (other.serverAlcoFrame_ != null) {
        if (serverAlcoFrame_ == null) {
          ServerAlcoFrame = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        ServerAlcoFrame.MergeFrom(other.ServerAlcoFrame);
      }
      if (other.dailyAlcoholTestConfirmation_ != null) {
        if (dailyAlcoholTestConfirmation_ == null) {
          DailyAlcoholTestConfirmation = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        DailyAlcoholTestConfirmation.MergeFrom(other.DailyAlcoholTestConfirmation);
      }
      if (other.serverFace_ != null) {
        if (serverFace_ == null) {
          ServerFace = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        ServerFace.MergeFrom(other.ServerFace);
      }
      if (other.serverVehicle_ != null) {
        if (serverVehicle_ == null) {
          ServerVehicle = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        ServerVehicle.MergeFrom(other.ServerVehicle);
      }
      if (other.isMultiIdentification_ != null) {
        if (isMultiIdentification_ == null) {
          IsMultiIdentification = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsMultiIdentification.MergeFrom(other.IsMultiIdentification);
      }
      if (other.isConfirmingKey_ != null) {
        if (isConfirmingKey_ == null) {
          IsConfirmingKey = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsConfirmingKey.MergeFrom(other.IsConfirmingKey);
      }
      vehicleMainIdentification_.Add(other.vehicleMainIdentification_);
      vehicleControllerIdentification_.Add(other.vehicleControllerIdentification_);
      // A zero in other is read as unset. For example, this instance keeps IdentificationType 5
      // when other has 0, but takes 7 when other has 7.
      if (other.IdentificationType != 0) {
        IdentificationType = other.IdentificationType;
      }
      if (other.serverVehicleIdentification_ != null) {
        if (serverVehicleIdentification_ == null) {
          ServerVehicleIdentification = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        ServerVehicleIdentification.MergeFrom(other.ServerVehicleIdentification);
      }
      if (other.VehicleAssignmentCheckMode != 0) {
        VehicleAssignmentCheckMode = other.VehicleAssignmentCheckMode;
      }
      // Unknown fields from other are added to this instance's set, which is created if it was
      // null, so they are written out later as well.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom. Because that method merges, reading into a
      // non-empty instance combines the input with what is already there rather than replacing it.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group. Returning here hands control back to the caller that
      // is reading the enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored together with their data, so that InternalWriteTo can
            // emit them again later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, ReadMessage merges each occurrence into the same
            // wrapper instead of replacing it. The other wrapper cases behave the same way.
            if (description_ == null) {
              Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Description);
            break;
          }
          case 18: {
            if (useHolidaysAndTransfers_ == null) {
              UseHolidaysAndTransfers = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(UseHolidaysAndTransfers);
            break;
          }
          case 24: {
            // The raw int is cast without a range check, so a number that no named enum member has
            // is kept as is. When the tag appears more than once, the last occurrence wins.
            PassageByRuleOfTwoPersonsMode = (global::dralaria.driver.beltano.grpc.common.PassageByRuleOfTwoPersonsMode) input.ReadEnum();
            break;
          }
          case 34: {
            if (isGuardOnModeOn_ == null) {
              IsGuardOnModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsGuardOnModeOn);
            break;
          }
          case 42: {
            if (isGuardOffModeOn_ == null) {
              IsGuardOffModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsGuardOffModeOn);
            break;
          }
          case 50: {
            if (isOpenForALongTimeModeOn_ == null) {
              IsOpenForALongTimeModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsOpenForALongTimeModeOn);
            break;
          }
          case 58: {
            if (isLockModeOn_ == null) {
              IsLockModeOn = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsLockModeOn);
            break;
          }
          case 66: {
            if (antipassback_ == null) {
              Antipassback = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(Antipassback);
            break;
          }
          // Tag 72 is the unpacked form, with one varint per tag, and 74 is the packed form.
          // AddEntriesFrom accepts both and appends, so entries spread over several occurrences
          // accumulate in input order.
          case 72:
          case 74: {
            controllerIdentification_.AddEntriesFrom(ref input, _repeated_controllerIdentification_codec);
            break;
          }
          case 82: {
            if (orderedServerIdentificationInString_ == null) {
              OrderedServerIdentificationInString = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(OrderedServerIdentificationInString);
            break;
          }
          case 88:
          case 90: {
            orderedServerIdentification_.AddEntriesFrom(ref input, _repeated_orderedServerIdentification_codec);
            break;
          }
          case 96:
          case 98: {
            mainIdentification_.AddEntriesFrom(ref input, _repeated_mainIdentification_codec);
            break;
          }
          case 106: {
            if (serverAlcoFrame_ == null) {
              ServerAlcoFrame = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(ServerAlcoFrame);
            break;
          }
          case 114: {
            if (dailyAlcoholTestConfirmation_ == null) {
              DailyAlcoholTestConfirmation = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(DailyAlcoholTestConfirmation);
            break;
          }
          case 122: {
            if (serverFace_ == null) {
              ServerFace = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(ServerFace);
            break;
          }
          case 130: {
            if (serverVehicle_ == null) {
              ServerVehicle = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(ServerVehicle);
            break;
          }
          case 138: {
            if (isMultiIdentification_ == null) {
              IsMultiIdentification = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsMultiIdentification);
            break;
          }
          case 146: {
            if (isConfirmingKey_ == null) {
              IsConfirmingKey = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsConfirmingKey);
            break;
          }
          case 152:
          case 154: {
            vehicleMainIdentification_.AddEntriesFrom(ref input, _repeated_vehicleMainIdentification_codec);
            break;
          }
          case 160:
          case 162: {
            vehicleControllerIdentification_.AddEntriesFrom(ref input, _repeated_vehicleControllerIdentification_codec);
            break;
          }
          case 168: {
            // For scalar fields the last occurrence in the input wins, and a zero read here leaves
            // the field in its unset state.
            IdentificationType = input.ReadInt32();
            break;
          }
          case 178: {
            if (serverVehicleIdentification_ == null) {
              ServerVehicleIdentification = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(ServerVehicleIdentification);
            break;
          }
          case 184: {
            VehicleAssignmentCheckMode = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
