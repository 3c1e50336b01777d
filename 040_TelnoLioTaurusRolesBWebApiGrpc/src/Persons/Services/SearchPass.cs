/*
 * Carries two kinds of search criteria as Google.Protobuf messages: the first holds eight optional
 * sub-message criteria plus a nullable boolean, the second holds an integer identifier and a
 * boolean flag. Incoming bytes enter through the static Parser or MergeFrom(CodedInputStream),
 * which hand off to InternalMergeFrom and its tag switch. Outgoing bytes leave through WriteTo,
 * which hands off to InternalWriteTo, while CalculateSize must count exactly the fields
 * InternalWriteTo emits. Each instance keeps tags it does not recognise in _unknownFields, so they
 * survive a read-modify-write round trip and also take part in equality and hashing. Both classes
 * look up their descriptors by position in SearchPassReflection.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {

  #region Messages
  /// <summary>
  /// Паметр фильтрации списка объектов "Пропуск для сотрудника" по значениям
  /// атрибутов профиля владельца пропуска.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class PassByPersonAttributesSearchTerm : pb::IMessage<PassByPersonAttributesSearchTerm>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for the whole process; its factory returns a fresh, empty instance, and
    /// Google.Protobuf fills it through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PassByPersonAttributesSearchTerm> _parser = new pb::MessageParser<PassByPersonAttributesSearchTerm>(() => new PassByPersonAttributesSearchTerm());
    /// <summary>
    /// Stays null until a tag outside the switch in InternalMergeFrom is read. Once set, it is
    /// written back after the known fields, and it also counts in Equals and GetHashCode.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PassByPersonAttributesSearchTerm> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 is this message's position in the list of message types held by
      // SearchPassReflection's file descriptor. If the schema's message order changes, this index
      // and the one in the second class must change with it, or reflection and JSON formatting
      // will describe the wrong type.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByPersonAttributesSearchTerm() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByPersonAttributesSearchTerm(PassByPersonAttributesSearchTerm other) : this() {
      // Each non-null sub-message is replaced by the result of its own Clone, so the copy does not
      // hold the same references as the source. A null field stays null, which keeps "criterion
      // absent" as it was.
      position_ = other.position_ != null ? other.position_.Clone() : null;
      organizationNodeIds_ = other.organizationNodeIds_ != null ? other.organizationNodeIds_.Clone() : null;
      createDate_ = other.createDate_ != null ? other.createDate_.Clone() : null;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      firstName_ = other.firstName_ != null ? other.firstName_.Clone() : null;
      secondName_ = other.secondName_ != null ? other.secondName_.Clone() : null;
      tableNo_ = other.tableNo_ != null ? other.tableNo_.Clone() : null;
      comments_ = other.comments_ != null ? other.comments_.Clone() : null;
      // A nullable bool is a value type, so assigning it copies the value, including the null "not
      // set" state.
      HasPhoto = other.HasPhoto;
      // Unknown fields are cloned rather than shared, so merging into the copy later does not
      // change the source's set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByPersonAttributesSearchTerm Clone() {
      // Goes through the copy constructor, so the clone has the same set/unset pattern in every
      // field as this instance.
      return new PassByPersonAttributesSearchTerm(this);
    }

    /// <summary>Field number for the "Position" field.</summary>
    public const int PositionFieldNumber = 1;
    /// <summary>
    /// A null reference here means the criterion is absent: InternalWriteTo skips it, CalculateSize
    /// adds nothing for it, and GetHashCode leaves it out. The same rule holds for the other seven
    /// sub-message fields.
    /// </summary>
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry position_;
    /// <summary>
    /// Параметр фильтрации по должностям сотрудников (список идентификаторов объектов
    /// "Должность").
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry Position {
      get { return position_; }
      set {
        // Stores the reference exactly as given, with no checks. Assigning null clears the
        // criterion, and later changes to the assigned object show through this property.
        position_ = value;
      }
    }

    /// <summary>Field number for the "OrganizationNodeIds" field.</summary>
    public const int OrganizationNodeIdsFieldNumber = 2;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsSearchTermEntry organizationNodeIds_;
    /// <summary>
    /// Параметр фильтрации по организациям (список идентификаторов объектов
    /// "Организация")
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsSearchTermEntry OrganizationNodeIds {
      get { return organizationNodeIds_; }
      set {
        organizationNodeIds_ = value;
      }
    }

    /// <summary>Field number for the "CreateDate" field.</summary>
    public const int CreateDateFieldNumber = 3;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampSearchTermEntry createDate_;
    /// <summary>
    /// Параметр фильтрации по дате и времени создания пропуска.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampSearchTermEntry CreateDate {
      get { return createDate_; }
      set {
        createDate_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 4;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry name_;
    /// <summary>
    /// Параметр фильтрации по фамилии сотрудника.
    /// 
    /// Указанное значение не должно содержать специальных символов: '%', '_'.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry Name {
      get { return name_; }
      set {
        name_ = value;
      }
    }

    /// <summary>Field number for the "FirstName" field.</summary>
    public const int FirstNameFieldNumber = 5;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry firstName_;
    /// <summary>
    /// Параметр фильтрации по имени сотрудника.
    /// 
    /// Указанное значение не должно содержать специальных символов: '%', '_'.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry FirstName {
      get { return firstName_; }
      set {
        firstName_ = value;
      }
    }

    /// <summary>Field number for the "SecondName" field.</summary>
    public const int SecondNameFieldNumber = 6;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry secondName_;
    /// <summary>
    /// Параметр фильтрации по отчеству сотрудника.
    /// 
    /// Указанное значение не должно содержать специальных символов: '%', '_'.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry SecondName {
      get { return secondName_; }
      set {
        secondName_ = value;
      }
    }

    /// <summary>Field number for the "TableNo" field.</summary>
    public const int TableNoFieldNumber = 7;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry tableNo_;
    /// <summary>
    /// Параметр фильтрации по табельному номеру сотрудника.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry TableNo {
      get { return tableNo_; }
      set {
        tableNo_ = value;
      }
    }

    /// <summary>Field number for the "Comments" field.</summary>
    public const int CommentsFieldNumber = 8;
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry comments_;
    /// <summary>
    /// Параметр фильтрации по сноске (комментарию) пропуска.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry Comments {
      get { return comments_; }
      set {
        comments_ = value;
      }
    }

    /// <summary>Field number for the "HasPhoto" field.</summary>
    public const int HasPhotoFieldNumber = 9;
    /// <summary>
    /// Wraps the bool as a well-known BoolValue message. Tag 74 is (field number 9 &lt;&lt; 3) |
    /// wire type 2 (length-delimited), that is 72 + 2. The same value appears in the case label in
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<bool?> _single_hasPhoto_codec = pb::FieldCodec.ForStructWrapper<bool>(74);
    /// <summary>
    /// Three states: null means absent and is not written, while true and false are both written
    /// inside the wrapper. An explicit false is therefore different on the wire from "not set".
    /// </summary>
    private bool? hasPhoto_;
    /// <summary>
    /// Параметр фильтрации по наличию фотографии пользователя.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool? HasPhoto {
      get { return hasPhoto_; }
      set {
        hasPhoto_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-matching type, or a null argument, becomes null through the "as" cast, so the typed
      // overload returns false.
      return Equals(other as PassByPersonAttributesSearchTerm);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PassByPersonAttributesSearchTerm other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and null versus non-null as unequal. Otherwise it
      // defers to the sub-message's own Equals, so an absent criterion never equals an empty but
      // present one.
      if (!object.Equals(Position, other.Position)) return false;
      if (!object.Equals(OrganizationNodeIds, other.OrganizationNodeIds)) return false;
      if (!object.Equals(CreateDate, other.CreateDate)) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (!object.Equals(FirstName, other.FirstName)) return false;
      if (!object.Equals(SecondName, other.SecondName)) return false;
      if (!object.Equals(TableNo, other.TableNo)) return false;
      if (!object.Equals(Comments, other.Comments)) return false;
      // Nullable comparison: null equals only null, so a message with HasPhoto false is not equal
      // to one where it is unset.
      if (HasPhoto != other.HasPhoto) return false;
      // Two messages with the same known fields but different preserved unknown fields compare
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each set field. Because XOR ignores order, two
      // fields with identical hashes cancel out; this is allowed, since equal messages still get
      // equal hashes.
      int hash = 1;
      // A null field contributes nothing, which matches Equals, where null equals only null.
      if (position_ != null) hash ^= Position.GetHashCode();
      if (organizationNodeIds_ != null) hash ^= OrganizationNodeIds.GetHashCode();
      if (createDate_ != null) hash ^= CreateDate.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (firstName_ != null) hash ^= FirstName.GetHashCode();
      if (secondName_ != null) hash ^= SecondName.GetHashCode();
      if (tableNo_ != null) hash ^= TableNo.GetHashCode();
      if (comments_ != null) hash ^= Comments.GetHashCode();
      // Checks the backing field for null first, so an unset HasPhoto leaves the hash unchanged
      // while true and false each contribute their own hash.
      if (hasPhoto_ != null) hash ^= HasPhoto.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic form of the message; the DebuggerDisplay attribute on the
      // class shows this text in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Google.Protobuf routes this call into InternalWriteTo through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each only when non-null. Unknown
      // fields go last.
      if (position_ != null) {
        // Tag 10 is (field 1 << 3) | 2, a length-delimited field. WriteMessage then writes the
        // sub-message's length followed by its bytes. Tags 18 to 66 below follow the same pattern
        // for fields 2 to 8, for example 66 = (8 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteMessage(Position);
      }
      if (organizationNodeIds_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(OrganizationNodeIds);
      }
      if (createDate_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(CreateDate);
      }
      if (name_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Name);
      }
      if (firstName_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(FirstName);
      }
      if (secondName_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(SecondName);
      }
      if (tableNo_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(TableNo);
      }
      if (comments_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Comments);
      }
      if (hasPhoto_ != null) {
        // The codec writes tag 74 and then a BoolValue wrapper, so a false value still produces
        // bytes here, unlike a plain bool field.
        _single_hasPhoto_codec.WriteTagAndValue(ref output, HasPhoto);
      }
      // Re-emits every tag that parsing did not recognise, so the data passes through unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must stay in step with InternalWriteTo: each field counted here must be written there and
      // the other way round, or the length prefix the caller writes will not match the bytes.
      int size = 0;
      if (position_ != null) {
        // The 1 is the single-byte tag, since every field number up to 15 fits in one tag byte.
        // ComputeMessageSize counts the sub-message's length varint plus its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Position);
      }
      if (organizationNodeIds_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OrganizationNodeIds);
      }
      if (createDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreateDate);
      }
      if (name_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      if (firstName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FirstName);
      }
      if (secondName_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SecondName);
      }
      if (tableNo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TableNo);
      }
      if (comments_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Comments);
      }
      if (hasPhoto_ != null) {
        // Counts the tag, the wrapper's length byte and the inner bool together, using the same
        // codec that writes the field.
        size += _single_hasPhoto_codec.CalculateSizeWithTag(HasPhoto);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PassByPersonAttributesSearchTerm other) {
      // Merging a null message leaves this one unchanged.
      if (other == null) {
        return;
      }
      if (other.position_ != null) {
        // Creates an empty target only when this side lacks the criterion, then merges into it.
        // The result is never the other message's instance itself, so the two messages share no
        // sub-message.
        if (position_ == null) {
          Position = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry();
        }
        // When both sides hold a criterion, the other's set fields are merged into the existing
        // one rather than replacing it.
        Position.MergeFrom(other.Position);
      }
      if (other.organizationNodeIds_ != null) {
        if (organizationNodeIds_ == null) {
          OrganizationNodeIds = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsSearchTermEntry();
        }
        OrganizationNodeIds.MergeFrom(other.OrganizationNodeIds);
      }
      if (other.createDate_ != null) {
        if (createDate_ == null) {
          CreateDate = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampSearchTermEntry();
        }
        CreateDate.MergeFrom(other.CreateDate);
      }
      if (other.name_ != null) {
        if (name_ == null) {
          Name = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry();
        }
        Name.MergeFrom(other.Name);
      }
      if (other.firstName_ != null) {
        if (firstName_ == null) {
          FirstName = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry();
        }
        FirstName.MergeFrom(other.FirstName);
      }
      if (other.secondName_ != null) {
        if (secondName_ == null) {
          SecondName = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry();
        }
        SecondName.MergeFrom(other.SecondName);
      }
      if (other.tableNo_ != null) {
        if (tableNo_ == null) {
          TableNo = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry();
        }
        TableNo.MergeFrom(other.TableNo);
      }
      if (other.comments_ != null) {
        if (comments_ == null) {
          Comments = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry();
        }
        Comments.MergeFrom(other.Comments);
      }
      if (other.hasPhoto_ != null) {
        // The other value is taken only if this side is unset or the other value is true. For
        // example, this false with other true gives true, this null with other false gives false,
        // and this true with other false stays true.
        if (hasPhoto_ == null || other.HasPhoto != false) {
          HasPhoto = other.HasPhoto;
        }
      }
      // Combines both sets of preserved unknown fields, creating the set only if needed.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Google.Protobuf routes this call into InternalMergeFrom. Fields already set on this
      // instance are kept unless the input overrides or merges into them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each tag read names both
      // the field and how its payload is encoded.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including one of these field numbers arriving with a different
            // wire type, is stored whole in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Field 1, length-delimited, so (1 << 3) | 2 = 10.
          case 10: {
            if (position_ == null) {
              Position = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsValueSearchTermEntry();
            }
            // Reads the length-prefixed payload into the existing instance. If tag 10 appears
            // twice in the input, the second payload merges into the first rather than replacing
            // it.
            input.ReadMessage(Position);
            break;
          }
          case 18: {
            if (organizationNodeIds_ == null) {
              OrganizationNodeIds = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.IdsSearchTermEntry();
            }
            input.ReadMessage(OrganizationNodeIds);
            break;
          }
          case 26: {
            if (createDate_ == null) {
              CreateDate = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.TimestampSearchTermEntry();
            }
            input.ReadMessage(CreateDate);
            break;
          }
          case 34: {
            if (name_ == null) {
              Name = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry();
            }
            input.ReadMessage(Name);
            break;
          }
          case 42: {
            if (firstName_ == null) {
              FirstName = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry();
            }
            input.ReadMessage(FirstName);
            break;
          }
          case 50: {
            if (secondName_ == null) {
              SecondName = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringSearchTermEntry();
            }
            input.ReadMessage(SecondName);
            break;
          }
          case 58: {
            if (tableNo_ == null) {
              TableNo = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry();
            }
            input.ReadMessage(TableNo);
            break;
          }
          case 66: {
            if (comments_ == null) {
              Comments = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.StringValueSearchTermEntry();
            }
            input.ReadMessage(Comments);
            break;
          }
          // Field 9 as a BoolValue wrapper, so (9 << 3) | 2 = 74.
          case 74: {
            bool? value = _single_hasPhoto_codec.Read(ref input);
            // Applies the same keep-unless-true rule as MergeFrom(other). A false arriving after a
            // true, whether earlier in the stream or already set on this instance, leaves HasPhoto
            // true.
            if (hasPhoto_ == null || value != false) {
              HasPhoto = value;
            }
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Паметр фильтрации списка объектов "Пропуск для сотрудника" по принадлежности
  /// владельца пропуска к указанной организации.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class PassByOrganizationSearchTerm : pb::IMessage<PassByOrganizationSearchTerm>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Same single-parser pattern as the first class: the factory builds an empty instance that
    /// InternalMergeFrom fills.
    /// </summary>
    private static readonly pb::MessageParser<PassByOrganizationSearchTerm> _parser = new pb::MessageParser<PassByOrganizationSearchTerm>(() => new PassByOrganizationSearchTerm());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PassByOrganizationSearchTerm> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in SearchPassReflection's message list, one after the first class. It must
      // follow any reordering of the schema's messages.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByOrganizationSearchTerm() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByOrganizationSearchTerm(PassByOrganizationSearchTerm other) : this() {
      // Both fields are value types, so plain assignment gives an independent copy.
      organizationNodeId_ = other.organizationNodeId_;
      includeNestedNodes_ = other.includeNestedNodes_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PassByOrganizationSearchTerm Clone() {
      return new PassByOrganizationSearchTerm(this);
    }

    /// <summary>Field number for the "OrganizationNodeId" field.</summary>
    public const int OrganizationNodeIdFieldNumber = 1;
    /// <summary>
    /// Zero serves as the "not set" value: InternalWriteTo skips it, so after a round trip an
    /// explicit 0 cannot be told apart from an absent identifier.
    /// </summary>
    private int organizationNodeId_;
    /// <summary>
    /// Идентификатор объекта "Организация".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int OrganizationNodeId {
      get { return organizationNodeId_; }
      set {
        organizationNodeId_ = value;
      }
    }

    /// <summary>Field number for the "IncludeNestedNodes" field.</summary>
    public const int IncludeNestedNodesFieldNumber = 2;
    /// <summary>
    /// False is the default and is never written, so only true travels on the wire.
    /// </summary>
    private bool includeNestedNodes_;
    /// <summary>
    /// Признак необходимости включения в результат поиска объектов "Пропуск для
    /// сотрудника", владельцы которых принадлежат вложенным в организацию объектам.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeNestedNodes {
      get { return includeNestedNodes_; }
      set {
        includeNestedNodes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PassByOrganizationSearchTerm);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PassByOrganizationSearchTerm other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Plain value comparison: two messages whose identifiers are both 0 are equal whether or not
      // either was assigned.
      if (OrganizationNodeId != other.OrganizationNodeId) return false;
      if (IncludeNestedNodes != other.IncludeNestedNodes) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash, in step with them not being written.
      if (OrganizationNodeId != 0) hash ^= OrganizationNodeId.GetHashCode();
      if (IncludeNestedNodes != false) hash ^= IncludeNestedNodes.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Only non-zero values are written. Negative identifiers are written too, since they are not
      // 0.
      if (OrganizationNodeId != 0) {
        // Tag 8 is (field 1 << 3) | 0, where wire type 0 is a varint.
        output.WriteRawTag(8);
        output.WriteInt32(OrganizationNodeId);
      }
      if (IncludeNestedNodes != false) {
        // Tag 16 is (field 2 << 3) | 0, a varint holding 1 for true.
        output.WriteRawTag(16);
        output.WriteBool(IncludeNestedNodes);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (OrganizationNodeId != 0) {
        // One tag byte plus the varint length. For example, 300 needs two varint bytes, giving 3
        // in total, while any negative value takes 10 varint bytes plus the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OrganizationNodeId);
      }
      if (IncludeNestedNodes != false) {
        // One tag byte plus one byte for the encoded true. False never reaches this branch.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PassByOrganizationSearchTerm other) {
      if (other == null) {
        return;
      }
      // A zero in the other message does not overwrite this one, so a merge can set an identifier
      // but cannot reset it to 0. IncludeNestedNodes likewise can be turned on by a merge but
      // never turned off.
      if (other.OrganizationNodeId != 0) {
        OrganizationNodeId = other.OrganizationNodeId;
      }
      if (other.IncludeNestedNodes != false) {
        IncludeNestedNodes = other.IncludeNestedNodes;
      }
      // Combines both messages' preserved unknown fields, as in the first class.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input. Unlike MergeFrom(other), a value
      // read here is assigned even when it is 0 or false.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If tag 8 occurs more than once, each read overwrites the last, so the final
            // occurrence wins.
            OrganizationNodeId = input.ReadInt32();
            break;
          }
          case 16: {
            // ReadBool treats any non-zero varint as true.
            IncludeNestedNodes = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
