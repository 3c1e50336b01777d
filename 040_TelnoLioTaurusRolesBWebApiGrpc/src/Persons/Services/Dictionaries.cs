/*
 * Two protobuf message classes for gRPC, DictionaryRecord and DictionaryHeader, plus their
 * serialization. Both follow proto3 default rules: a field holding 0, an empty string or false is
 * left out of the encoded bytes, and the same check decides size, hash and merge. WriteTo and
 * CalculateSize use the same field order and conditions, so CalculateSize has to change whenever
 * InternalWriteTo does. Parsing goes from MergeFrom(CodedInputStream) into InternalMergeFrom,
 * which switches on wire tags and keeps fields it does not recognize in _unknownFields so they are
 * written out again. DictionaryHeader also carries a repeated enum list, Domains, which it writes
 * packed but reads in either packed or unpacked form.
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
  /// The debugger shows the JSON text from ToString instead of the type name. A record has an id, a
  /// header id, a string value and a system flag.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class DictionaryRecord : pb::IMessage<DictionaryRecord>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda makes a new empty record for each parse, so parsed instances never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<DictionaryRecord> _parser = new pb::MessageParser<DictionaryRecord>(() => new DictionaryRecord());
    /// <summary>
    /// Holds wire fields that InternalMergeFrom did not recognize. It stays null until one is seen,
    /// and the hash, size and write paths check for that null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public static pb::MessageParser<DictionaryRecord> Parser => _parser;
    /// <summary>
    /// The index 12 is this message's position in the descriptor's message list, so it only holds
    /// while the message order in DictionariesReflection stays the same.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public static pbr::MessageDescriptor Descriptor => DictionariesReflection.Descriptor.MessageTypes[12];

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    /// <summary>
    /// Starts as an empty string rather than null, so Value.Length in the write, size and hash code
    /// is safe on a new instance.
    /// </summary>
    private string value_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public DictionaryRecord() {
    }

    /// <summary>
    /// Copies each field. Strings are immutable and can be shared, but the unknown field set is
    /// cloned so that later merges into the copy do not touch the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public DictionaryRecord(DictionaryRecord other) : this() {
      id_ = other.id_;
      headerId_ = other.headerId_;
      value_ = other.value_;
      isSystem_ = other.isSystem_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Deep copy made through the copy constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public DictionaryRecord Clone() {
      return new DictionaryRecord(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "headerId" field.</summary>
    public const int HeaderIdFieldNumber = 2;
    private int headerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public int HeaderId {
      get { return headerId_; }
      set {
        headerId_ = value;
      }
    }

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public string Value {
      get { return value_; }
      // Passing null throws at once through CheckNotNull. To clear the field, assign an empty
      // string, which is then left out on the wire.
      set {
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isSystem" field.</summary>
    public const int IsSystemFieldNumber = 4;
    private bool isSystem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public bool IsSystem {
      get { return isSystem_; }
      set {
        isSystem_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public override bool Equals(object other) {
      return Equals(other as DictionaryRecord);
    }

    /// <summary>
    /// Compares fields one by one, then the unknown fields. A parsed message that had extra unknown
    /// fields is therefore not equal to one built by hand with the same four values. Strings are
    /// compared by ordinal value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public bool Equals(DictionaryRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (HeaderId != other.HeaderId) return false;
      if (Value != other.Value) return false;
      if (IsSystem != other.IsSystem) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field only, so a record with every
      // field at its default hashes to 1. Equal records give equal hashes because Equals compares
      // the same fields.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (HeaderId != 0) hash ^= HeaderId.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      if (IsSystem != false) hash ^= IsSystem.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public override string ToString() {
      // Gives JSON diagnostic text. This is what DebuggerDisplay shows, and it is not meant for
      // parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public void WriteTo(pb::CodedOutputStream output) {
      // Goes through the buffer-based path, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left by three, ORed with the wire type. Here 8
      // is field 1 as a varint, 16 is field 2 as a varint, 26 is field 3 length-delimited (3*8+2)
      // and 32 is field 4 as a varint.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (HeaderId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(HeaderId);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Value);
      }
      if (IsSystem != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsSystem);
      }
      // Unknown fields are written after the known ones. Bytes from a newer schema survive a read
      // and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public int CalculateSize() {
      // Sizes must match exactly what InternalWriteTo emits. The 1 is the one-byte tag, valid
      // because every field number is below 16. For example, Id = 300 is a two-byte varint, so it
      // adds 3. A negative Id takes a ten-byte varint, so it adds 11.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (HeaderId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeaderId);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      if (IsSystem != false) {
        // One tag byte and one byte for the bool value.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public void MergeFrom(DictionaryRecord other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values from the source are copied. A source whose Id is 0 or whose Value
      // is empty cannot reset those fields here, so merging cannot clear a field.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.HeaderId != 0) {
        HeaderId = other.HeaderId;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
      if (other.IsSystem != false) {
        IsSystem = other.IsSystem;
      }
      // Combines both unknown sets. This stays null if neither side had any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads fields into this instance without clearing it first. Fields absent from the input
      // keep their current values.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the current length limit, which ends the
      // loop. If a tag appears more than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number with an unexpected wire type, is
            // stored as an unknown field instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            HeaderId = input.ReadInt32();
            break;
          }
          // ReadString decodes a length-prefixed UTF-8 string.
          case 26: {
            Value = input.ReadString();
            break;
          }
          case 32: {
            IsSystem = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The header message has an id, a name, a system flag and a list of domain enum values. Its
  /// rules for defaults, merging and unknown fields are the same as for DictionaryRecord.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class DictionaryHeader : pb::IMessage<DictionaryHeader>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DictionaryHeader> _parser = new pb::MessageParser<DictionaryHeader>(() => new DictionaryHeader());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public static pb::MessageParser<DictionaryHeader> Parser => _parser;
    /// <summary>
    /// Index 13 in the DictionariesReflection message list, so it also depends on message order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public static pbr::MessageDescriptor Descriptor => DictionariesReflection.Descriptor.MessageTypes[13];

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;

    /// <summary>
    /// Empty by default, so Name.Length is always safe to read.
    /// </summary>
    private string name_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public DictionaryHeader() {
    }

    /// <summary>
    /// The domains list is cloned, so adding to or removing from the copy's Domains does not change
    /// the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public DictionaryHeader(DictionaryHeader other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      isSystem_ = other.isSystem_;
      domains_ = other.domains_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public DictionaryHeader Clone() {
      return new DictionaryHeader(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public string Name {
      get { return name_; }
      set {
        // Null is rejected with an exception. An empty name is allowed and is left out on the
        // wire.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isSystem" field.</summary>
    public const int IsSystemFieldNumber = 3;
    private bool isSystem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public bool IsSystem {
      get { return isSystem_; }
      set {
        isSystem_ = value;
      }
    }

    /// <summary>Field number for the "domains" field.</summary>
    public const int DomainsFieldNumber = 4;
    /// <summary>
    /// The codec is built with tag 34, field 4 length-delimited, so the values are written packed
    /// into one length-prefixed block. Each entry is converted to and from its int value, so
    /// numbers with no named enum member still round-trip.
    /// </summary>
    private static readonly pb::FieldCodec<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.DictionaryDomains> _repeated_domains_codec
        = pb::FieldCodec.ForEnum(34, x => (int) x, x => (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.DictionaryDomains) x);
    /// <summary>
    /// Read-only field with a getter-only property. Callers change the contents through Domains but
    /// can never replace the list, which is why Clone and MergeFrom work on the same instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.DictionaryDomains> domains_ = new pbc::RepeatedField<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.DictionaryDomains>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public pbc::RepeatedField<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.DictionaryDomains> Domains {
      get { return domains_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public override bool Equals(object other) {
      return Equals(other as DictionaryHeader);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public bool Equals(DictionaryHeader other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (IsSystem != other.IsSystem) return false;
      // List equality compares element by element in order, so the same domains in a different
      // order are not equal.
      if(!domains_.Equals(other.domains_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (IsSystem != false) hash ^= IsSystem.GetHashCode();
      // The list's hash is always mixed in, even when the list is empty, unlike the scalar fields
      // which are skipped at their default.
      hash ^= domains_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (IsSystem != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsSystem);
      }
      // Writes nothing for an empty list. Otherwise it writes tag 34, the byte length, then each
      // value as a varint.
      domains_.WriteTo(ref output, _repeated_domains_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (IsSystem != false) {
        size += 1 + 1;
      }
      // Counts the tag, the length prefix and the varint bytes together. For example, two values
      // of 1 and 2 take 1 + 1 + 2 = 4 bytes, and an empty list adds 0.
      size += domains_.CalculateSize(_repeated_domains_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public void MergeFrom(DictionaryHeader other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.IsSystem != false) {
        IsSystem = other.IsSystem;
      }
      // Appends the source's domains instead of replacing them, keeping duplicates. Merging [A]
      // into a header that already holds [A] gives [A, A].
      domains_.Add(other.domains_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", "3.25.2")]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Same loop as in DictionaryRecord. ReadTag gives 0 at the end and stops it, and unlisted
      // tags go to the unknown field set.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            IsSystem = input.ReadBool();
            break;
          }
          // Tag 34 is the packed form and 32 is a single unpacked varint. Both are accepted and
          // appended, so input from encoders that do not pack repeated enums still parses.
          case 34:
          case 32: {
            domains_.AddEntriesFrom(ref input, _repeated_domains_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
