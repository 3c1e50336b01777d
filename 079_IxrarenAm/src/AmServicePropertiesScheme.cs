/*
 * Defines two protobuf message classes: a request that carries one property-scheme id string and a
 * list of property id strings, and a response that carries a list of nested PropertyDescriptor
 * messages. WriteTo hands off to the library's WriteRawMessage, which calls back into
 * InternalWriteTo. MergeFrom(CodedInputStream) likewise goes through ReadRawMessage into
 * InternalMergeFrom, which dispatches on each wire tag. Each class finds its descriptor by
 * position in the file descriptor held by AmServicePropertiesSchemeReflection. Tags the class does
 * not recognise are kept in _unknownFields, so parsing and then re-serialising keeps them.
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
  /// Запрос на изменение свойств из категорий схемы данных свойств
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ChangePropertySchemeCategoryRequest : pb::IMessage<ChangePropertySchemeCategoryRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser per class, shared by all callers; its factory gives each parse a fresh empty
    /// instance to fill through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ChangePropertySchemeCategoryRequest> _parser = new pb::MessageParser<ChangePropertySchemeCategoryRequest>(() => new ChangePropertySchemeCategoryRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>The parser for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangePropertySchemeCategoryRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 must match this message's position among the file's message types, or reflection
      // and JSON formatting will describe the wrong message.
      get { return global::Ixraren.Am.AmServicePropertiesSchemeReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangePropertySchemeCategoryRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangePropertySchemeCategoryRequest(ChangePropertySchemeCategoryRequest other) : this() {
      // Strings are immutable, so sharing the id is enough; the repeated list is cloned so that
      // editing the copy's PropertyIds leaves the source untouched.
      propertySchemeId_ = other.propertySchemeId_;
      propertyIds_ = other.propertyIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangePropertySchemeCategoryRequest Clone() {
      return new ChangePropertySchemeCategoryRequest(this);
    }

    /// <summary>Field number for the "property_scheme_id" field.</summary>
    public const int PropertySchemeIdFieldNumber = 1;
    /// <summary>
    /// Proto3 has no presence for scalars, so the empty string means "not set" and is never written
    /// to the wire.
    /// </summary>
    private string propertySchemeId_ = "";
    /// <remarks>
    ///  /// Идентифкатор схемы данных свойств
    /// </remarks>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PropertySchemeId {
      get { return propertySchemeId_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so this field is never null and the
        // Length checks below need no null guard.
        propertySchemeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "property_ids" field.</summary>
    public const int PropertyIdsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 shifted left by three with wire type 2 (length-delimited): 2*8+2 = 18.
    /// Each string goes out under its own tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_propertyIds_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly with a getter only, so callers add to and remove from this list in place and cannot
    /// replace it.
    /// </summary>
    private readonly pbc::RepeatedField<string> propertyIds_ = new pbc::RepeatedField<string>();
    /// <remarks>
    /// / Идентификаторы свойств, для которых нужно изменить категорию
    /// </remarks>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> PropertyIds {
      get { return propertyIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ChangePropertySchemeCategoryRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ChangePropertySchemeCategoryRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is ordinal, so ids that differ only by case or Unicode
      // normalisation are unequal.
      if (PropertySchemeId != other.PropertySchemeId) return false;
      // Compares element by element and in order, so ["a","b"] and ["b","a"] are unequal.
      if(!propertyIds_.Equals(other.propertyIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty id is skipped, matching the rule that empty means unset; a default message hashes
      // to 1 XOR the empty list's hash.
      if (PropertySchemeId.Length != 0) hash ^= PropertySchemeId.GetHashCode();
      hash ^= propertyIds_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2 (1*8+2). An empty id is omitted, so a default message
      // writes zero bytes for this field.
      if (PropertySchemeId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PropertySchemeId);
      }
      // An empty list writes nothing; otherwise each id is written as tag 18, a length and the
      // UTF-8 bytes.
      propertyIds_.WriteTo(ref output, _repeated_propertyIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (PropertySchemeId.Length != 0) {
        // One byte covers tag 10. ComputeStringSize adds the varint length prefix plus the UTF-8
        // bytes, so "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PropertySchemeId);
      }
      size += propertyIds_.CalculateSize(_repeated_propertyIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ChangePropertySchemeCategoryRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty id overwrites, so merging in a message whose id is unset keeps the
      // current id.
      if (other.PropertySchemeId.Length != 0) {
        PropertySchemeId = other.PropertySchemeId;
      }
      // Lists are appended, not replaced or deduplicated: ["a"] merged with ["b","a"] gives
      // ["a","b","a"].
      propertyIds_.Add(other.propertyIds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, such as a field added to the schema later, is stored rather
            // than dropped, so it survives a round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            PropertySchemeId = input.ReadString();
            break;
          }
          case 18: {
            // AddEntriesFrom appends one string for each tag-18 entry, so ids spread across the
            // input keep their order.
            propertyIds_.AddEntriesFrom(ref input, _repeated_propertyIds_codec);
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ChangePropertySchemeCategoryResponse : pb::IMessage<ChangePropertySchemeCategoryResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for responses; it works the same way as the request's parser.
    /// </summary>
    private static readonly pb::MessageParser<ChangePropertySchemeCategoryResponse> _parser = new pb::MessageParser<ChangePropertySchemeCategoryResponse>(() => new ChangePropertySchemeCategoryResponse());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>The parser for this message.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangePropertySchemeCategoryResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 must match this message's position in the same file descriptor as the request.
      get { return global::Ixraren.Am.AmServicePropertiesSchemeReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangePropertySchemeCategoryResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangePropertySchemeCategoryResponse(ChangePropertySchemeCategoryResponse other) : this() {
      // The copy gets its own list, so adding to or removing from it does not change the source's
      // Properties.
      properties_ = other.properties_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangePropertySchemeCategoryResponse Clone() {
      return new ChangePropertySchemeCategoryResponse(this);
    }

    /// <summary>Field number for the "properties" field.</summary>
    public const int PropertiesFieldNumber = 1;
    /// <summary>
    /// Field 1 is length-delimited (tag 10); each descriptor is written as a length-prefixed nested
    /// message and read back through PropertyDescriptor.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.PropertyDescriptor> _repeated_properties_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.PropertyDescriptor.Parser);
    /// <summary>
    /// Exposed only through the getter, so callers fill this list in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor> properties_ = new pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor>();
    /// <remarks>
    ///  / Коллекция свойств, которые изменили свою категорию
    /// </remarks>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.PropertyDescriptor> Properties {
      get { return properties_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ChangePropertySchemeCategoryResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ChangePropertySchemeCategoryResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Calls each descriptor's Equals in order, so the same descriptors in a different order are
      // unequal.
      if(!properties_.Equals(other.properties_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list contributes even when empty, so an empty response still hashes to 1 XOR the empty
      // list's hash.
      hash ^= properties_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // An empty list writes no bytes; otherwise each descriptor is written as tag 10, its size,
      // then its own encoded fields.
      properties_.WriteTo(ref output, _repeated_properties_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // For each element the size counts the one-byte tag, the varint length and the descriptor's
      // own CalculateSize.
      size += properties_.CalculateSize(_repeated_properties_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ChangePropertySchemeCategoryResponse other) {
      if (other == null) {
        return;
      }
      // Appends the other response's descriptors after the current ones, with no check for
      // duplicates.
      properties_.Add(other.properties_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unknown tags are kept here, just as in the request.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Tag 10 here is this message's field 1; each occurrence parses one nested descriptor
            // and appends it in the order read.
            properties_.AddEntriesFrom(ref input, _repeated_properties_codec);
            break;
          }
        }
      }
    }
  }
  #endregion
}
#endregion Designer generated code
