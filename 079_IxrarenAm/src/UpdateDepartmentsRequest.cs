/*
 * Defines the protocol-buffer request that carries a list of department update packets, plus two
 * nested messages. A packet names one department either by a full descriptor or by a guid string,
 * and may carry a removed collection and an added collection. A collection holds five repeated
 * descriptor lists. Each type writes itself through InternalWriteTo and reports its size through
 * CalculateSize, and the two must agree byte for byte. Each type reads through InternalMergeFrom,
 * which dispatches on raw wire tags and keeps unrecognized fields so they are written back
 * unchanged. Both parsing and MergeFrom append to lists and merge into nested messages rather than
 * replacing them.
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
  /// запрос изменений в подразделении
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class UpdateDepartmentsRequest : pb::IMessage<UpdateDepartmentsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a fresh empty instance for every parse, so parsed
    /// messages never start with another message's data.
    /// </summary>
    private static readonly pb::MessageParser<UpdateDepartmentsRequest> _parser = new pb::MessageParser<UpdateDepartmentsRequest>(() => new UpdateDepartmentsRequest());

    /// <summary>Field number for the "departmentPackets" field.</summary>
    public const int DepartmentPacketsFieldNumber = 1;

    /// <summary>
    /// Codec for field 1 as length-delimited messages. 10 is the wire tag (1 * 8 + 2), and it must
    /// match the case label in InternalMergeFrom, or the entries would fall into the unknown-field
    /// set.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket> _repeated_departmentPackets_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket.Parser);

    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognize. It stays null until
    /// one is seen, which is why every use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UpdateDepartmentsRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks this message up by its position in the file's reflection descriptor, so the index
      // depends on the order in which messages are declared in the schema.
      get { return global::Ixraren.Am.AmServiceDepartmentsReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateDepartmentsRequest() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateDepartmentsRequest(UpdateDepartmentsRequest other) : this() {
      // The packet list is cloned rather than shared, so later edits to the copy's
      // DepartmentPackets leave the source untouched. The unknown fields are cloned as well.
      departmentPackets_ = other.departmentPackets_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UpdateDepartmentsRequest Clone() {
      return new UpdateDepartmentsRequest(this);
    }

    /// <summary>
    /// The list is readonly and created up front, so DepartmentPackets is never null. Callers add
    /// or remove items through the returned list instead of assigning a new one.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket> departmentPackets_ = new pbc::RepeatedField<global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket>();
    /// <summary>
    /// изменения для подразделений
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentUpdatePacket> DepartmentPackets {
      get { return departmentPackets_; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as UpdateDepartmentsRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UpdateDepartmentsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares element by element in order, so the same packets in a different
      // order make two requests unequal.
      if(!departmentPackets_.Equals(other.departmentPackets_)) return false;
      // Unknown fields count too, so two requests with identical packets but different
      // unrecognized data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part, with unknown fields only when present. This mirrors
      // Equals, so equal requests hash alike.
      int hash = 1;
      hash ^= departmentPackets_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the stream's raw-message path to the buffer-based InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes each packet as its own tag-10 record, so an empty list writes nothing and an empty
      // request encodes to zero bytes. Unknown fields are written last.
      departmentPackets_.WriteTo(ref output, _repeated_departmentPackets_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must equal exactly what InternalWriteTo emits, because callers rely on it to size buffers
      // and length prefixes.
      size += departmentPackets_.CalculateSize(_repeated_departmentPackets_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UpdateDepartmentsRequest other) {
      if (other == null) {
        return;
      }
      // Appends the other request's packets after the existing ones rather than replacing them, so
      // merging twice duplicates the packets.
      departmentPackets_.Add(other.departmentPackets_);
      // Unknown fields from the other request are merged in as well, not discarded.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. Any tag this type does not
      // know goes to the default branch and is kept rather than dropped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each tag-10 record adds one packet, so packets spread across several records or
          // several merged buffers accumulate in arrival order.
          case 10: {
            departmentPackets_.AddEntriesFrom(ref input, _repeated_departmentPackets_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the UpdateDepartmentsRequest message type.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// коллекции элементов подразделения
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class DepartmentsCollections : pb::IMessage<DepartmentsCollections>
          , pb::IBufferMessage
      {
        private static readonly pb::MessageParser<DepartmentsCollections> _parser = new pb::MessageParser<DepartmentsCollections>(() => new DepartmentsCollections());

        /// <summary>Field number for the "departments" field.</summary>
        public const int DepartmentsFieldNumber = 11;

        /// <summary>Field number for the "people" field.</summary>
        public const int PeopleFieldNumber = 12;

        /// <summary>Field number for the "accessLevels" field.</summary>
        public const int AccessLevelsFieldNumber = 13;

        /// <summary>Field number for the "extendedParamsValue" field.</summary>
        public const int ExtendedParamsValueFieldNumber = 14;

        /// <summary>Field number for the "extendedParams" field.</summary>
        public const int ExtendedParamsFieldNumber = 15;

        /// <summary>
        /// Wire tags for fields 11 to 15, all length-delimited, computed as field number times 8
        /// plus 2: for example 11 * 8 + 2 = 90 and 15 * 8 + 2 = 122. Each must match its case label
        /// in InternalMergeFrom.
        /// </summary>
        private static readonly pb::FieldCodec<global::Ixraren.DepartmentDescriptor> _repeated_departments_codec
            = pb::FieldCodec.ForMessage(90, global::Ixraren.DepartmentDescriptor.Parser);
        private static readonly pb::FieldCodec<global::Ixraren.PersonDescriptor> _repeated_people_codec
            = pb::FieldCodec.ForMessage(98, global::Ixraren.PersonDescriptor.Parser);
        private static readonly pb::FieldCodec<global::Ixraren.AccessLevelDescriptor> _repeated_accessLevels_codec
            = pb::FieldCodec.ForMessage(106, global::Ixraren.AccessLevelDescriptor.Parser);
        private static readonly pb::FieldCodec<global::Ixraren.PropertyValueDescriptor> _repeated_extendedParamsValue_codec
            = pb::FieldCodec.ForMessage(114, global::Ixraren.PropertyValueDescriptor.Parser);
        private static readonly pb::FieldCodec<global::Ixraren.PropertyDescriptor> _repeated_extendedParams_codec
            = pb::FieldCodec.ForMessage(122, global::Ixraren.PropertyDescriptor.Parser);

        private pb::UnknownFieldSet _unknownFields;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<DepartmentsCollections> Parser { get { return _parser; } }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Position 0 among the nested types of the outer message's descriptor, matching the
          // declaration order in the schema.
          get { return global::Ixraren.Am.UpdateDepartmentsRequest.Descriptor.NestedTypes[0]; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DepartmentsCollections() {
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DepartmentsCollections(DepartmentsCollections other) : this() {
          // Each of the five lists is cloned separately, so the copy owns all of its lists.
          departments_ = other.departments_.Clone();
          people_ = other.people_.Clone();
          accessLevels_ = other.accessLevels_.Clone();
          extendedParamsValue_ = other.extendedParamsValue_.Clone();
          extendedParams_ = other.extendedParams_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DepartmentsCollections Clone() {
          return new DepartmentsCollections(this);
        }

        private readonly pbc::RepeatedField<global::Ixraren.DepartmentDescriptor> departments_ = new pbc::RepeatedField<global::Ixraren.DepartmentDescriptor>();
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Ixraren.DepartmentDescriptor> Departments {
          get { return departments_; }
        }

        private readonly pbc::RepeatedField<global::Ixraren.PersonDescriptor> people_ = new pbc::RepeatedField<global::Ixraren.PersonDescriptor>();
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Ixraren.PersonDescriptor> People {
          get { return people_; }
        }

        private readonly pbc::RepeatedField<global::Ixraren.AccessLevelDescriptor> accessLevels_ = new pbc::RepeatedField<global::Ixraren.AccessLevelDescriptor>();
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Ixraren.AccessLevelDescriptor> AccessLevels {
          get { return accessLevels_; }
        }

        private readonly pbc::RepeatedField<global::Ixraren.PropertyValueDescriptor> extendedParamsValue_ = new pbc::RepeatedField<global::Ixraren.PropertyValueDescriptor>();
        /// <summary>
        /// Marked obsolete, but this list is still cloned, compared, hashed, written and parsed
        /// exactly like the other four, so field-14 data still round-trips.
        /// </summary>
        [global::System.Obsolete]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Ixraren.PropertyValueDescriptor> ExtendedParamsValue {
          get { return extendedParamsValue_; }
        }

        private readonly pbc::RepeatedField<global::Ixraren.PropertyDescriptor> extendedParams_ = new pbc::RepeatedField<global::Ixraren.PropertyDescriptor>();
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Ixraren.PropertyDescriptor> ExtendedParams {
          get { return extendedParams_; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as DepartmentsCollections);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(DepartmentsCollections other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Lists are compared in field order, and the first mismatch ends the check. Each
          // comparison is ordered and element by element.
          if(!departments_.Equals(other.departments_)) return false;
          if(!people_.Equals(other.people_)) return false;
          if(!accessLevels_.Equals(other.accessLevels_)) return false;
          if(!extendedParamsValue_.Equals(other.extendedParamsValue_)) return false;
          if(!extendedParams_.Equals(other.extendedParams_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // Each list's hash is XORed in even when the list is empty, matching Equals, which
          // compares all five lists unconditionally.
          int hash = 1;
          hash ^= departments_.GetHashCode();
          hash ^= people_.GetHashCode();
          hash ^= accessLevels_.GetHashCode();
          hash ^= extendedParamsValue_.GetHashCode();
          hash ^= extendedParams_.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Lists are written in field-number order, 11 through 15. Each element becomes its own
          // tagged record, so empty lists add no bytes.
          departments_.WriteTo(ref output, _repeated_departments_codec);
          people_.WriteTo(ref output, _repeated_people_codec);
          accessLevels_.WriteTo(ref output, _repeated_accessLevels_codec);
          extendedParamsValue_.WriteTo(ref output, _repeated_extendedParamsValue_codec);
          extendedParams_.WriteTo(ref output, _repeated_extendedParams_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          // Mirrors the write order. Each list's size covers the tag, the length prefix and the
          // body of every element.
          size += departments_.CalculateSize(_repeated_departments_codec);
          size += people_.CalculateSize(_repeated_people_codec);
          size += accessLevels_.CalculateSize(_repeated_accessLevels_codec);
          size += extendedParamsValue_.CalculateSize(_repeated_extendedParamsValue_codec);
          size += extendedParams_.CalculateSize(_repeated_extendedParams_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(DepartmentsCollections other) {
          if (other == null) {
            return;
          }
          // Concatenates each list with the other's, so duplicate descriptors are kept rather than
          // merged or removed.
          departments_.Add(other.departments_);
          people_.Add(other.people_);
          accessLevels_.Add(other.accessLevels_);
          extendedParamsValue_.Add(other.extendedParamsValue_);
          extendedParams_.Add(other.extendedParams_);
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // Same loop as the outer message: it stops when ReadTag returns 0, and unknown tags are
          // preserved.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              // Tag 90 is field 11. Each occurrence appends one DepartmentDescriptor; the same
              // pattern holds for tags 98, 106, 114 and 122.
              case 90: {
                departments_.AddEntriesFrom(ref input, _repeated_departments_codec);
                break;
              }
              case 98: {
                people_.AddEntriesFrom(ref input, _repeated_people_codec);
                break;
              }
              case 106: {
                accessLevels_.AddEntriesFrom(ref input, _repeated_accessLevels_codec);
                break;
              }
              case 114: {
                extendedParamsValue_.AddEntriesFrom(ref input, _repeated_extendedParamsValue_codec);
                break;
              }
              case 122: {
                extendedParams_.AddEntriesFrom(ref input, _repeated_extendedParams_codec);
                break;
              }
            }
          }
        }
      }

      /// <summary>
      /// изменения в подразделении
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class DepartmentUpdatePacket : pb::IMessage<DepartmentUpdatePacket>
          , pb::IBufferMessage
      {
        private static readonly pb::MessageParser<DepartmentUpdatePacket> _parser = new pb::MessageParser<DepartmentUpdatePacket>(() => new DepartmentUpdatePacket());

        /// <summary>Field number for the "department" field.</summary>
        public const int DepartmentFieldNumber = 20;

        /// <summary>Field number for the "guid" field.</summary>
        public const int GuidFieldNumber = 21;

        /// <summary>Field number for the "removed" field.</summary>
        public const int RemovedFieldNumber = 31;
        /// <summary>
        /// Optional nested collections, where null means absent. Writing, sizing and hashing all
        /// skip a null collection.
        /// </summary>
        private global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections removed_;

        /// <summary>Field number for the "added" field.</summary>
        public const int AddedFieldNumber = 32;
        private global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections added_;

        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Backing slot for the model oneof. It holds a DepartmentDescriptorNoLinks when modelCase_
        /// is Department and a string when it is Guid; the case field, not the object's runtime
        /// type, decides how the slot is read.
        /// </summary>
        private object model_;
        /// <summary>Enum of possible cases for the "model" oneof.</summary>
        public enum ModelOneofCase {
          /// <summary>
          /// Case values equal the field numbers of the oneof members, and 0 means neither member
          /// is set.
          /// </summary>
          None = 0,
          Department = 20,
          Guid = 21,
        }
        private ModelOneofCase modelCase_;

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<DepartmentUpdatePacket> Parser { get { return _parser; } }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Position 1 among the outer message's nested types, right after DepartmentsCollections.
          get { return global::Ixraren.Am.UpdateDepartmentsRequest.Descriptor.NestedTypes[1]; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DepartmentUpdatePacket() {
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DepartmentUpdatePacket(DepartmentUpdatePacket other) : this() {
          // Nested collections are cloned only when present, so a null stays null in the copy.
          removed_ = other.removed_ != null ? other.removed_.Clone() : null;
          added_ = other.added_ != null ? other.added_.Clone() : null;
          // Only the active oneof member is copied, and setting it through its property also sets
          // the copy's case. When the source case is None, the copy keeps its default of None.
          switch (other.ModelCase) {
            case ModelOneofCase.Department:
              Department = other.Department.Clone();
              break;
            case ModelOneofCase.Guid:
              Guid = other.Guid;
              break;
          }

          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DepartmentUpdatePacket Clone() {
          return new DepartmentUpdatePacket(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Ixraren.DepartmentDescriptorNoLinks Department {
          // Returns null unless Department is the active case, so reading it after a Guid was set
          // gives null, not the string.
          get { return modelCase_ == ModelOneofCase.Department ? (global::Ixraren.DepartmentDescriptorNoLinks) model_ : null; }
          set {
            model_ = value;
            // Assigning null clears the oneof, and assigning a value replaces any Guid that was
            // set.
            modelCase_ = value == null ? ModelOneofCase.None : ModelOneofCase.Department;
          }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Guid {
          // Returns an empty string when Guid is not the active case, so an empty result cannot
          // tell an empty guid from an unset one. Check HasGuid to tell them apart.
          get { return HasGuid ? (string) model_ : ""; }
          set {
            // CheckNotNull throws on null, so the slot never holds a null string. Setting a value
            // replaces any Department.
            model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            modelCase_ = ModelOneofCase.Guid;
          }
        }
        /// <summary>Gets whether the "guid" field is set</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool HasGuid {
          get { return modelCase_ == ModelOneofCase.Guid; }
        }
        /// <summary>Clears the value of the "guid" field</summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearGuid() {
          // Clears only when Guid is the active case, so calling it never discards a Department.
          if (HasGuid) {
            ClearModel();
          }
        }

        /// <summary>
        /// коллекции элементов, которые удалены
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections Removed {
          get { return removed_; }
          set {
            removed_ = value;
          }
        }

        /// <summary>
        /// коллекции элементов, которые добавлены
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections Added {
          get { return added_; }
          set {
            added_ = value;
          }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ModelOneofCase ModelCase {
          get { return modelCase_; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearModel() {
          // Resets the case and the slot together, so the two never disagree.
          modelCase_ = ModelOneofCase.None;
          model_ = null;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as DepartmentUpdatePacket);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(DepartmentUpdatePacket other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares through the getters, which return null or "" for inactive members, so an
          // inactive member compares equal on both sides.
          if (!object.Equals(Department, other.Department)) return false;
          if (Guid != other.Guid) return false;
          if (!object.Equals(Removed, other.Removed)) return false;
          if (!object.Equals(Added, other.Added)) return false;
          // This check is needed because the getters hide the case. A packet with Guid set to ""
          // and a packet with nothing set pass every check above and differ only here.
          if (ModelCase != other.ModelCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active oneof member contributes its hash, mirroring the getter-based
          // comparison in Equals.
          if (modelCase_ == ModelOneofCase.Department) hash ^= Department.GetHashCode();
          if (HasGuid) hash ^= Guid.GetHashCode();
          if (removed_ != null) hash ^= Removed.GetHashCode();
          if (added_ != null) hash ^= Added.GetHashCode();
          // Mixing in the case value (21 for Guid, 0 for None) mirrors the ModelCase check in
          // Equals.
          hash ^= (int) modelCase_;
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Fields are written in field-number order: 20, 21, 31, then 32. At most one of the
          // first two is written, because only one oneof case can be active.
          if (modelCase_ == ModelOneofCase.Department) {
            // Tags for fields above 15 take two varint bytes. Field 20 gives 20 * 8 + 2 = 162,
            // which is written as 162 followed by 1.
            output.WriteRawTag(162, 1);
            output.WriteMessage(Department);
          }
          if (HasGuid) {
            // Field 21 gives 21 * 8 + 2 = 170, written as 170 followed by 1.
            output.WriteRawTag(170, 1);
            output.WriteString(Guid);
          }
          if (removed_ != null) {
            // Field 31 gives 31 * 8 + 2 = 250, written as 250 followed by 1.
            output.WriteRawTag(250, 1);
            output.WriteMessage(Removed);
          }
          if (added_ != null) {
            // Field 32 gives 32 * 8 + 2 = 258, which as a varint is 130 (the low seven bits, 2,
            // plus the continuation bit 128) followed by 2. The parse case for 258 below matches
            // it.
            output.WriteRawTag(130, 2);
            output.WriteMessage(Added);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (modelCase_ == ModelOneofCase.Department) {
            // The 2 counts the two-byte tag written above. ComputeMessageSize adds the length
            // prefix and the message body.
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Department);
          }
          if (HasGuid) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(Guid);
          }
          if (removed_ != null) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Removed);
          }
          if (added_ != null) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Added);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(DepartmentUpdatePacket other) {
          if (other == null) {
            return;
          }
          // Nested collections merge recursively, creating an empty collection first when this
          // side has none, so the lists inside them concatenate.
          if (other.removed_ != null) {
            if (removed_ == null) {
              Removed = new global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections();
            }
            Removed.MergeFrom(other.Removed);
          }
          if (other.added_ != null) {
            if (added_ == null) {
              Added = new global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections();
            }
            Added.MergeFrom(other.Added);
          }
          // If Department is already active here, the other side's Department merges into it.
          // Otherwise the getter returns null, so a new Department is created, which replaces any
          // Guid. A Guid from the other side overwrites whatever model was set, and when the other
          // side has no model, ours is kept.
          switch (other.ModelCase) {
            case ModelOneofCase.Department:
              if (Department == null) {
                Department = new global::Ixraren.DepartmentDescriptorNoLinks();
              }
              Department.MergeFrom(other.Department);
              break;
            case ModelOneofCase.Guid:
              Guid = other.Guid;
              break;
          }

          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 162: {
                // Starts from the current Department when that case is active, so repeated
                // field-20 records merge into one message instead of the last one winning. After a
                // guid record, it starts empty.
                global::Ixraren.DepartmentDescriptorNoLinks subBuilder = new global::Ixraren.DepartmentDescriptorNoLinks();
                if (modelCase_ == ModelOneofCase.Department) {
                  subBuilder.MergeFrom(Department);
                }
                input.ReadMessage(subBuilder);
                // Assigning through the property sets the case to Department, replacing any guid
                // read earlier.
                Department = subBuilder;
                break;
              }
              case 170: {
                // A guid record replaces any earlier Department or guid, so for the model the last
                // guid record in the input wins.
                Guid = input.ReadString();
                break;
              }
              case 250: {
                // Reads into the existing Removed when one is present, so two field-31 records
                // merge their lists rather than the second replacing the first.
                if (removed_ == null) {
                  Removed = new global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections();
                }
                input.ReadMessage(Removed);
                break;
              }
              // 258 is field 32; its two-byte encoding is described on the write side.
              case 258: {
                if (added_ == null) {
                  Added = new global::Ixraren.Am.UpdateDepartmentsRequest.Types.DepartmentsCollections();
                }
                input.ReadMessage(Added);
                break;
              }
            }
          }
        }
      }
    }
    #endregion
  }
  #endregion

}

#endregion Designer generated code
