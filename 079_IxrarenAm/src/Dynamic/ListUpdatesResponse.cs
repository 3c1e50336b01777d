#pragma warning disable 1591, 0612

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Ixraren.Am.Dynamic {
  /// <summary>
  /// The debugger shows each instance through ToString, which is the JSON diagnostic form, and nq
  /// drops the surrounding quotes.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ListUpdatesResponse : pb::IMessage<ListUpdatesResponse>, pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a fresh empty message for every parse, so parsed
    /// instances never share field state.
    /// </summary>
    private static readonly pb::MessageParser<ListUpdatesResponse> _parser = new pb::MessageParser<ListUpdatesResponse>(() => new ListUpdatesResponse());
    /// <summary>
    /// Holds wire fields whose tags this class does not recognise. It stays null until the first
    /// such field is read, which is why every use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for parsing; for example, Parser.ParseFrom(bytes) creates an empty message
    /// through the factory above and fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ListUpdatesResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the message type at this position in the reflection descriptor's message list. The
      // position has to match the order in which that descriptor lists its types, or reflection
      // and JSON formatting would describe another message.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[44]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code that holds only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Codec for the repeated field: 10 is the full tag for field 1 with wire type 2 (1 * 8 + 2 =
    /// 10). Each element is written as a length-prefixed Update and read back with Update.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update> _repeated_updates_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.Parser);
    /// <summary>
    /// Readonly and created once, so Updates never returns null and callers change the list's
    /// contents instead of replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update> updates_ = new pbc::RepeatedField<global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListUpdatesResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListUpdatesResponse(ListUpdatesResponse other) : this() {
      // Cloning the repeated field also clones each Update message, so editing an element of the
      // copy does not touch the source list.
      updates_ = other.updates_.Clone();
      // The token is cloned only when present. A null token stays null in the copy rather than
      // becoming an empty message, which keeps it absent on the wire.
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // The copy gets its own unknown-field set, so later merges into one instance do not show up
      // in the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListUpdatesResponse Clone() {
      // Deep copy through the copy constructor above; the result compares equal to this instance
      // until either one is changed.
      return new ListUpdatesResponse(this);
    }

    /// <summary>Field number for the "updates" field.</summary>
    public const int UpdatesFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update> Updates {
      // Getter only; the list itself is fixed, and parsing and merging append to it.
      get { return updates_; }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 2;
    /// <summary>
    /// Null means the token is absent. Serialization, size calculation and hashing all skip it in
    /// that state.
    /// </summary>
    private global::Ixraren.Am.Dynamic.ResponseChangesToken token_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.ResponseChangesToken Token {
      get { return token_; }
      set {
        // Accepts null, which removes the token. The assigned instance is stored as given, so
        // later changes made through the caller's reference show up in this message.
        token_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Anything that is not a ListUpdatesResponse, including null, becomes null through the
      // as-cast, and the typed overload then returns false.
      return Equals(other as ListUpdatesResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ListUpdatesResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance returns true before the element-by-element list comparison is reached.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count and then the elements in order, so the same
      // updates listed in a different order make the messages unequal.
      if(!updates_.Equals(other.updates_)) return false;
      // object.Equals returns true when both tokens are null and false when only one is. Otherwise
      // it falls through to the token's own Equals.
      if (!object.Equals(Token, other.Token)) return false;
      // Unknown fields take part in equality. Two messages with the same known fields but
      // different unrecognised data are therefore not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each part is combined by XOR starting from 1. Parts that are null are skipped, which
      // matches Equals treating two nulls as equal, so equal messages give equal hashes.
      int hash = 1;
      hash ^= updates_.GetHashCode();
      // Skipping a null token keeps the hash of a message with no token independent of any token
      // type details.
      if (token_ != null) hash ^= Token.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic text used by both ToString and the debugger display.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes the stream to the buffer-based writer, which ends up calling InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each update is written with its own tag 10 and length prefix, in list order; an empty list
      // writes no bytes.
      updates_.WriteTo(ref output, _repeated_updates_codec);
      if (token_ != null) {
        // 18 is field 2 with wire type 2 (2 * 8 + 2 = 18). WriteMessage then writes the token's
        // length followed by its body.
        output.WriteRawTag(18);
        output.WriteMessage(Token);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known fields, so re-serialising a parsed message
        // keeps data this class could not interpret.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The total has to match InternalWriteTo byte for byte, because the result is used to size
      // output buffers and the length prefixes of enclosing messages.
      int size = 0;
      // Covers, for every element, one tag byte, the varint length and the Update's own size; an
      // empty list contributes 0.
      size += updates_.CalculateSize(_repeated_updates_codec);
      if (token_ != null) {
        // One byte for tag 18, since it fits in a single varint byte, plus the token's length
        // prefix and body as given by ComputeMessageSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (_unknownFields != null) {
        // Adds the bytes of unrecognised fields exactly as they will be re-emitted by
        // InternalWriteTo.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ListUpdatesResponse other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Appends the other list's updates after this one's rather than replacing them. With 2
      // entries here and 3 in the other message, the result holds 5.
      updates_.Add(other.updates_);
      if (other.token_ != null) {
        // A missing token is created empty first, so the merge below copies the other token's set
        // fields into it. An existing token is merged field by field, keeping values the other
        // leaves unset.
        if (token_ == null) {
          Token = new global::Ixraren.Am.Dynamic.ResponseChangesToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Combines both unknown-field sets; the result stays null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses from the stream into this existing instance. Existing updates are kept, and parsed
      // ones are appended after them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. An empty buffer therefore leaves every field as it was.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below, including a known field number with an unexpected wire type
            // (for example tag 8, which is field 1 as a varint), are stored so they can be written
            // back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reads one Update per tag-10 record and appends it. Records spread anywhere in the
            // input all land in the list in the order read.
            updates_.AddEntriesFrom(ref input, _repeated_updates_codec);
            break;
          }
          case 18: {
            // When several tag-18 records appear, later ones merge into the token built from
            // earlier ones instead of replacing it.
            if (token_ == null) {
              Token = new global::Ixraren.Am.Dynamic.ResponseChangesToken();
            }
            input.ReadMessage(Token);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ListUpdatesResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static class Types {
      /// <summary>
      /// An Update pairs a transaction hash with at most one model message; the debugger shows its
      /// JSON form.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class Update : pb::IMessage<Update>, pb::IBufferMessage
          {
        /// <summary>
        /// Shared parser for Update; each parse starts from a new empty instance with ModelCase
        /// None.
        /// </summary>
        private static readonly pb::MessageParser<Update> _parser = new pb::MessageParser<Update>(() => new Update());
        /// <summary>
        /// Unrecognised fields of this Update; null until the first one is read.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Takes the first nested type of the outer message's descriptor, so Update has to remain
          // the first nested message declared there.
          get { return global::Ixraren.Am.Dynamic.ListUpdatesResponse.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // Routes IMessage callers to the same static descriptor.
          get { return Descriptor; }
        }

        /// <summary>Enum of possible cases for the "Model" oneof.</summary>
        public enum ModelOneofCase {
          /// <summary>
          /// None is the starting state. Assigning null to any model property, or calling
          /// ClearModel, returns to it.
          /// </summary>
          None = 0,
          /// <summary>
          /// From here on, each value equals the protobuf field number of its alternative
          /// (AccessPoint is field 2, Biometric is field 24). GetHashCode mixes this number in
          /// directly.
          /// </summary>
          AccessPoint = 2,
          Department = 3,
          Identifier = 4,
          AccessLevel = 5,
          Person = 6,
          Photo = 7,
          Vehicle = 8,
          Timezone = 9,
          ShiftInterval = 10,
          Interval = 11,
          PinCode = 12,
          DepartmentLevel = 13,
          PersonLevel = 14,
          BiometricLevel = 15,
          /// <summary>
          /// IdentifierLevel, field 16, is the first alternative whose tag exceeds one byte, which
          /// is why it and every later alternative use two-byte tags on the wire.
          /// </summary>
          IdentifierLevel = 16,
          Thumbnail = 17,
          Region = 18,
          PropertyScheme = 19,
          PersonProperty = 20,
          DepartmentProperty = 21,
          PropertyCategory = 22,
          RegionPersonLink = 23,
          Biometric = 24,
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Update() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Update(Update other) : this() {
          // Strings are immutable, so sharing the reference still leaves the copy independent.
          transactionHash_ = other.transactionHash_;
          // Only the active alternative is cloned. For None, no case matches and the copy starts
          // with no model.
          switch (other.ModelCase) {
            case ModelOneofCase.AccessPoint:
              // Assigning through the property sets both model_ and modelCase_, so the copy's
              // active case matches the source.
              AccessPoint = other.AccessPoint.Clone();
              break;
            case ModelOneofCase.Department:
              Department = other.Department.Clone();
              break;
            case ModelOneofCase.Identifier:
              Identifier = other.Identifier.Clone();
              break;
            case ModelOneofCase.AccessLevel:
              AccessLevel = other.AccessLevel.Clone();
              break;
            case ModelOneofCase.Person:
              Person = other.Person.Clone();
              break;
            case ModelOneofCase.Photo:
              Photo = other.Photo.Clone();
              break;
            case ModelOneofCase.Vehicle:
              Vehicle = other.Vehicle.Clone();
              break;
            case ModelOneofCase.Timezone:
              Timezone = other.Timezone.Clone();
              break;
            case ModelOneofCase.ShiftInterval:
              ShiftInterval = other.ShiftInterval.Clone();
              break;
            case ModelOneofCase.Interval:
              Interval = other.Interval.Clone();
              break;
            case ModelOneofCase.PinCode:
              PinCode = other.PinCode.Clone();
              break;
            case ModelOneofCase.DepartmentLevel:
              DepartmentLevel = other.DepartmentLevel.Clone();
              break;
            case ModelOneofCase.PersonLevel:
              PersonLevel = other.PersonLevel.Clone();
              break;
            case ModelOneofCase.BiometricLevel:
              BiometricLevel = other.BiometricLevel.Clone();
              break;
            case ModelOneofCase.IdentifierLevel:
              IdentifierLevel = other.IdentifierLevel.Clone();
              break;
            case ModelOneofCase.Thumbnail:
              Thumbnail = other.Thumbnail.Clone();
              break;
            case ModelOneofCase.Region:
              Region = other.Region.Clone();
              break;
            case ModelOneofCase.PropertyScheme:
              PropertyScheme = other.PropertyScheme.Clone();
              break;
            case ModelOneofCase.PersonProperty:
              PersonProperty = other.PersonProperty.Clone();
              break;
            case ModelOneofCase.DepartmentProperty:
              DepartmentProperty = other.DepartmentProperty.Clone();
              break;
            case ModelOneofCase.PropertyCategory:
              PropertyCategory = other.PropertyCategory.Clone();
              break;
            case ModelOneofCase.RegionPersonLink:
              RegionPersonLink = other.RegionPersonLink.Clone();
              break;
            case ModelOneofCase.Biometric:
              Biometric = other.Biometric.Clone();
              break;
          }

          // The copy gets its own unknown-field set, independent of the source's.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public Update Clone() {
          // Deep copy: the active model message is cloned, not shared.
          return new Update(this);
        }

        /// <summary>Field number for the "transaction_hash" field.</summary>
        public const int TransactionHashFieldNumber = 1;
        /// <summary>
        /// Starts as the empty string rather than null; an empty hash counts as unset and is left
        /// off the wire.
        /// </summary>
        private string transactionHash_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string TransactionHash {
          get { return transactionHash_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, so this field never holds null
            // and the Length checks below never see null.
            transactionHash_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "access_point" field.</summary>
        public const int AccessPointFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.AccessPointUpdate AccessPoint {
          // Returns the stored object only while AccessPoint is the active case. After another
          // alternative is assigned, this reads null even though model_ holds an object.
          get { return modelCase_ == ModelOneofCase.AccessPoint ? (global::Ixraren.Am.Dynamic.AccessPointUpdate) model_ : null; }
          set {
            // Assigning a value replaces whichever alternative was active. Assigning null clears
            // the model even when a different alternative, such as Department, was the active one,
            // because all alternatives share model_ and modelCase_.
            model_ = value;
            // The case tracks the value, so a null assignment ends in None and a non-null one
            // makes AccessPoint active.
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.AccessPoint;
          }
        }

        /// <summary>Field number for the "department" field.</summary>
        public const int DepartmentFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.DepartmentUpdate Department {
          // Same shared-slot pattern: the cast runs only when modelCase_ says model_ holds a
          // DepartmentUpdate, since only the matching setter pairs that case with that type.
          get { return modelCase_ == ModelOneofCase.Department ? (global::Ixraren.Am.Dynamic.DepartmentUpdate) model_ : null; }
          set {
            model_ = value;
            // Setting Department while, say, Person is active silently discards the Person
            // message.
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Department;
          }
        }

        /// <summary>Field number for the "identifier" field.</summary>
        public const int IdentifierFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.IdentifierUpdate Identifier {
          // Reads null for any state other than the Identifier case, including None.
          get { return modelCase_ == ModelOneofCase.Identifier ? (global::Ixraren.Am.Dynamic.IdentifierUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Identifier;
          }
        }

        /// <summary>Field number for the "access_level" field.</summary>
        public const int AccessLevelFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.AccessLevelUpdate AccessLevel {
          get { return modelCase_ == ModelOneofCase.AccessLevel ? (global::Ixraren.Am.Dynamic.AccessLevelUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.AccessLevel;
          }
        }

        /// <summary>Field number for the "person" field.</summary>
        public const int PersonFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.PersonUpdate Person {
          // Returns the PersonUpdate only while Person is the active case; checking ModelCase
          // first tells which single getter will return a value.
          get { return modelCase_ == ModelOneofCase.Person ? (global::Ixraren.Am.Dynamic.PersonUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Person;
          }
        }

        /// <summary>Field number for the "photo" field.</summary>
        public const int PhotoFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.PhotoUpdate Photo {
          get { return modelCase_ == ModelOneofCase.Photo ? (global::Ixraren.Am.Dynamic.PhotoUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Photo;
          }
        }

        /// <summary>Field number for the "vehicle" field.</summary>
        public const int VehicleFieldNumber = 8;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.VehicleUpdate Vehicle {
          get { return modelCase_ == ModelOneofCase.Vehicle ? (global::Ixraren.Am.Dynamic.VehicleUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Vehicle;
          }
        }

        /// <summary>Field number for the "timezone" field.</summary>
        public const int TimezoneFieldNumber = 9;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.TimezoneUpdate Timezone {
          get { return modelCase_ == ModelOneofCase.Timezone ? (global::Ixraren.Am.Dynamic.TimezoneUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Timezone;
          }
        }

        /// <summary>Field number for the "shift_interval" field.</summary>
        public const int ShiftIntervalFieldNumber = 10;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.ShiftIntervalUpdate ShiftInterval {
          get { return modelCase_ == ModelOneofCase.ShiftInterval ? (global::Ixraren.Am.Dynamic.ShiftIntervalUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.ShiftInterval;
          }
        }

        /// <summary>Field number for the "interval" field.</summary>
        public const int IntervalFieldNumber = 11;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.IntervalUpdate Interval {
          get { return modelCase_ == ModelOneofCase.Interval ? (global::Ixraren.Am.Dynamic.IntervalUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Interval;
          }
        }

        /// <summary>Field number for the "pin_code" field.</summary>
        public const int PinCodeFieldNumber = 12;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.PinCodeUpdate PinCode {
          get { return modelCase_ == ModelOneofCase.PinCode ? (global::Ixraren.Am.Dynamic.PinCodeUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.PinCode;
          }
        }

        /// <summary>Field number for the "department_level" field.</summary>
        public const int DepartmentLevelFieldNumber = 13;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate DepartmentLevel {
          // The property name drops the Link prefix of its message type,
          // LinkDepartmentLevelUpdate; both refer to alternative field 13.
          get { return modelCase_ == ModelOneofCase.DepartmentLevel ? (global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.DepartmentLevel;
          }
        }

        /// <summary>Field number for the "person_level" field.</summary>
        public const int PersonLevelFieldNumber = 14;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate PersonLevel {
          get { return modelCase_ == ModelOneofCase.PersonLevel ? (global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.PersonLevel;
          }
        }

        /// <summary>Field number for the "biometric_level" field.</summary>
        public const int BiometricLevelFieldNumber = 15;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate BiometricLevel {
          get { return modelCase_ == ModelOneofCase.BiometricLevel ? (global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.BiometricLevel;
          }
        }

        /// <summary>Field number for the "identifier_level" field.</summary>
        public const int IdentifierLevelFieldNumber = 16;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate IdentifierLevel {
          // Field 16 alternative; its wire tag takes two bytes, unlike the alternatives above it.
          get { return modelCase_ == ModelOneofCase.IdentifierLevel ? (global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.IdentifierLevel;
          }
        }

        /// <summary>Field number for the "thumbnail" field.</summary>
        public const int ThumbnailFieldNumber = 17;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.ThumbnailUpdate Thumbnail {
          get { return modelCase_ == ModelOneofCase.Thumbnail ? (global::Ixraren.Am.Dynamic.ThumbnailUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Thumbnail;
          }
        }

        /// <summary>Field number for the "region" field.</summary>
        public const int RegionFieldNumber = 18;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.RegionUpdate Region {
          get { return modelCase_ == ModelOneofCase.Region ? (global::Ixraren.Am.Dynamic.RegionUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Region;
          }
        }

        /// <summary>Field number for the "property_scheme" field.</summary>
        public const int PropertySchemeFieldNumber = 19;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.PropertySchemeUpdate PropertyScheme {
          get { return modelCase_ == ModelOneofCase.PropertyScheme ? (global::Ixraren.Am.Dynamic.PropertySchemeUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.PropertyScheme;
          }
        }

        /// <summary>Field number for the "person_property" field.</summary>
        public const int PersonPropertyFieldNumber = 20;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.PersonPropertyUpdate PersonProperty {
          get { return modelCase_ == ModelOneofCase.PersonProperty ? (global::Ixraren.Am.Dynamic.PersonPropertyUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.PersonProperty;
          }
        }

        /// <summary>Field number for the "department_property" field.</summary>
        public const int DepartmentPropertyFieldNumber = 21;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate DepartmentProperty {
          get { return modelCase_ == ModelOneofCase.DepartmentProperty ? (global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.DepartmentProperty;
          }
        }

        /// <summary>Field number for the "property_category" field.</summary>
        public const int PropertyCategoryFieldNumber = 22;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.PropertyCategoryUpdate PropertyCategory {
          get { return modelCase_ == ModelOneofCase.PropertyCategory ? (global::Ixraren.Am.Dynamic.PropertyCategoryUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.PropertyCategory;
          }
        }

        /// <summary>Field number for the "region_person_link" field.</summary>
        public const int RegionPersonLinkFieldNumber = 23;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate RegionPersonLink {
          get { return modelCase_ == ModelOneofCase.RegionPersonLink ? (global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.RegionPersonLink;
          }
        }

        /// <summary>Field number for the "biometric" field.</summary>
        public const int BiometricFieldNumber = 24;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.Dynamic.BiometricUpdate Biometric {
          // Last alternative, field 24; like every other model setter, assigning it replaces any
          // other active alternative.
          get { return modelCase_ == ModelOneofCase.Biometric ? (global::Ixraren.Am.Dynamic.BiometricUpdate) model_ : null; }
          set {
            model_ = value;
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Biometric;
          }
        }

        /// <summary>
        /// A single storage slot shared by all 23 alternatives. Its runtime type matches modelCase_
        /// because only the property setters and ClearModel write it, and they always change both
        /// together.
        /// </summary>
        private object model_;
        /// <summary>Enum of possible cases for the "Model" oneof.</summary>
        private ModelOneofCase modelCase_ = ModelOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public ModelOneofCase ModelCase {
          // Read-only view of the active alternative; it changes only through the model property
          // setters or ClearModel.
          get { return modelCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void ClearModel() {
          // Resetting both together keeps the slot and the case in step; afterwards every model
          // getter returns null.
          modelCase_ = ModelOneofCase.None;
          model_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
          // Non-Update values, including null, become null here, and the typed overload then
          // returns false.
          return Equals(other as Update);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(Update other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // String inequality in C# compares by value, so two distinct string objects with the
          // same text count as equal.
          if (TransactionHash != other.TransactionHash) return false;
          // Each getter yields null unless its alternative is active. These checks therefore pass
          // for every inactive pair and compare the active messages through their own Equals.
          if (!object.Equals(AccessPoint, other.AccessPoint)) return false;
          if (!object.Equals(Department, other.Department)) return false;
          if (!object.Equals(Identifier, other.Identifier)) return false;
          if (!object.Equals(AccessLevel, other.AccessLevel)) return false;
          if (!object.Equals(Person, other.Person)) return false;
          if (!object.Equals(Photo, other.Photo)) return false;
          if (!object.Equals(Vehicle, other.Vehicle)) return false;
          if (!object.Equals(Timezone, other.Timezone)) return false;
          if (!object.Equals(ShiftInterval, other.ShiftInterval)) return false;
          if (!object.Equals(Interval, other.Interval)) return false;
          if (!object.Equals(PinCode, other.PinCode)) return false;
          if (!object.Equals(DepartmentLevel, other.DepartmentLevel)) return false;
          if (!object.Equals(PersonLevel, other.PersonLevel)) return false;
          if (!object.Equals(BiometricLevel, other.BiometricLevel)) return false;
          if (!object.Equals(IdentifierLevel, other.IdentifierLevel)) return false;
          if (!object.Equals(Thumbnail, other.Thumbnail)) return false;
          if (!object.Equals(Region, other.Region)) return false;
          if (!object.Equals(PropertyScheme, other.PropertyScheme)) return false;
          if (!object.Equals(PersonProperty, other.PersonProperty)) return false;
          if (!object.Equals(DepartmentProperty, other.DepartmentProperty)) return false;
          if (!object.Equals(PropertyCategory, other.PropertyCategory)) return false;
          if (!object.Equals(RegionPersonLink, other.RegionPersonLink)) return false;
          if (!object.Equals(Biometric, other.Biometric)) return false;
          // Also requires the same active case. When both are None this passes, and only the
          // unknown fields are left to compare.
          if (ModelCase != other.ModelCase) return false;
          // Unrecognised data takes part too, so otherwise identical Updates with different
          // unknown fields are unequal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          // Parts are combined by XOR starting from 1, and each one is added only when it has a
          // value, mirroring what Equals compares.
          int hash = 1;
          // An empty hash adds nothing, matching how it is left out of the wire form.
          if (TransactionHash.Length != 0) hash ^= TransactionHash.GetHashCode();
          // Only the line whose case matches runs, so at most one model hash is mixed in.
          if (modelCase_ == ModelOneofCase.AccessPoint) hash ^= AccessPoint.GetHashCode();
          if (modelCase_ == ModelOneofCase.Department) hash ^= Department.GetHashCode();
          if (modelCase_ == ModelOneofCase.Identifier) hash ^= Identifier.GetHashCode();
          if (modelCase_ == ModelOneofCase.AccessLevel) hash ^= AccessLevel.GetHashCode();
          if (modelCase_ == ModelOneofCase.Person) hash ^= Person.GetHashCode();
          if (modelCase_ == ModelOneofCase.Photo) hash ^= Photo.GetHashCode();
          if (modelCase_ == ModelOneofCase.Vehicle) hash ^= Vehicle.GetHashCode();
          if (modelCase_ == ModelOneofCase.Timezone) hash ^= Timezone.GetHashCode();
          if (modelCase_ == ModelOneofCase.ShiftInterval) hash ^= ShiftInterval.GetHashCode();
          if (modelCase_ == ModelOneofCase.Interval) hash ^= Interval.GetHashCode();
          if (modelCase_ == ModelOneofCase.PinCode) hash ^= PinCode.GetHashCode();
          if (modelCase_ == ModelOneofCase.DepartmentLevel) hash ^= DepartmentLevel.GetHashCode();
          if (modelCase_ == ModelOneofCase.PersonLevel) hash ^= PersonLevel.GetHashCode();
          if (modelCase_ == ModelOneofCase.BiometricLevel) hash ^= BiometricLevel.GetHashCode();
          if (modelCase_ == ModelOneofCase.IdentifierLevel) hash ^= IdentifierLevel.GetHashCode();
          if (modelCase_ == ModelOneofCase.Thumbnail) hash ^= Thumbnail.GetHashCode();
          if (modelCase_ == ModelOneofCase.Region) hash ^= Region.GetHashCode();
          if (modelCase_ == ModelOneofCase.PropertyScheme) hash ^= PropertyScheme.GetHashCode();
          if (modelCase_ == ModelOneofCase.PersonProperty) hash ^= PersonProperty.GetHashCode();
          if (modelCase_ == ModelOneofCase.DepartmentProperty) hash ^= DepartmentProperty.GetHashCode();
          if (modelCase_ == ModelOneofCase.PropertyCategory) hash ^= PropertyCategory.GetHashCode();
          if (modelCase_ == ModelOneofCase.RegionPersonLink) hash ^= RegionPersonLink.GetHashCode();
          if (modelCase_ == ModelOneofCase.Biometric) hash ^= Biometric.GetHashCode();
          // Mixes in the case number as well; with Person active, 6 is XORed in along with the
          // Person hash.
          hash ^= (int) modelCase_;
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          // JSON diagnostic text, also used by the debugger display attribute on the class.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // Passes the stream to the buffer-based writer, which calls InternalWriteTo below.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Written only when non-empty, so an empty hash and an unset one produce identical bytes
          // and both parse back as empty.
          if (TransactionHash.Length != 0) {
            // 10 is field 1 with wire type 2 (1 * 8 + 2), the length-delimited type that strings
            // use.
            output.WriteRawTag(10);
            output.WriteString(TransactionHash);
          }
          // At most one of the following blocks runs, since each compares modelCase_ with a
          // different value. With None, none of them writes anything.
          if (modelCase_ == ModelOneofCase.AccessPoint) {
            // 18 is field 2 with wire type 2: 2 * 8 + 2 = 18.
            output.WriteRawTag(18);
            output.WriteMessage(AccessPoint);
          }
          if (modelCase_ == ModelOneofCase.Department) {
            // 26 is field 3 as length-delimited: 3 * 8 + 2.
            output.WriteRawTag(26);
            output.WriteMessage(Department);
          }
          if (modelCase_ == ModelOneofCase.Identifier) {
            // 34 is field 4 as length-delimited: 4 * 8 + 2.
            output.WriteRawTag(34);
            output.WriteMessage(Identifier);
          }
          if (modelCase_ == ModelOneofCase.AccessLevel) {
            output.WriteRawTag(42);
            output.WriteMessage(AccessLevel);
          }
          if (modelCase_ == ModelOneofCase.Person) {
            output.WriteRawTag(50);
            output.WriteMessage(Person);
          }
          if (modelCase_ == ModelOneofCase.Photo) {
            output.WriteRawTag(58);
            output.WriteMessage(Photo);
          }
          if (modelCase_ == ModelOneofCase.Vehicle) {
            output.WriteRawTag(66);
            output.WriteMessage(Vehicle);
          }
          if (modelCase_ == ModelOneofCase.Timezone) {
            output.WriteRawTag(74);
            output.WriteMessage(Timezone);
          }
          if (modelCase_ == ModelOneofCase.ShiftInterval) {
            output.WriteRawTag(82);
            output.WriteMessage(ShiftInterval);
          }
          if (modelCase_ == ModelOneofCase.Interval) {
            output.WriteRawTag(90);
            output.WriteMessage(Interval);
          }
          if (modelCase_ == ModelOneofCase.PinCode) {
            output.WriteRawTag(98);
            output.WriteMessage(PinCode);
          }
          if (modelCase_ == ModelOneofCase.DepartmentLevel) {
            output.WriteRawTag(106);
            output.WriteMessage(DepartmentLevel);
          }
          if (modelCase_ == ModelOneofCase.PersonLevel) {
            output.WriteRawTag(114);
            output.WriteMessage(PersonLevel);
          }
          if (modelCase_ == ModelOneofCase.BiometricLevel) {
            // 122 is field 15 as length-delimited: 15 * 8 + 2. It is the largest tag here that
            // still fits in one varint byte (at most 127).
            output.WriteRawTag(122);
            output.WriteMessage(BiometricLevel);
          }
          if (modelCase_ == ModelOneofCase.IdentifierLevel) {
            // Field 16 gives 16 * 8 + 2 = 130, which is above 127, so the varint takes two bytes.
            // The low seven bits (130 & 127 = 2) with the continuation bit set give 130, and 130
            // >> 7 gives 1.
            output.WriteRawTag(130, 1);
            output.WriteMessage(IdentifierLevel);
          }
          if (modelCase_ == ModelOneofCase.Thumbnail) {
            // Field 17 gives 17 * 8 + 2 = 138, written as the bytes 138 and 1 by the same two-byte
            // varint rule.
            output.WriteRawTag(138, 1);
            output.WriteMessage(Thumbnail);
          }
          if (modelCase_ == ModelOneofCase.Region) {
            output.WriteRawTag(146, 1);
            output.WriteMessage(Region);
          }
          if (modelCase_ == ModelOneofCase.PropertyScheme) {
            output.WriteRawTag(154, 1);
            output.WriteMessage(PropertyScheme);
          }
          if (modelCase_ == ModelOneofCase.PersonProperty) {
            output.WriteRawTag(162, 1);
            output.WriteMessage(PersonProperty);
          }
          if (modelCase_ == ModelOneofCase.DepartmentProperty) {
            output.WriteRawTag(170, 1);
            output.WriteMessage(DepartmentProperty);
          }
          if (modelCase_ == ModelOneofCase.PropertyCategory) {
            output.WriteRawTag(178, 1);
            output.WriteMessage(PropertyCategory);
          }
          if (modelCase_ == ModelOneofCase.RegionPersonLink) {
            output.WriteRawTag(186, 1);
            output.WriteMessage(RegionPersonLink);
          }
          if (modelCase_ == ModelOneofCase.Biometric) {
            // Field 24 gives 24 * 8 + 2 = 194. The low seven bits are 66, and adding the
            // continuation bit gives 194; then 194 >> 7 gives 1.
            output.WriteRawTag(194, 1);
            output.WriteMessage(Biometric);
          }
          if (_unknownFields != null) {
            // Unknown fields are emitted after the known ones, so unrecognised data survives a
            // parse and re-write.
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
          // Mirrors InternalWriteTo branch for branch, so the two have to be changed together.
          int size = 0;
          if (TransactionHash.Length != 0) {
            // One byte for tag 10 plus the varint length and the UTF-8 bytes; a 5-character ASCII
            // hash takes 1 + 1 + 5 = 7 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TransactionHash);
          }
          if (modelCase_ == ModelOneofCase.AccessPoint) {
            // One tag byte plus the length-prefixed body; alternatives up to field 15 all use a
            // one-byte tag.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessPoint);
          }
          if (modelCase_ == ModelOneofCase.Department) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Department);
          }
          if (modelCase_ == ModelOneofCase.Identifier) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Identifier);
          }
          if (modelCase_ == ModelOneofCase.AccessLevel) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessLevel);
          }
          if (modelCase_ == ModelOneofCase.Person) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Person);
          }
          if (modelCase_ == ModelOneofCase.Photo) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Photo);
          }
          if (modelCase_ == ModelOneofCase.Vehicle) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Vehicle);
          }
          if (modelCase_ == ModelOneofCase.Timezone) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timezone);
          }
          if (modelCase_ == ModelOneofCase.ShiftInterval) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ShiftInterval);
          }
          if (modelCase_ == ModelOneofCase.Interval) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Interval);
          }
          if (modelCase_ == ModelOneofCase.PinCode) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PinCode);
          }
          if (modelCase_ == ModelOneofCase.DepartmentLevel) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(DepartmentLevel);
          }
          if (modelCase_ == ModelOneofCase.PersonLevel) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PersonLevel);
          }
          if (modelCase_ == ModelOneofCase.BiometricLevel) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(BiometricLevel);
          }
          if (modelCase_ == ModelOneofCase.IdentifierLevel) {
            // Two bytes here, because tags from field 16 upward need two varint bytes, matching
            // the two-byte raw tags written in InternalWriteTo.
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(IdentifierLevel);
          }
          if (modelCase_ == ModelOneofCase.Thumbnail) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Thumbnail);
          }
          if (modelCase_ == ModelOneofCase.Region) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Region);
          }
          if (modelCase_ == ModelOneofCase.PropertyScheme) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(PropertyScheme);
          }
          if (modelCase_ == ModelOneofCase.PersonProperty) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(PersonProperty);
          }
          if (modelCase_ == ModelOneofCase.DepartmentProperty) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(DepartmentProperty);
          }
          if (modelCase_ == ModelOneofCase.PropertyCategory) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(PropertyCategory);
          }
          if (modelCase_ == ModelOneofCase.RegionPersonLink) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(RegionPersonLink);
          }
          if (modelCase_ == ModelOneofCase.Biometric) {
            // Last two-byte-tag alternative; with an empty BiometricUpdate body this adds 2 + 1 =
            // 3 bytes (tag plus a zero length byte).
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Biometric);
          }
          if (_unknownFields != null) {
            // Adds the bytes of unrecognised fields exactly as InternalWriteTo re-emits them.
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(Update other) {
          // Merging from null leaves this Update unchanged.
          if (other == null) {
            return;
          }
          // Only a non-empty hash overwrites; merging an Update whose hash is empty keeps this
          // one's hash.
          if (other.TransactionHash.Length != 0) {
            TransactionHash = other.TransactionHash;
          }
          // When the other Update has no model (None), no case runs and this one keeps its current
          // model.
          switch (other.ModelCase) {
            case ModelOneofCase.AccessPoint:
              // The getter reads null both when no model is set and when another alternative is
              // active, so either way a fresh AccessPointUpdate takes the slot. For example,
              // merging an AccessPoint into an Update that holds a Department drops the
              // Department.
              if (AccessPoint == null) {
                AccessPoint = new global::Ixraren.Am.Dynamic.AccessPointUpdate();
              }
              // When AccessPoint was already active, its fields are merged with the other's rather
              // than replaced wholesale.
              AccessPoint.MergeFrom(other.AccessPoint);
              break;
            case ModelOneofCase.Department:
              if (Department == null) {
                Department = new global::Ixraren.Am.Dynamic.DepartmentUpdate();
              }
              Department.MergeFrom(other.Department);
              break;
            case ModelOneofCase.Identifier:
              if (Identifier == null) {
                Identifier = new global::Ixraren.Am.Dynamic.IdentifierUpdate();
              }
              Identifier.MergeFrom(other.Identifier);
              break;
            case ModelOneofCase.AccessLevel:
              if (AccessLevel == null) {
                AccessLevel = new global::Ixraren.Am.Dynamic.AccessLevelUpdate();
              }
              AccessLevel.MergeFrom(other.AccessLevel);
              break;
            case ModelOneofCase.Person:
              if (Person == null) {
                Person = new global::Ixraren.Am.Dynamic.PersonUpdate();
              }
              Person.MergeFrom(other.Person);
              break;
            case ModelOneofCase.Photo:
              if (Photo == null) {
                Photo = new global::Ixraren.Am.Dynamic.PhotoUpdate();
              }
              Photo.MergeFrom(other.Photo);
              break;
            case ModelOneofCase.Vehicle:
              if (Vehicle == null) {
                Vehicle = new global::Ixraren.Am.Dynamic.VehicleUpdate();
              }
              Vehicle.MergeFrom(other.Vehicle);
              break;
            case ModelOneofCase.Timezone:
              if (Timezone == null) {
                Timezone = new global::Ixraren.Am.Dynamic.TimezoneUpdate();
              }
              Timezone.MergeFrom(other.Timezone);
              break;
            case ModelOneofCase.ShiftInterval:
              if (ShiftInterval == null) {
                ShiftInterval = new global::Ixraren.Am.Dynamic.ShiftIntervalUpdate();
              }
              ShiftInterval.MergeFrom(other.ShiftInterval);
              break;
            case ModelOneofCase.Interval:
              if (Interval == null) {
                Interval = new global::Ixraren.Am.Dynamic.IntervalUpdate();
              }
              Interval.MergeFrom(other.Interval);
              break;
            case ModelOneofCase.PinCode:
              if (PinCode == null) {
                PinCode = new global::Ixraren.Am.Dynamic.PinCodeUpdate();
              }
              PinCode.MergeFrom(other.PinCode);
              break;
            case ModelOneofCase.DepartmentLevel:
              if (DepartmentLevel == null) {
                DepartmentLevel = new global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate();
              }
              DepartmentLevel.MergeFrom(other.DepartmentLevel);
              break;
            case ModelOneofCase.PersonLevel:
              if (PersonLevel == null) {
                PersonLevel = new global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate();
              }
              PersonLevel.MergeFrom(other.PersonLevel);
              break;
            case ModelOneofCase.BiometricLevel:
              if (BiometricLevel == null) {
                BiometricLevel = new global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate();
              }
              BiometricLevel.MergeFrom(other.BiometricLevel);
              break;
            case ModelOneofCase.IdentifierLevel:
              if (IdentifierLevel == null) {
                IdentifierLevel = new global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate();
              }
              IdentifierLevel.MergeFrom(other.IdentifierLevel);
              break;
            case ModelOneofCase.Thumbnail:
              if (Thumbnail == null) {
                Thumbnail = new global::Ixraren.Am.Dynamic.ThumbnailUpdate();
              }
              Thumbnail.MergeFrom(other.Thumbnail);
              break;
            case ModelOneofCase.Region:
              if (Region == null) {
                Region = new global::Ixraren.Am.Dynamic.RegionUpdate();
              }
              Region.MergeFrom(other.Region);
              break;
            case ModelOneofCase.PropertyScheme:
              if (PropertyScheme == null) {
                PropertyScheme = new global::Ixraren.Am.Dynamic.PropertySchemeUpdate();
              }
              PropertyScheme.MergeFrom(other.PropertyScheme);
              break;
            case ModelOneofCase.PersonProperty:
              if (PersonProperty == null) {
                PersonProperty = new global::Ixraren.Am.Dynamic.PersonPropertyUpdate();
              }
              PersonProperty.MergeFrom(other.PersonProperty);
              break;
            case ModelOneofCase.DepartmentProperty:
              if (DepartmentProperty == null) {
                DepartmentProperty = new global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate();
              }
              DepartmentProperty.MergeFrom(other.DepartmentProperty);
              break;
            case ModelOneofCase.PropertyCategory:
              if (PropertyCategory == null) {
                PropertyCategory = new global::Ixraren.Am.Dynamic.PropertyCategoryUpdate();
              }
              PropertyCategory.MergeFrom(other.PropertyCategory);
              break;
            case ModelOneofCase.RegionPersonLink:
              if (RegionPersonLink == null) {
                RegionPersonLink = new global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate();
              }
              RegionPersonLink.MergeFrom(other.RegionPersonLink);
              break;
            case ModelOneofCase.Biometric:
              if (Biometric == null) {
                Biometric = new global::Ixraren.Am.Dynamic.BiometricUpdate();
              }
              Biometric.MergeFrom(other.Biometric);
              break;
          }

          // Combines both unknown-field sets; the result stays null only if both are null.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // Parses into this existing instance, so fields absent from the input keep their current
          // values.
          input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input or length limit, which stops the loop.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unlisted tags, including known field numbers with a different wire type, are
                // kept for re-serialisation.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // A later tag-10 record overwrites an earlier one rather than being appended.
                TransactionHash = input.ReadString();
                break;
              }
              case 18: {
                // A new builder is filled and only assigned afterwards. A record for one
                // alternative therefore replaces whichever other alternative was active, so the
                // last alternative read wins.
                global::Ixraren.Am.Dynamic.AccessPointUpdate subBuilder = new global::Ixraren.Am.Dynamic.AccessPointUpdate();
                // When AccessPoint is already active, its contents are copied in first, so a
                // second AccessPoint record merges with the first instead of discarding it.
                if (modelCase_ == ModelOneofCase.AccessPoint) {
                  subBuilder.MergeFrom(AccessPoint);
                }
                input.ReadMessage(subBuilder);
                // Assigning through the property sets model_ and modelCase_ together.
                AccessPoint = subBuilder;
                break;
              }
              case 26: {
                // Same pattern for field 3: an earlier Department is merged, and any other active
                // alternative is dropped.
                global::Ixraren.Am.Dynamic.DepartmentUpdate subBuilder = new global::Ixraren.Am.Dynamic.DepartmentUpdate();
                if (modelCase_ == ModelOneofCase.Department) {
                  subBuilder.MergeFrom(Department);
                }
                input.ReadMessage(subBuilder);
                Department = subBuilder;
                break;
              }
              case 34: {
                global::Ixraren.Am.Dynamic.IdentifierUpdate subBuilder = new global::Ixraren.Am.Dynamic.IdentifierUpdate();
                if (modelCase_ == ModelOneofCase.Identifier) {
                  subBuilder.MergeFrom(Identifier);
                }
                input.ReadMessage(subBuilder);
                Identifier = subBuilder;
                break;
              }
              case 42: {
                global::Ixraren.Am.Dynamic.AccessLevelUpdate subBuilder = new global::Ixraren.Am.Dynamic.AccessLevelUpdate();
                if (modelCase_ == ModelOneofCase.AccessLevel) {
                  subBuilder.MergeFrom(AccessLevel);
                }
                input.ReadMessage(subBuilder);
                AccessLevel = subBuilder;
                break;
              }
              case 50: {
                // Person records merge across occurrences; a Person record after a Photo record
                // ends with only the Person set.
                global::Ixraren.Am.Dynamic.PersonUpdate subBuilder = new global::Ixraren.Am.Dynamic.PersonUpdate();
                if (modelCase_ == ModelOneofCase.Person) {
                  subBuilder.MergeFrom(Person);
                }
                input.ReadMessage(subBuilder);
                Person = subBuilder;
                break;
              }
              case 58: {
                global::Ixraren.Am.Dynamic.PhotoUpdate subBuilder = new global::Ixraren.Am.Dynamic.PhotoUpdate();
                if (modelCase_ == ModelOneofCase.Photo) {
                  subBuilder.MergeFrom(Photo);
                }
                input.ReadMessage(subBuilder);
                Photo = subBuilder;
                break;
              }
              case 66: {
                global::Ixraren.Am.Dynamic.VehicleUpdate subBuilder = new global::Ixraren.Am.Dynamic.VehicleUpdate();
                if (modelCase_ == ModelOneofCase.Vehicle) {
                  subBuilder.MergeFrom(Vehicle);
                }
                input.ReadMessage(subBuilder);
                Vehicle = subBuilder;
                break;
              }
              case 74: {
                global::Ixraren.Am.Dynamic.TimezoneUpdate subBuilder = new global::Ixraren.Am.Dynamic.TimezoneUpdate();
                if (modelCase_ == ModelOneofCase.Timezone) {
                  subBuilder.MergeFrom(Timezone);
                }
                input.ReadMessage(subBuilder);
                Timezone = subBuilder;
                break;
              }
              case 82: {
                global::Ixraren.Am.Dynamic.ShiftIntervalUpdate subBuilder = new global::Ixraren.Am.Dynamic.ShiftIntervalUpdate();
                if (modelCase_ == ModelOneofCase.ShiftInterval) {
                  subBuilder.MergeFrom(ShiftInterval);
                }
                input.ReadMessage(subBuilder);
                ShiftInterval = subBuilder;
                break;
              }
              case 90: {
                global::Ixraren.Am.Dynamic.IntervalUpdate subBuilder = new global::Ixraren.Am.Dynamic.IntervalUpdate();
                if (modelCase_ == ModelOneofCase.Interval) {
                  subBuilder.MergeFrom(Interval);
                }
                input.ReadMessage(subBuilder);
                Interval = subBuilder;
                break;
              }
              case 98: {
                global::Ixraren.Am.Dynamic.PinCodeUpdate subBuilder = new global::Ixraren.Am.Dynamic.PinCodeUpdate();
                if (modelCase_ == ModelOneofCase.PinCode) {
                  subBuilder.MergeFrom(PinCode);
                }
                input.ReadMessage(subBuilder);
                PinCode = subBuilder;
                break;
              }
              case 106: {
                global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate subBuilder = new global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate();
                if (modelCase_ == ModelOneofCase.DepartmentLevel) {
                  subBuilder.MergeFrom(DepartmentLevel);
                }
                input.ReadMessage(subBuilder);
                DepartmentLevel = subBuilder;
                break;
              }
              case 114: {
                global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate subBuilder = new global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate();
                if (modelCase_ == ModelOneofCase.PersonLevel) {
                  subBuilder.MergeFrom(PersonLevel);
                }
                input.ReadMessage(subBuilder);
                PersonLevel = subBuilder;
                break;
              }
              case 122: {
                global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate subBuilder = new global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate();
                if (modelCase_ == ModelOneofCase.BiometricLevel) {
                  subBuilder.MergeFrom(BiometricLevel);
                }
                input.ReadMessage(subBuilder);
                BiometricLevel = subBuilder;
                break;
              }
              // 130 is the decoded value of the two-byte tag for field 16: the bytes 130 and 1
              // decode to 2 + 1 * 128 = 130. ReadTag returns that whole value, not the first raw
              // byte.
              case 130: {
                global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate subBuilder = new global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate();
                if (modelCase_ == ModelOneofCase.IdentifierLevel) {
                  subBuilder.MergeFrom(IdentifierLevel);
                }
                input.ReadMessage(subBuilder);
                IdentifierLevel = subBuilder;
                break;
              }
              // Field 17's tag arrives as the bytes 138 and 1, which decode to 10 + 128 = 138.
              case 138: {
                global::Ixraren.Am.Dynamic.ThumbnailUpdate subBuilder = new global::Ixraren.Am.Dynamic.ThumbnailUpdate();
                if (modelCase_ == ModelOneofCase.Thumbnail) {
                  subBuilder.MergeFrom(Thumbnail);
                }
                input.ReadMessage(subBuilder);
                Thumbnail = subBuilder;
                break;
              }
              case 146: {
                global::Ixraren.Am.Dynamic.RegionUpdate subBuilder = new global::Ixraren.Am.Dynamic.RegionUpdate();
                if (modelCase_ == ModelOneofCase.Region) {
                  subBuilder.MergeFrom(Region);
                }
                input.ReadMessage(subBuilder);
                Region = subBuilder;
                break;
              }
              case 154: {
                global::Ixraren.Am.Dynamic.PropertySchemeUpdate subBuilder = new global::Ixraren.Am.Dynamic.PropertySchemeUpdate();
                if (modelCase_ == ModelOneofCase.PropertyScheme) {
                  subBuilder.MergeFrom(PropertyScheme);
                }
                input.ReadMessage(subBuilder);
                PropertyScheme = subBuilder;
                break;
              }
              case 162: {
                global::Ixraren.Am.Dynamic.PersonPropertyUpdate subBuilder = new global::Ixraren.Am.Dynamic.PersonPropertyUpdate();
                if (modelCase_ == ModelOneofCase.PersonProperty) {
                  subBuilder.MergeFrom(PersonProperty);
                }
                input.ReadMessage(subBuilder);
                PersonProperty = subBuilder;
                break;
              }
              case 170: {
                global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate subBuilder = new global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate();
                if (modelCase_ == ModelOneofCase.DepartmentProperty) {
                  subBuilder.MergeFrom(DepartmentProperty);
                }
                input.ReadMessage(subBuilder);
                DepartmentProperty = subBuilder;
                break;
              }
              case 178: {
                global::Ixraren.Am.Dynamic.PropertyCategoryUpdate subBuilder = new global::Ixraren.Am.Dynamic.PropertyCategoryUpdate();
                if (modelCase_ == ModelOneofCase.PropertyCategory) {
                  subBuilder.MergeFrom(PropertyCategory);
                }
                input.ReadMessage(subBuilder);
                PropertyCategory = subBuilder;
                break;
              }
              case 186: {
                global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate subBuilder = new global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate();
                if (modelCase_ == ModelOneofCase.RegionPersonLink) {
                  subBuilder.MergeFrom(RegionPersonLink);
                }
                input.ReadMessage(subBuilder);
                RegionPersonLink = subBuilder;
                break;
              }
              // Field 24's tag arrives as the bytes 194 and 1, which decode to 66 + 128 = 194.
              case 194: {
                global::Ixraren.Am.Dynamic.BiometricUpdate subBuilder = new global::Ixraren.Am.Dynamic.BiometricUpdate();
                if (modelCase_ == ModelOneofCase.Biometric) {
                  subBuilder.MergeFrom(Biometric);
                }
                input.ReadMessage(subBuilder);
                // After this assignment Biometric is the active case, whatever alternative the
                // loop had set before.
                Biometric = subBuilder;
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }
}

#endregion Designer generated code
