/*
 * Defines three message classes for the biometrics service: StreamBiometricsRequest (group filter,
 * field selection and page token), StreamBiometricsResponse (a repeated list of
 * BiometricDescriptor plus a page token), and ListBiometricsRequest, which adds a sort and a
 * person id. Each class serializes through WriteTo, which hands off to InternalWriteTo.
 * CalculateSize must count exactly the fields InternalWriteTo emits. Parsing goes through Parser
 * or MergeFrom(CodedInputStream) into InternalMergeFrom, which reads tags until end of input. Tags
 * a class does not recognize are kept in _unknownFields, so they survive a parse-and-write round
 * trip. That set also takes part in equality, hashing, cloning and merging.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class StreamBiometricsRequest : pb::IMessage<StreamBiometricsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory lambda builds an empty instance; parsing creates that
    /// instance and then merges the input bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<StreamBiometricsRequest> _parser = new pb::MessageParser<StreamBiometricsRequest>(() => new StreamBiometricsRequest());
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not handle. It stays null until
    /// the first such field is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<StreamBiometricsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 is this message's position in the file descriptor's message list. If messages are
      // reordered in the schema, this index and the ones in the sibling classes must move with
      // them.
      get { return global::Ixraren.Am.AmServiceBiometricsReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StreamBiometricsRequest() {
      // OnConstruction is a partial method. Unless another part of this partial class implements
      // it, the call compiles to nothing; the copy constructor also runs it through this().
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StreamBiometricsRequest(StreamBiometricsRequest other) : this() {
      // Each sub-message is deep-cloned, so a clone can be changed without touching the original.
      // A null sub-message stays null, and so stays absent from the wire.
      groupFilter_ = other.groupFilter_ != null ? other.groupFilter_.Clone() : null;
      includes_ = other.includes_ != null ? other.includes_.Clone() : null;
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // Unknown fields are copied as well, so a clone re-serializes to the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StreamBiometricsRequest Clone() {
      return new StreamBiometricsRequest(this);
    }

    /// <summary>Field number for the "group_filter" field.</summary>
    public const int GroupFilterFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. InternalWriteTo skips it, and CalculateSize counts nothing
    /// for it.
    /// </summary>
    private global::Ixraren.Am.GroupFilter groupFilter_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.GroupFilter GroupFilter {
      get { return groupFilter_; }
      set {
        // Unlike the string field in ListBiometricsRequest, this setter accepts null, which clears
        // the field.
        groupFilter_ = value;
      }
    }

    /// <summary>Field number for the "includes" field.</summary>
    public const int IncludesFieldNumber = 2;
    private global::Ixraren.Am.BiometricFieldsInclude includes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.BiometricFieldsInclude Includes {
      get { return includes_; }
      set {
        includes_ = value;
      }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 3;
    private global::Ixraren.Am.PageToken token_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        token_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // An object of another type makes the `as` cast yield null, and the typed overload returns
      // false for null.
      return Equals(other as StreamBiometricsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(StreamBiometricsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise calls the sub-message's value-based
      // Equals, so separate but identical filters compare equal.
      if (!object.Equals(GroupFilter, other.GroupFilter)) return false;
      if (!object.Equals(Includes, other.Includes)) return false;
      if (!object.Equals(Token, other.Token)) return false;
      // Two messages with the same known fields but different unrecognized wire data are not
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field, so equal messages always produce
      // equal hashes; absent fields add nothing.
      int hash = 1;
      if (groupFilter_ != null) hash ^= GroupFilter.GetHashCode();
      if (includes_ != null) hash ^= Includes.GetHashCode();
      if (token_ != null) hash ^= Token.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for debugging and logging; it is not meant as a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into the IBufferMessage.InternalWriteTo below, which does the
      // actual encoding.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (groupFilter_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type used for sub-messages.
        // WriteMessage then writes the length, followed by the bytes.
        output.WriteRawTag(10);
        output.WriteMessage(GroupFilter);
      }
      if (includes_ != null) {
        // 18 = (2 << 3) | 2, the tag for field 2 ("includes").
        output.WriteRawTag(18);
        output.WriteMessage(Includes);
      }
      if (token_ != null) {
        // 26 = (3 << 3) | 2, the tag for field 3 ("token").
        output.WriteRawTag(26);
        output.WriteMessage(Token);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, so data this class does not understand
        // is passed on unchanged.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo field by field. A nested message's length prefix is computed
      // from its size, so a mismatch would corrupt the encoding.
      int size = 0;
      if (groupFilter_ != null) {
        // The 1 is the single tag byte, since field numbers below 16 fit in one byte.
        // ComputeMessageSize adds the length prefix plus the body size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GroupFilter);
      }
      if (includes_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Includes);
      }
      if (token_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(StreamBiometricsRequest other) {
      // Merging from null is a no-op instead of an error.
      if (other == null) {
        return;
      }
      if (other.groupFilter_ != null) {
        // A missing target sub-message is created first, so the next line merges field by field
        // instead of sharing the other instance.
        if (groupFilter_ == null) {
          GroupFilter = new global::Ixraren.Am.GroupFilter();
        }
        GroupFilter.MergeFrom(other.GroupFilter);
      }
      if (other.includes_ != null) {
        if (includes_ == null) {
          Includes = new global::Ixraren.Am.BiometricFieldsInclude();
        }
        Includes.MergeFrom(other.Includes);
      }
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives the IBufferMessage.InternalMergeFrom below over the stream's buffer.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; the message has no terminator of
      // its own.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with an unexpected
            // wire type, is stored as an unknown field instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 occurs more than once, later occurrences merge into the instance already
            // built, so their fields are combined rather than replaced.
            if (groupFilter_ == null) {
              GroupFilter = new global::Ixraren.Am.GroupFilter();
            }
            input.ReadMessage(GroupFilter);
            break;
          }
          case 18: {
            if (includes_ == null) {
              Includes = new global::Ixraren.Am.BiometricFieldsInclude();
            }
            input.ReadMessage(Includes);
            break;
          }
          case 26: {
            if (token_ == null) {
              Token = new global::Ixraren.Am.PageToken();
            }
            input.ReadMessage(Token);
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class StreamBiometricsResponse : pb::IMessage<StreamBiometricsResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Parser for the response. Each call builds a fresh, empty StreamBiometricsResponse to merge
    /// into.
    /// </summary>
    private static readonly pb::MessageParser<StreamBiometricsResponse> _parser = new pb::MessageParser<StreamBiometricsResponse>(() => new StreamBiometricsResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<StreamBiometricsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 in the file descriptor's message list, one after the request message.
      get { return global::Ixraren.Am.AmServiceBiometricsReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StreamBiometricsResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StreamBiometricsResponse(StreamBiometricsResponse other) : this() {
      // biometrics_ is readonly and initialized at declaration, so it is never null and is cloned
      // without a check. Token gets the usual null-preserving deep clone.
      biometrics_ = other.biometrics_.Clone();
      token_ = other.token_ != null ? other.token_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StreamBiometricsResponse Clone() {
      return new StreamBiometricsResponse(this);
    }

    /// <summary>Field number for the "biometrics" field.</summary>
    public const int BiometricsFieldNumber = 1;
    /// <summary>
    /// The codec writes and reads each list element under tag 10 (field 1, length-delimited) using
    /// BiometricDescriptor's parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.BiometricDescriptor> _repeated_biometrics_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.BiometricDescriptor.Parser);
    /// <summary>
    /// There is no setter, so callers change the list in place through Biometrics (Add, Clear and
    /// so on). An empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.BiometricDescriptor> biometrics_ = new pbc::RepeatedField<global::Ixraren.Am.BiometricDescriptor>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.BiometricDescriptor> Biometrics {
      get { return biometrics_; }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 2;
    private global::Ixraren.Am.PageToken token_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        token_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as StreamBiometricsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(StreamBiometricsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and then each element in order, so the same
      // descriptors in a different order are not equal.
      if(!biometrics_.Equals(other.biometrics_)) return false;
      if (!object.Equals(Token, other.Token)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is always mixed in, even when it is empty, because the list is never null.
      hash ^= biometrics_.GetHashCode();
      if (token_ != null) hash ^= Token.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each element is written as its own tag-10 entry with a length prefix. Three descriptors
      // produce three tag-10 records.
      biometrics_.WriteTo(ref output, _repeated_biometrics_codec);
      if (token_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Token);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Sums the tag, length and body size of every element, matching what the WriteTo call above
      // emits.
      size += biometrics_.CalculateSize(_repeated_biometrics_codec);
      if (token_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(StreamBiometricsResponse other) {
      if (other == null) {
        return;
      }
      // Merging appends the other message's descriptors to this list; it does not replace or
      // deduplicate them.
      biometrics_.Add(other.biometrics_);
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 record adds one descriptor, so repeated records build up the list in
            // wire order.
            biometrics_.AddEntriesFrom(ref input, _repeated_biometrics_codec);
            break;
          }
          case 18: {
            if (token_ == null) {
              Token = new global::Ixraren.Am.PageToken();
            }
            input.ReadMessage(Token);
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ListBiometricsRequest : pb::IMessage<ListBiometricsRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ListBiometricsRequest> _parser = new pb::MessageParser<ListBiometricsRequest>(() => new ListBiometricsRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ListBiometricsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 in the file descriptor's message list.
      get { return global::Ixraren.Am.AmServiceBiometricsReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListBiometricsRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListBiometricsRequest(ListBiometricsRequest other) : this() {
      // Sub-messages are deep-cloned. The person id string is immutable, so it is copied by
      // reference.
      groupSort_ = other.groupSort_ != null ? other.groupSort_.Clone() : null;
      groupFilter_ = other.groupFilter_ != null ? other.groupFilter_.Clone() : null;
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // Assigning the field directly skips the setter's null check; the source value is never null
      // because that setter enforces it.
      personId_ = other.personId_;
      includes_ = other.includes_ != null ? other.includes_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListBiometricsRequest Clone() {
      return new ListBiometricsRequest(this);
    }

    /// <summary>Field number for the "group_sort" field.</summary>
    public const int GroupSortFieldNumber = 2;
    /// <summary>
    /// Field numbers in this message begin at 2. Tag 10 (field 1) therefore has no case here and is
    /// kept as an unknown field.
    /// </summary>
    private global::Ixraren.Am.GroupSort groupSort_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.GroupSort GroupSort {
      get { return groupSort_; }
      set {
        groupSort_ = value;
      }
    }

    /// <summary>Field number for the "group_filter" field.</summary>
    public const int GroupFilterFieldNumber = 3;
    private global::Ixraren.Am.GroupFilter groupFilter_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.GroupFilter GroupFilter {
      get { return groupFilter_; }
      set {
        groupFilter_ = value;
      }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 4;
    private global::Ixraren.Am.PageToken token_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        token_ = value;
      }
    }

    /// <summary>Field number for the "person_id" field.</summary>
    public const int PersonIdFieldNumber = 5;
    /// <summary>
    /// Defaults to the empty string, not null. The empty string doubles as "not set" when writing
    /// and merging.
    /// </summary>
    private string personId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PersonId {
      get { return personId_; }
      set {
        // Setting null throws ArgumentNullException; assign "" to clear the value.
        personId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "includes" field.</summary>
    public const int IncludesFieldNumber = 6;
    private global::Ixraren.Am.BiometricFieldsInclude includes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.BiometricFieldsInclude Includes {
      get { return includes_; }
      set {
        includes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ListBiometricsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ListBiometricsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(GroupSort, other.GroupSort)) return false;
      if (!object.Equals(GroupFilter, other.GroupFilter)) return false;
      if (!object.Equals(Token, other.Token)) return false;
      // C# string != compares by ordinal value, not by reference.
      if (PersonId != other.PersonId) return false;
      if (!object.Equals(Includes, other.Includes)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (groupSort_ != null) hash ^= GroupSort.GetHashCode();
      if (groupFilter_ != null) hash ^= GroupFilter.GetHashCode();
      if (token_ != null) hash ^= Token.GetHashCode();
      // An empty id is treated like an absent field and adds nothing to the hash, matching how
      // writing skips it.
      if (PersonId.Length != 0) hash ^= PersonId.GetHashCode();
      if (includes_ != null) hash ^= Includes.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (groupSort_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(GroupSort);
      }
      if (groupFilter_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(GroupFilter);
      }
      if (token_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Token);
      }
      // An empty id is not written at all, so a parsed message cannot tell an empty id from one
      // that was never set.
      if (PersonId.Length != 0) {
        // 42 = (5 << 3) | 2; strings share the length-delimited wire type with sub-messages.
        output.WriteRawTag(42);
        output.WriteString(PersonId);
      }
      if (includes_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Includes);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (groupSort_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GroupSort);
      }
      if (groupFilter_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GroupFilter);
      }
      if (token_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (PersonId.Length != 0) {
        // ComputeStringSize counts the UTF-8 byte length plus its length prefix, so a 4-character
        // ASCII id costs 1 + 1 + 4 = 6 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PersonId);
      }
      if (includes_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Includes);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ListBiometricsRequest other) {
      if (other == null) {
        return;
      }
      if (other.groupSort_ != null) {
        if (groupSort_ == null) {
          GroupSort = new global::Ixraren.Am.GroupSort();
        }
        GroupSort.MergeFrom(other.GroupSort);
      }
      if (other.groupFilter_ != null) {
        if (groupFilter_ == null) {
          GroupFilter = new global::Ixraren.Am.GroupFilter();
        }
        GroupFilter.MergeFrom(other.GroupFilter);
      }
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Only a non-empty id overwrites; merging from a message whose id is empty leaves this id
      // unchanged.
      if (other.PersonId.Length != 0) {
        PersonId = other.PersonId;
      }
      if (other.includes_ != null) {
        if (includes_ == null) {
          Includes = new global::Ixraren.Am.BiometricFieldsInclude();
        }
        Includes.MergeFrom(other.Includes);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // In this class tag 18 means group_sort (field 2). The same tag number means a different
          // field in each of the three classes.
          case 18: {
            if (groupSort_ == null) {
              GroupSort = new global::Ixraren.Am.GroupSort();
            }
            input.ReadMessage(GroupSort);
            break;
          }
          case 26: {
            if (groupFilter_ == null) {
              GroupFilter = new global::Ixraren.Am.GroupFilter();
            }
            input.ReadMessage(GroupFilter);
            break;
          }
          case 34: {
            if (token_ == null) {
              Token = new global::Ixraren.Am.PageToken();
            }
            input.ReadMessage(Token);
            break;
          }
          case 42: {
            // A repeated field-5 record replaces the earlier id; strings are overwritten, not
            // merged.
            PersonId = input.ReadString();
            break;
          }
          case 50: {
            if (includes_ == null) {
              Includes = new global::Ixraren.Am.BiometricFieldsInclude();
            }
            input.ReadMessage(Includes);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
