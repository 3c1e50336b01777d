/*
 * Holds the criteria of one vehicle query as a protobuf message and converts it to and from the
 * protobuf wire format. Thirty-two fields, numbered 1 to 32, mix plain bool flags, repeated Uuid
 * lists, NullableString and NullableBool sub-messages, and nullable numbers carried as wrapper
 * messages. Parsing goes from Parser or MergeFrom(CodedInputStream) into InternalMergeFrom.
 * Writing goes from WriteTo into InternalWriteTo, and CalculateSize applies the same presence test
 * to each field so that its total equals the bytes written. Tags with no matching case are kept in
 * _unknownFields and written back after the known fields, so they survive a parse and write round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {
  #region Messages
  /// <summary>
  /// The debugger shows each instance through ToString, which prints the JSON diagnostic form
  /// rather than the type name.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class VehiclesFilter : pb::IMessage<VehiclesFilter>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers; its factory hands it a fresh, empty message to merge
    /// the input into, so each parse starts from all defaults.
    /// </summary>
    private static readonly pb::MessageParser<VehiclesFilter> _parser = new pb::MessageParser<VehiclesFilter>(() => new VehiclesFilter());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<VehiclesFilter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 640 is this message's position in the message list of the file-level reflection
      // descriptor, so it stays correct only while that descriptor lists its message types in the
      // same order.
      get { return global::dralaria.driver.beltano.grpc.dataservicecore.IdataServiceCoreReflection.Descriptor.MessageTypes[640]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Collects fields read with tags this class has no case for. It stays null until the first
    /// such field arrives, and the equality, hash, write, size and merge paths all check for that
    /// null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VehiclesFilter() {
    }

    /// <summary>
    /// Deep copy. The repeated lists and the sub-messages are cloned rather than shared, so adding
    /// to the copy's AccessLevelsIds or changing its Epc leaves the source untouched; bools and
    /// nullable numbers are value types and are copied directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VehiclesFilter(VehiclesFilter other) : this() {
      accessLevelsIds_ = other.accessLevelsIds_.Clone();
      isShowEmptyAccessLevls_ = other.isShowEmptyAccessLevls_;
      accessLevelsIdsIsNull_ = other.accessLevelsIdsIsNull_;
      regNumberContains_ = other.regNumberContains_ != null ? other.regNumberContains_.Clone() : null;
      regNumberEquals_ = other.regNumberEquals_ != null ? other.regNumberEquals_.Clone() : null;
      nameContains_ = other.nameContains_ != null ? other.nameContains_.Clone() : null;
      isLock_ = other.isLock_;
      isUnlock_ = other.isUnlock_;
      isBrandSigned_ = other.isBrandSigned_;
      isBrandUnsigned_ = other.isBrandUnsigned_;
      brandContains_ = other.brandContains_ != null ? other.brandContains_.Clone() : null;
      isAvailable_ = other.isAvailable_;
      isUnavailable_ = other.isUnavailable_;
      isColorSigned_ = other.isColorSigned_;
      isColorUnsigned_ = other.isColorUnsigned_;
      colorContains_ = other.colorContains_ != null ? other.colorContains_.Clone() : null;
      isKeyValid_ = other.isKeyValid_;
      isKeyNotValid_ = other.isKeyNotValid_;
      isKeyUnsigned_ = other.isKeyUnsigned_;
      isKeyCardTypeUnsigned_ = other.isKeyCardTypeUnsigned_;
      cardTypesIds_ = other.cardTypesIds_.Clone();
      keyCommentContains_ = other.keyCommentContains_ != null ? other.keyCommentContains_.Clone() : null;
      isKeyNumber_ = other.isKeyNumber_;
      // Nullable numbers are copied through their properties; the setters only assign, so this has
      // the same effect as copying the backing fields.
      KeyNumber = other.KeyNumber;
      isKeySiteCode_ = other.isKeySiteCode_ != null ? other.isKeySiteCode_.Clone() : null;
      KeySiteCode = other.KeySiteCode;
      KeyAfterSiteCode = other.KeyAfterSiteCode;
      cardTypesIdsIsNull_ = other.cardTypesIdsIsNull_;
      epc_ = other.epc_ != null ? other.epc_.Clone() : null;
      tid_ = other.tid_ != null ? other.tid_.Clone() : null;
      isRfidEpc_ = other.isRfidEpc_;
      isRfidTid_ = other.isRfidTid_;
      // Unknown fields are cloned too, so Equals between the source and the copy still returns
      // true.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VehiclesFilter Clone() {
      // Goes through the copy constructor above, so the result shares no lists or sub-messages
      // with this instance.
      return new VehiclesFilter(this);
    }

    /// <summary>Field number for the "accessLevelsIds" field.</summary>
    public const int AccessLevelsIdsFieldNumber = 1;
    /// <summary>
    /// The codec tag is 10 = (1 &lt;&lt; 3) | 2, which is field 1 with wire type 2,
    /// length-delimited. Each Uuid is written as its own tagged entry, one per element.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_accessLevelsIds_codec
        = pb::FieldCodec.ForMessage(10, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    /// <summary>
    /// This list is readonly and created with the message, so it is never null. An empty list
    /// writes nothing and compares equal to any other empty list.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> accessLevelsIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> AccessLevelsIds {
      // There is only a getter. Callers add to or clear the returned collection, and the same
      // instance lives as long as the message.
      get { return accessLevelsIds_; }
    }

    /// <summary>Field number for the "isShowEmptyAccessLevls" field.</summary>
    public const int IsShowEmptyAccessLevlsFieldNumber = 2;
    /// <summary>
    /// This is a plain proto3 bool whose default is false. False is never written, so a false value
    /// and an absent field read back the same.
    /// </summary>
    private bool isShowEmptyAccessLevls_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsShowEmptyAccessLevls {
      get { return isShowEmptyAccessLevls_; }
      set {
        isShowEmptyAccessLevls_ = value;
      }
    }

    /// <summary>Field number for the "accessLevelsIdsIsNull" field.</summary>
    public const int AccessLevelsIdsIsNullFieldNumber = 3;
    /// <summary>
    /// A repeated field has no null state on the wire. This bool is a separate field sent beside
    /// the access level list, and nothing in this class ties the two together, so an empty list
    /// with this flag false and one with it true are different filters.
    /// </summary>
    private bool accessLevelsIdsIsNull_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AccessLevelsIdsIsNull {
      get { return accessLevelsIdsIsNull_; }
      set {
        accessLevelsIdsIsNull_ = value;
      }
    }

    /// <summary>Field number for the "regNumberContains" field.</summary>
    public const int RegNumberContainsFieldNumber = 4;
    /// <summary>
    /// This is a reference to a sub-message. Null means the field is absent: it is then not
    /// written, not hashed and not merged. A non-null instance is written even when its own content
    /// is empty, so an empty NullableString and null are not equal.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableString regNumberContains_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString RegNumberContains {
      get { return regNumberContains_; }
      set {
        regNumberContains_ = value;
      }
    }

    /// <summary>Field number for the "regNumberEquals" field.</summary>
    public const int RegNumberEqualsFieldNumber = 5;
    private global::dralaria.driver.beltano.grpc.common.NullableString regNumberEquals_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString RegNumberEquals {
      get { return regNumberEquals_; }
      set {
        regNumberEquals_ = value;
      }
    }

    /// <summary>Field number for the "nameContains" field.</summary>
    public const int NameContainsFieldNumber = 6;
    private global::dralaria.driver.beltano.grpc.common.NullableString nameContains_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString NameContains {
      get { return nameContains_; }
      set {
        nameContains_ = value;
      }
    }

    /// <summary>Field number for the "isLock" field.</summary>
    public const int IsLockFieldNumber = 7;
    /// <summary>
    /// IsLock and IsUnlock are two independent fields with their own tags. The class accepts both
    /// being true at once.
    /// </summary>
    private bool isLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsLock {
      get { return isLock_; }
      set {
        isLock_ = value;
      }
    }

    /// <summary>Field number for the "isUnlock" field.</summary>
    public const int IsUnlockFieldNumber = 8;
    private bool isUnlock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsUnlock {
      get { return isUnlock_; }
      set {
        isUnlock_ = value;
      }
    }

    /// <summary>Field number for the "isBrandSigned" field.</summary>
    public const int IsBrandSignedFieldNumber = 9;
    private bool isBrandSigned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsBrandSigned {
      get { return isBrandSigned_; }
      set {
        isBrandSigned_ = value;
      }
    }

    /// <summary>Field number for the "isBrandUnsigned" field.</summary>
    public const int IsBrandUnsignedFieldNumber = 10;
    private bool isBrandUnsigned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsBrandUnsigned {
      get { return isBrandUnsigned_; }
      set {
        isBrandUnsigned_ = value;
      }
    }

    /// <summary>Field number for the "brandContains" field.</summary>
    public const int BrandContainsFieldNumber = 11;
    private global::dralaria.driver.beltano.grpc.common.NullableString brandContains_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString BrandContains {
      get { return brandContains_; }
      set {
        brandContains_ = value;
      }
    }

    /// <summary>Field number for the "isAvailable" field.</summary>
    public const int IsAvailableFieldNumber = 12;
    private bool isAvailable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAvailable {
      get { return isAvailable_; }
      set {
        isAvailable_ = value;
      }
    }

    /// <summary>Field number for the "isUnavailable" field.</summary>
    public const int IsUnavailableFieldNumber = 13;
    private bool isUnavailable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsUnavailable {
      get { return isUnavailable_; }
      set {
        isUnavailable_ = value;
      }
    }

    /// <summary>Field number for the "isColorSigned" field.</summary>
    public const int IsColorSignedFieldNumber = 14;
    private bool isColorSigned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsColorSigned {
      get { return isColorSigned_; }
      set {
        isColorSigned_ = value;
      }
    }

    /// <summary>Field number for the "isColorUnsigned" field.</summary>
    public const int IsColorUnsignedFieldNumber = 15;
    private bool isColorUnsigned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsColorUnsigned {
      get { return isColorUnsigned_; }
      set {
        isColorUnsigned_ = value;
      }
    }

    /// <summary>Field number for the "colorContains" field.</summary>
    public const int ColorContainsFieldNumber = 16;
    private global::dralaria.driver.beltano.grpc.common.NullableString colorContains_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString ColorContains {
      get { return colorContains_; }
      set {
        colorContains_ = value;
      }
    }

    /// <summary>Field number for the "isKeyValid" field.</summary>
    public const int IsKeyValidFieldNumber = 17;
    private bool isKeyValid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsKeyValid {
      get { return isKeyValid_; }
      set {
        isKeyValid_ = value;
      }
    }

    /// <summary>Field number for the "isKeyNotValid" field.</summary>
    public const int IsKeyNotValidFieldNumber = 18;
    private bool isKeyNotValid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsKeyNotValid {
      get { return isKeyNotValid_; }
      set {
        isKeyNotValid_ = value;
      }
    }

    /// <summary>Field number for the "isKeyUnsigned" field.</summary>
    public const int IsKeyUnsignedFieldNumber = 19;
    private bool isKeyUnsigned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsKeyUnsigned {
      get { return isKeyUnsigned_; }
      set {
        isKeyUnsigned_ = value;
      }
    }

    /// <summary>Field number for the "isKeyCardTypeUnsigned" field.</summary>
    public const int IsKeyCardTypeUnsignedFieldNumber = 20;
    private bool isKeyCardTypeUnsigned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsKeyCardTypeUnsigned {
      get { return isKeyCardTypeUnsigned_; }
      set {
        isKeyCardTypeUnsigned_ = value;
      }
    }

    /// <summary>Field number for the "cardTypesIds" field.</summary>
    public const int CardTypesIdsFieldNumber = 21;
    /// <summary>
    /// Field 21 uses the same scheme as field 1, with tag (21 &lt;&lt; 3) | 2 = 170.
    /// </summary>
    private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.Uuid> _repeated_cardTypesIds_codec
        = pb::FieldCodec.ForMessage(170, global::dralaria.driver.beltano.grpc.common.Uuid.Parser);
    /// <summary>
    /// This list follows the same fixed-instance rule as AccessLevelsIds. CardTypesIdsIsNull is its
    /// separate companion flag.
    /// </summary>
    private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> cardTypesIds_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.Uuid> CardTypesIds {
      get { return cardTypesIds_; }
    }

    /// <summary>Field number for the "keyCommentContains" field.</summary>
    public const int KeyCommentContainsFieldNumber = 22;
    private global::dralaria.driver.beltano.grpc.common.NullableString keyCommentContains_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString KeyCommentContains {
      get { return keyCommentContains_; }
      set {
        keyCommentContains_ = value;
      }
    }

    /// <summary>Field number for the "isKeyNumber" field.</summary>
    public const int IsKeyNumberFieldNumber = 23;
    /// <summary>
    /// A plain flag kept apart from KeyNumber. Setting one does not change the other.
    /// </summary>
    private bool isKeyNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsKeyNumber {
      get { return isKeyNumber_; }
      set {
        isKeyNumber_ = value;
      }
    }

    /// <summary>Field number for the "keyNumber" field.</summary>
    public const int KeyNumberFieldNumber = 24;
    /// <summary>
    /// Field 24 travels as a wrapper message under tag 194 = (24 &lt;&lt; 3) | 2. Because of the
    /// wrapper, null means absent while a set 0 is still written, which lets a reader tell the two
    /// cases apart.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_keyNumber_codec = pb::FieldCodec.ForStructWrapper<long>(194);
    private long? keyNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long? KeyNumber {
      get { return keyNumber_; }
      set {
        keyNumber_ = value;
      }
    }

    /// <summary>Field number for the "isKeySiteCode" field.</summary>
    public const int IsKeySiteCodeFieldNumber = 25;
    /// <summary>
    /// This is a sub-message rather than a bool, so unlike the plain flags it has a separate absent
    /// state (null) next to true and false.
    /// </summary>
    private global::dralaria.driver.beltano.grpc.common.NullableBool isKeySiteCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableBool IsKeySiteCode {
      get { return isKeySiteCode_; }
      set {
        isKeySiteCode_ = value;
      }
    }

    /// <summary>Field number for the "keySiteCode" field.</summary>
    public const int KeySiteCodeFieldNumber = 26;
    /// <summary>
    /// Uses the same wrapper scheme for field 26, with tag (26 &lt;&lt; 3) | 2 = 210.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_keySiteCode_codec = pb::FieldCodec.ForStructWrapper<int>(210);
    private int? keySiteCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int? KeySiteCode {
      get { return keySiteCode_; }
      set {
        keySiteCode_ = value;
      }
    }

    /// <summary>Field number for the "keyAfterSiteCode" field.</summary>
    public const int KeyAfterSiteCodeFieldNumber = 27;
    /// <summary>
    /// Uses the same wrapper scheme for field 27, with tag (27 &lt;&lt; 3) | 2 = 218.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_keyAfterSiteCode_codec = pb::FieldCodec.ForStructWrapper<int>(218);
    private int? keyAfterSiteCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int? KeyAfterSiteCode {
      get { return keyAfterSiteCode_; }
      set {
        keyAfterSiteCode_ = value;
      }
    }

    /// <summary>Field number for the "cardTypesIdsIsNull" field.</summary>
    public const int CardTypesIdsIsNullFieldNumber = 28;
    private bool cardTypesIdsIsNull_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CardTypesIdsIsNull {
      get { return cardTypesIdsIsNull_; }
      set {
        cardTypesIdsIsNull_ = value;
      }
    }

    /// <summary>Field number for the "epc" field.</summary>
    public const int EpcFieldNumber = 29;
    private global::dralaria.driver.beltano.grpc.common.NullableString epc_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString Epc {
      get { return epc_; }
      set {
        epc_ = value;
      }
    }

    /// <summary>Field number for the "tid" field.</summary>
    public const int TidFieldNumber = 30;
    private global::dralaria.driver.beltano.grpc.common.NullableString tid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::dralaria.driver.beltano.grpc.common.NullableString Tid {
      get { return tid_; }
      set {
        tid_ = value;
      }
    }

    /// <summary>Field number for the "isRfidEpc" field.</summary>
    public const int IsRfidEpcFieldNumber = 31;
    /// <summary>
    /// IsRfidEpc and IsRfidTid are plain flags. They do not depend on whether Epc or Tid is set.
    /// </summary>
    private bool isRfidEpc_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsRfidEpc {
      get { return isRfidEpc_; }
      set {
        isRfidEpc_ = value;
      }
    }

    /// <summary>Field number for the "isRfidTid" field.</summary>
    public const int IsRfidTidFieldNumber = 32;
    private bool isRfidTid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsRfidTid {
      get { return isRfidTid_; }
      set {
        isRfidTid_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument or an object of any other type becomes null through the as cast, and the
      // typed overload returns false for it.
      return Equals(other as VehiclesFilter);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(VehiclesFilter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal to itself without comparing any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count and then each element in order, so the same
      // Uuids in a different order make the filters unequal.
      if(!accessLevelsIds_.Equals(other.accessLevelsIds_)) return false;
      if (IsShowEmptyAccessLevls != other.IsShowEmptyAccessLevls) return false;
      if (AccessLevelsIdsIsNull != other.AccessLevelsIdsIsNull) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as unequal;
      // otherwise it defers to the sub-message's own Equals.
      if (!object.Equals(RegNumberContains, other.RegNumberContains)) return false;
      if (!object.Equals(RegNumberEquals, other.RegNumberEquals)) return false;
      if (!object.Equals(NameContains, other.NameContains)) return false;
      if (IsLock != other.IsLock) return false;
      if (IsUnlock != other.IsUnlock) return false;
      if (IsBrandSigned != other.IsBrandSigned) return false;
      if (IsBrandUnsigned != other.IsBrandUnsigned) return false;
      if (!object.Equals(BrandContains, other.BrandContains)) return false;
      if (IsAvailable != other.IsAvailable) return false;
      if (IsUnavailable != other.IsUnavailable) return false;
      if (IsColorSigned != other.IsColorSigned) return false;
      if (IsColorUnsigned != other.IsColorUnsigned) return false;
      if (!object.Equals(ColorContains, other.ColorContains)) return false;
      if (IsKeyValid != other.IsKeyValid) return false;
      if (IsKeyNotValid != other.IsKeyNotValid) return false;
      if (IsKeyUnsigned != other.IsKeyUnsigned) return false;
      if (IsKeyCardTypeUnsigned != other.IsKeyCardTypeUnsigned) return false;
      if(!cardTypesIds_.Equals(other.cardTypesIds_)) return false;
      if (!object.Equals(KeyCommentContains, other.KeyCommentContains)) return false;
      if (IsKeyNumber != other.IsKeyNumber) return false;
      // This is a lifted comparison on long?. Null equals null, but null differs from 0, so an
      // absent KeyNumber and a KeyNumber set to 0 are unequal.
      if (KeyNumber != other.KeyNumber) return false;
      if (!object.Equals(IsKeySiteCode, other.IsKeySiteCode)) return false;
      if (KeySiteCode != other.KeySiteCode) return false;
      if (KeyAfterSiteCode != other.KeyAfterSiteCode) return false;
      if (CardTypesIdsIsNull != other.CardTypesIdsIsNull) return false;
      if (!object.Equals(Epc, other.Epc)) return false;
      if (!object.Equals(Tid, other.Tid)) return false;
      if (IsRfidEpc != other.IsRfidEpc) return false;
      if (IsRfidTid != other.IsRfidTid) return false;
      // Unknown fields count as well. Two filters with identical known fields but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each field that differs from its default. Defaults are
      // skipped, and equal messages share the same defaults, so equal messages hash alike.
      int hash = 1;
      // Both repeated lists are mixed in even when empty. This is consistent with Equals, because
      // any two empty lists are equal and hash the same.
      hash ^= accessLevelsIds_.GetHashCode();
      // bool.GetHashCode is 1 for true, so each set flag XORs in 1. Two set flags cancel out:
      // IsLock and IsUnlock both true hash the same as both false, and only Equals tells them
      // apart.
      if (IsShowEmptyAccessLevls != false) hash ^= IsShowEmptyAccessLevls.GetHashCode();
      if (AccessLevelsIdsIsNull != false) hash ^= AccessLevelsIdsIsNull.GetHashCode();
      if (regNumberContains_ != null) hash ^= RegNumberContains.GetHashCode();
      if (regNumberEquals_ != null) hash ^= RegNumberEquals.GetHashCode();
      if (nameContains_ != null) hash ^= NameContains.GetHashCode();
      if (IsLock != false) hash ^= IsLock.GetHashCode();
      if (IsUnlock != false) hash ^= IsUnlock.GetHashCode();
      if (IsBrandSigned != false) hash ^= IsBrandSigned.GetHashCode();
      if (IsBrandUnsigned != false) hash ^= IsBrandUnsigned.GetHashCode();
      if (brandContains_ != null) hash ^= BrandContains.GetHashCode();
      if (IsAvailable != false) hash ^= IsAvailable.GetHashCode();
      if (IsUnavailable != false) hash ^= IsUnavailable.GetHashCode();
      if (IsColorSigned != false) hash ^= IsColorSigned.GetHashCode();
      if (IsColorUnsigned != false) hash ^= IsColorUnsigned.GetHashCode();
      if (colorContains_ != null) hash ^= ColorContains.GetHashCode();
      if (IsKeyValid != false) hash ^= IsKeyValid.GetHashCode();
      if (IsKeyNotValid != false) hash ^= IsKeyNotValid.GetHashCode();
      if (IsKeyUnsigned != false) hash ^= IsKeyUnsigned.GetHashCode();
      if (IsKeyCardTypeUnsigned != false) hash ^= IsKeyCardTypeUnsigned.GetHashCode();
      hash ^= cardTypesIds_.GetHashCode();
      if (keyCommentContains_ != null) hash ^= KeyCommentContains.GetHashCode();
      if (IsKeyNumber != false) hash ^= IsKeyNumber.GetHashCode();
      // This runs only when the value is present, so it hashes the long itself. A KeyNumber of 0
      // still changes the hash, while null leaves it untouched.
      if (keyNumber_ != null) hash ^= KeyNumber.GetHashCode();
      if (isKeySiteCode_ != null) hash ^= IsKeySiteCode.GetHashCode();
      if (keySiteCode_ != null) hash ^= KeySiteCode.GetHashCode();
      if (keyAfterSiteCode_ != null) hash ^= KeyAfterSiteCode.GetHashCode();
      if (CardTypesIdsIsNull != false) hash ^= CardTypesIdsIsNull.GetHashCode();
      if (epc_ != null) hash ^= Epc.GetHashCode();
      if (tid_ != null) hash ^= Tid.GetHashCode();
      if (IsRfidEpc != false) hash ^= IsRfidEpc.GetHashCode();
      if (IsRfidTid != false) hash ^= IsRfidTid.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON produced by the library's diagnostic formatter, including the nested
      // sub-messages.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based writer, which then calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order. An empty repeated list writes nothing;
      // a non-empty one writes one tag and one length-prefixed Uuid per element.
      accessLevelsIds_.WriteTo(ref output, _repeated_accessLevelsIds_codec);
      if (IsShowEmptyAccessLevls != false) {
        // Raw tag 16 = (2 << 3) | 0, which is field 2 as a varint. The bool then takes a single
        // byte.
        output.WriteRawTag(16);
        output.WriteBool(IsShowEmptyAccessLevls);
      }
      if (AccessLevelsIdsIsNull != false) {
        output.WriteRawTag(24);
        output.WriteBool(AccessLevelsIdsIsNull);
      }
      if (regNumberContains_ != null) {
        // Tag 34 = (4 << 3) | 2 is length-delimited, so WriteMessage puts the sub-message's byte
        // length in front of its body.
        output.WriteRawTag(34);
        output.WriteMessage(RegNumberContains);
      }
      if (regNumberEquals_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(RegNumberEquals);
      }
      if (nameContains_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(NameContains);
      }
      if (IsLock != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsLock);
      }
      if (IsUnlock != false) {
        output.WriteRawTag(64);
        output.WriteBool(IsUnlock);
      }
      if (IsBrandSigned != false) {
        output.WriteRawTag(72);
        output.WriteBool(IsBrandSigned);
      }
      if (IsBrandUnsigned != false) {
        output.WriteRawTag(80);
        output.WriteBool(IsBrandUnsigned);
      }
      if (brandContains_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(BrandContains);
      }
      if (IsAvailable != false) {
        output.WriteRawTag(96);
        output.WriteBool(IsAvailable);
      }
      if (IsUnavailable != false) {
        output.WriteRawTag(104);
        output.WriteBool(IsUnavailable);
      }
      if (IsColorSigned != false) {
        output.WriteRawTag(112);
        output.WriteBool(IsColorSigned);
      }
      if (IsColorUnsigned != false) {
        output.WriteRawTag(120);
        output.WriteBool(IsColorUnsigned);
      }
      if (colorContains_ != null) {
        // From field 16 on, the tag is 128 or more and needs two varint bytes. (16 << 3) | 2 = 130
        // is written as 130, 1: the low seven bits with the continuation bit set, then the
        // remaining high part.
        output.WriteRawTag(130, 1);
        output.WriteMessage(ColorContains);
      }
      if (IsKeyValid != false) {
        // Tag (17 << 3) | 0 = 136 is also two bytes, 136 and 1, as are all the flag tags up to
        // field 31.
        output.WriteRawTag(136, 1);
        output.WriteBool(IsKeyValid);
      }
      if (IsKeyNotValid != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(IsKeyNotValid);
      }
      if (IsKeyUnsigned != false) {
        output.WriteRawTag(152, 1);
        output.WriteBool(IsKeyUnsigned);
      }
      if (IsKeyCardTypeUnsigned != false) {
        output.WriteRawTag(160, 1);
        output.WriteBool(IsKeyCardTypeUnsigned);
      }
      cardTypesIds_.WriteTo(ref output, _repeated_cardTypesIds_codec);
      if (keyCommentContains_ != null) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(KeyCommentContains);
      }
      if (IsKeyNumber != false) {
        output.WriteRawTag(184, 1);
        output.WriteBool(IsKeyNumber);
      }
      if (keyNumber_ != null) {
        // The codec writes tag 194 and then the wrapper message. KeyNumber cannot be null here
        // because its backing field was checked just above.
        _single_keyNumber_codec.WriteTagAndValue(ref output, KeyNumber);
      }
      if (isKeySiteCode_ != null) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(IsKeySiteCode);
      }
      if (keySiteCode_ != null) {
        _single_keySiteCode_codec.WriteTagAndValue(ref output, KeySiteCode);
      }
      if (keyAfterSiteCode_ != null) {
        _single_keyAfterSiteCode_codec.WriteTagAndValue(ref output, KeyAfterSiteCode);
      }
      if (CardTypesIdsIsNull != false) {
        output.WriteRawTag(224, 1);
        output.WriteBool(CardTypesIdsIsNull);
      }
      if (epc_ != null) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(Epc);
      }
      if (tid_ != null) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(Tid);
      }
      if (IsRfidEpc != false) {
        output.WriteRawTag(248, 1);
        output.WriteBool(IsRfidEpc);
      }
      if (IsRfidTid != false) {
        // Tag (32 << 3) | 0 = 256. Since 256 = 0 + 2 * 128, the varint bytes are 128 (low bits 0
        // with the continuation bit) followed by 2.
        output.WriteRawTag(128, 2);
        output.WriteBool(IsRfidTid);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, so on output they follow all known fields no matter where they
        // appeared in the input.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Checks each field in the same way as InternalWriteTo, so the total equals the bytes
      // written. A message with every field at its default and no unknown fields reports 0.
      int size = 0;
      size += accessLevelsIds_.CalculateSize(_repeated_accessLevelsIds_codec);
      if (IsShowEmptyAccessLevls != false) {
        // Counts one tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (AccessLevelsIdsIsNull != false) {
        size += 1 + 1;
      }
      if (regNumberContains_ != null) {
        // Counts one tag byte plus ComputeMessageSize, which includes the length prefix and the
        // body. For example, a 5-byte sub-message adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RegNumberContains);
      }
      if (regNumberEquals_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RegNumberEquals);
      }
      if (nameContains_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NameContains);
      }
      if (IsLock != false) {
        size += 1 + 1;
      }
      if (IsUnlock != false) {
        size += 1 + 1;
      }
      if (IsBrandSigned != false) {
        size += 1 + 1;
      }
      if (IsBrandUnsigned != false) {
        size += 1 + 1;
      }
      if (brandContains_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BrandContains);
      }
      if (IsAvailable != false) {
        size += 1 + 1;
      }
      if (IsUnavailable != false) {
        size += 1 + 1;
      }
      if (IsColorSigned != false) {
        size += 1 + 1;
      }
      if (IsColorUnsigned != false) {
        size += 1 + 1;
      }
      if (colorContains_ != null) {
        // Tags take two bytes from field 16 onward, matching the two-byte tags written for those
        // fields, so the sum here is 2 plus the message size.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ColorContains);
      }
      if (IsKeyValid != false) {
        // Counts two tag bytes plus one bool byte, giving 3 for each set flag from field 17
        // onward.
        size += 2 + 1;
      }
      if (IsKeyNotValid != false) {
        size += 2 + 1;
      }
      if (IsKeyUnsigned != false) {
        size += 2 + 1;
      }
      if (IsKeyCardTypeUnsigned != false) {
        size += 2 + 1;
      }
      size += cardTypesIds_.CalculateSize(_repeated_cardTypesIds_codec);
      if (keyCommentContains_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KeyCommentContains);
      }
      if (IsKeyNumber != false) {
        size += 2 + 1;
      }
      if (keyNumber_ != null) {
        // The size of the tag plus the wrapper comes from the same codec that writes it.
        size += _single_keyNumber_codec.CalculateSizeWithTag(KeyNumber);
      }
      if (isKeySiteCode_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(IsKeySiteCode);
      }
      if (keySiteCode_ != null) {
        size += _single_keySiteCode_codec.CalculateSizeWithTag(KeySiteCode);
      }
      if (keyAfterSiteCode_ != null) {
        size += _single_keyAfterSiteCode_codec.CalculateSizeWithTag(KeyAfterSiteCode);
      }
      if (CardTypesIdsIsNull != false) {
        size += 2 + 1;
      }
      if (epc_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Epc);
      }
      if (tid_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Tid);
      }
      if (IsRfidEpc != false) {
        size += 2 + 1;
      }
      if (IsRfidTid != false) {
        size += 2 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(VehiclesFilter other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces. Merging two filters that each hold two access level ids
      // leaves four, duplicates included.
      accessLevelsIds_.Add(other.accessLevelsIds_);
      // Only true is carried over, so a merge can switch a flag on but never back off. This side
      // true merged with other false stays true.
      if (other.IsShowEmptyAccessLevls != false) {
        IsShowEmptyAccessLevls = other.IsShowEmptyAccessLevls;
      }
      if (other.AccessLevelsIdsIsNull != false) {
        AccessLevelsIdsIsNull = other.AccessLevelsIdsIsNull;
      }
      if (other.regNumberContains_ != null) {
        // A missing sub-message is first created empty and then merged into, so repeated merges
        // into the same field combine their content rather than replace it.
        if (regNumberContains_ == null) {
          RegNumberContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        RegNumberContains.MergeFrom(other.RegNumberContains);
      }
      if (other.regNumberEquals_ != null) {
        if (regNumberEquals_ == null) {
          RegNumberEquals = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        RegNumberEquals.MergeFrom(other.RegNumberEquals);
      }
      if (other.nameContains_ != null) {
        if (nameContains_ == null) {
          NameContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        NameContains.MergeFrom(other.NameContains);
      }
      if (other.IsLock != false) {
        IsLock = other.IsLock;
      }
      if (other.IsUnlock != false) {
        IsUnlock = other.IsUnlock;
      }
      if (other.IsBrandSigned != false) {
        IsBrandSigned = other.IsBrandSigned;
      }
      if (other.IsBrandUnsigned != false) {
        IsBrandUnsigned = other.IsBrandUnsigned;
      }
      if (other.brandContains_ != null) {
        if (brandContains_ == null) {
          BrandContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        BrandContains.MergeFrom(other.BrandContains);
      }
      if (other.IsAvailable != false) {
        IsAvailable = other.IsAvailable;
      }
      if (other.IsUnavailable != false) {
        IsUnavailable = other.IsUnavailable;
      }
      if (other.IsColorSigned != false) {
        IsColorSigned = other.IsColorSigned;
      }
      if (other.IsColorUnsigned != false) {
        IsColorUnsigned = other.IsColorUnsigned;
      }
      if (other.colorContains_ != null) {
        if (colorContains_ == null) {
          ColorContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        ColorContains.MergeFrom(other.ColorContains);
      }
      if (other.IsKeyValid != false) {
        IsKeyValid = other.IsKeyValid;
      }
      if (other.IsKeyNotValid != false) {
        IsKeyNotValid = other.IsKeyNotValid;
      }
      if (other.IsKeyUnsigned != false) {
        IsKeyUnsigned = other.IsKeyUnsigned;
      }
      if (other.IsKeyCardTypeUnsigned != false) {
        IsKeyCardTypeUnsigned = other.IsKeyCardTypeUnsigned;
      }
      cardTypesIds_.Add(other.cardTypesIds_);
      if (other.keyCommentContains_ != null) {
        if (keyCommentContains_ == null) {
          KeyCommentContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        KeyCommentContains.MergeFrom(other.KeyCommentContains);
      }
      if (other.IsKeyNumber != false) {
        IsKeyNumber = other.IsKeyNumber;
      }
      if (other.keyNumber_ != null) {
        // A set value from other replaces the current one, unless it is 0 while this side already
        // has a value. Examples: 5 merged with 7 gives 7; 5 merged with 0 stays 5; null merged
        // with 0 becomes 0.
        if (keyNumber_ == null || other.KeyNumber != 0L) {
          KeyNumber = other.KeyNumber;
        }
      }
      if (other.isKeySiteCode_ != null) {
        if (isKeySiteCode_ == null) {
          IsKeySiteCode = new global::dralaria.driver.beltano.grpc.common.NullableBool();
        }
        IsKeySiteCode.MergeFrom(other.IsKeySiteCode);
      }
      if (other.keySiteCode_ != null) {
        // Follows the same rule as KeyNumber: a 0 from other only lands where this side is null.
        if (keySiteCode_ == null || other.KeySiteCode != 0) {
          KeySiteCode = other.KeySiteCode;
        }
      }
      if (other.keyAfterSiteCode_ != null) {
        if (keyAfterSiteCode_ == null || other.KeyAfterSiteCode != 0) {
          KeyAfterSiteCode = other.KeyAfterSiteCode;
        }
      }
      if (other.CardTypesIdsIsNull != false) {
        CardTypesIdsIsNull = other.CardTypesIdsIsNull;
      }
      if (other.epc_ != null) {
        if (epc_ == null) {
          Epc = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Epc.MergeFrom(other.Epc);
      }
      if (other.tid_ != null) {
        if (tid_ == null) {
          Tid = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Tid.MergeFrom(other.Tid);
      }
      if (other.IsRfidEpc != false) {
        IsRfidEpc = other.IsRfidEpc;
      }
      if (other.IsRfidTid != false) {
        IsRfidTid = other.IsRfidTid;
      }
      // Other's unknown fields are merged into this side's unknown set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the buffer-based parser, which calls InternalMergeFrom. Existing values are
      // merged into; they are not reset first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of the current length-limited
      // message, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The wire type is the low three bits of the tag, and wire type 4 marks an end-group tag.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag without a case, including a known field number sent with a different wire
            // type, is stored in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // AddEntriesFrom appends the decoded Uuid, so each occurrence of tag 10 adds one more
            // element.
            accessLevelsIds_.AddEntriesFrom(ref input, _repeated_accessLevelsIds_codec);
            break;
          }
          case 16: {
            // When a scalar tag appears more than once in the input, the last occurrence wins.
            IsShowEmptyAccessLevls = input.ReadBool();
            break;
          }
          case 24: {
            AccessLevelsIdsIsNull = input.ReadBool();
            break;
          }
          case 34: {
            // The sub-message is created only on first sight. A second tag 34 is read into the
            // same instance, so the two occurrences are merged.
            if (regNumberContains_ == null) {
              RegNumberContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(RegNumberContains);
            break;
          }
          case 42: {
            if (regNumberEquals_ == null) {
              RegNumberEquals = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(RegNumberEquals);
            break;
          }
          case 50: {
            if (nameContains_ == null) {
              NameContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(NameContains);
            break;
          }
          case 56: {
            IsLock = input.ReadBool();
            break;
          }
          case 64: {
            IsUnlock = input.ReadBool();
            break;
          }
          case 72: {
            IsBrandSigned = input.ReadBool();
            break;
          }
          case 80: {
            IsBrandUnsigned = input.ReadBool();
            break;
          }
          case 90: {
            if (brandContains_ == null) {
              BrandContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(BrandContains);
            break;
          }
          case 96: {
            IsAvailable = input.ReadBool();
            break;
          }
          case 104: {
            IsUnavailable = input.ReadBool();
            break;
          }
          case 112: {
            IsColorSigned = input.ReadBool();
            break;
          }
          case 120: {
            IsColorUnsigned = input.ReadBool();
            break;
          }
          // The case value is the full tag, which ReadTag has already decoded from the two bytes
          // 130, 1.
          case 130: {
            if (colorContains_ == null) {
              ColorContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(ColorContains);
            break;
          }
          case 136: {
            IsKeyValid = input.ReadBool();
            break;
          }
          case 144: {
            IsKeyNotValid = input.ReadBool();
            break;
          }
          case 152: {
            IsKeyUnsigned = input.ReadBool();
            break;
          }
          case 160: {
            IsKeyCardTypeUnsigned = input.ReadBool();
            break;
          }
          case 170: {
            // Field 21 follows the same append rule as field 1.
            cardTypesIds_.AddEntriesFrom(ref input, _repeated_cardTypesIds_codec);
            break;
          }
          case 178: {
            if (keyCommentContains_ == null) {
              KeyCommentContains = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(KeyCommentContains);
            break;
          }
          case 184: {
            IsKeyNumber = input.ReadBool();
            break;
          }
          case 194: {
            // Read decodes the wrapper message and yields the inner value as a long?.
            long? value = _single_keyNumber_codec.Read(ref input);
            // Follows the same rule as MergeFrom. A 0 only lands where nothing is set yet, so a
            // wrapper of 7 followed later by a wrapper of 0 keeps 7.
            if (keyNumber_ == null || value != 0L) {
              KeyNumber = value;
            }
            break;
          }
          case 202: {
            if (isKeySiteCode_ == null) {
              IsKeySiteCode = new global::dralaria.driver.beltano.grpc.common.NullableBool();
            }
            input.ReadMessage(IsKeySiteCode);
            break;
          }
          case 210: {
            int? value = _single_keySiteCode_codec.Read(ref input);
            // A 0 for KeySiteCode only lands when the field is still null, as with KeyNumber.
            if (keySiteCode_ == null || value != 0) {
              KeySiteCode = value;
            }
            break;
          }
          case 218: {
            int? value = _single_keyAfterSiteCode_codec.Read(ref input);
            if (keyAfterSiteCode_ == null || value != 0) {
              KeyAfterSiteCode = value;
            }
            break;
          }
          case 224: {
            CardTypesIdsIsNull = input.ReadBool();
            break;
          }
          case 234: {
            if (epc_ == null) {
              Epc = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Epc);
            break;
          }
          case 242: {
            if (tid_ == null) {
              Tid = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Tid);
            break;
          }
          case 248: {
            IsRfidEpc = input.ReadBool();
            break;
          }
          // 256 is the decoded two-byte tag 128, 2 for field 32.
          case 256: {
            IsRfidTid = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
