/*
 * Defines three protocol buffer messages for the regions API. The first is a page of region
 * descriptors with an optional page token. The second is a request for a region's members,
 * carrying a region id, page token, sort, filter and field includes. The third is the reply,
 * holding member person ids and a token. WriteTo and MergeFrom(CodedInputStream) hand off to
 * InternalWriteTo and InternalMergeFrom, which match wire tags computed as field number times
 * eight plus wire type 2, so 10, 18, 26, 34 and 42 are fields 1 to 5, and CalculateSize mirrors
 * the write path field for field. Tags no case matches are kept in _unknownFields and written back
 * after the known fields, and Clone deep-copies while MergeFrom appends lists and merges nested
 * messages in place.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Api;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Ixraren.Am {
#region Messages
/// <summary>
/// Paginated list of regions
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed partial class StreamRegionsResponse : pb::IMessage<StreamRegionsResponse>
    , pb::IBufferMessage
{
    /// <summary>
    /// One parser is shared by all callers; its factory builds a fresh empty message for each
    /// parse, and the Parser property below exposes it.
    /// </summary>
    private static readonly pb::MessageParser<StreamRegionsResponse> _parser = new pb::MessageParser<StreamRegionsResponse>(() => new StreamRegionsResponse());
    /// <summary>
    /// Collects fields whose tags no case in InternalMergeFrom handles; it stays null until the
    /// first such field is read, which is why each use checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<StreamRegionsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the reflection descriptor's message
      // list, so this index ties the class to that entry.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The interface member forwards to the static descriptor so that reflection through IMessage
      // and static access agree.
      get { return Descriptor; }
    }

    /// <summary>
    /// List of regions
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.RegionDescriptor> _repeated_regions_codec
        = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.RegionDescriptor.Parser);
    /// <summary>
    /// The list is readonly and exposed only through a getter, so callers edit it in place; the
    /// copy constructor is the one place that swaps in a clone, which readonly allows inside a
    /// constructor.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.RegionDescriptor> regions_ = new pbc::RepeatedField<global::Ixraren.Am.RegionDescriptor>();

    /// <summary>
    /// Optional page token to be used to retrieve more regions
    /// </summary>
    private global::Ixraren.Am.PageToken token_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StreamRegionsResponse() {
      // A partial method with no body anywhere compiles to nothing, so this call only runs code if
      // another part of the class supplies one.
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Chains to the default constructor first so OnConstruction also runs for copies, then
    /// replaces each field with a copy taken from the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StreamRegionsResponse(StreamRegionsResponse other) : this() {
      // Cloning a list of messages also clones each element, so edits to the copy's regions never
      // reach the source.
      regions_ = other.regions_.Clone();
      // A missing token stays null in the copy rather than becoming an empty token, which keeps
      // the copy's serialized form identical.
      token_ = other.token_ != null ? other.token_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StreamRegionsResponse Clone() {
      return new StreamRegionsResponse(this);
    }

    /// <summary>Field number for the "regions" field.</summary>
    public const int RegionsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.RegionDescriptor> Regions {
      // There is no setter; a list is replaced only by clearing it and adding entries.
      get { return regions_; }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        // Null is accepted and clears the token, after which serialization omits field 2 entirely.
        token_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as StreamRegionsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(StreamRegionsResponse other) {
      // A null argument, including one produced by a failed cast in Equals(object), is never
      // equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares element by element in order, so the same regions in a different
      // order make the messages unequal.
      if(!regions_.Equals(other.regions_)) return false;
      if (!object.Equals(Token, other.Token)) return false;
      // Unknown fields take part in equality, so two messages that differ only in unrecognized
      // data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Combines the field hashes with XOR from a seed of 1; a null token adds nothing, which
      // stays consistent with Equals treating two null tokens as equal.
      int hash = 1;
      hash ^= regions_.GetHashCode();
      if (token_ != null) hash ^= Token.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON; this is also the text the debugger display
      // attribute shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through the library's buffer-based path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes each region as its own tag-10 record with a length prefix, and an empty list writes
      // nothing.
      regions_.WriteTo(ref output, _repeated_regions_codec);
      if (token_ != null) {
        // Tag 18 is field 2 with wire type 2 (2 times 8 plus 2), the length-delimited form used
        // for nested messages.
        output.WriteRawTag(18);
        output.WriteMessage(Token);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known fields, so data this class could not
        // interpret survives a parse and re-serialize.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Sums tag, length prefix and body for every region, matching what regions_.WriteTo emits.
      size += regions_.CalculateSize(_repeated_regions_codec);
      if (token_ != null) {
        // The 1 counts the one-byte tag 18, and ComputeMessageSize adds the length prefix and the
        // body; for example, a token whose body is 3 bytes adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(StreamRegionsResponse other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Appends the other message's regions after the existing ones rather than replacing them;
      // for example, [A] merged with [B] gives [A, B].
      regions_.Add(other.regions_);
      if (other.token_ != null) {
        // Creates an empty token before merging so the other token's set fields are merged into it
        // rather than assigned by reference.
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Combines both unknown-field sets so that neither side's unrecognized data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to InternalMergeFrom, so parsing into a non-empty message merges rather than
      // resets.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or current length limit, which ends the loop.
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
        default:
          // Any unmatched tag, including a known field number with an unexpected wire type, is
          // stored rather than rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each tag-10 occurrence appends one parsed RegionDescriptor, so regions accumulate in
          // wire order.
          regions_.AddEntriesFrom(ref input, _repeated_regions_codec);
          break;
        }
        case 18: {
          // If field 2 appears more than once, later occurrences merge into the existing token
          // instead of replacing it.
          if (token_ == null) {
            Token = new global::Ixraren.Am.PageToken();
          }
          input.ReadMessage(Token);
          break;
        }
      }
    }

  }

  /// <summary>
  /// Request to list a region's members
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ListPeopleInRegionRequest : pb::IMessage<ListPeopleInRegionRequest>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ListPeopleInRegionRequest> _parser = new pb::MessageParser<ListPeopleInRegionRequest>(() => new ListPeopleInRegionRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ListPeopleInRegionRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Uses the next index in the same descriptor list as the message above.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Id of the region
    /// </summary>
    private string regionId_ = "";

    /// <summary>
    /// Optional page token
    /// </summary>
    private global::Ixraren.Am.PageToken token_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ListPeopleInRegionRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ListPeopleInRegionRequest(ListPeopleInRegionRequest other) : this() {
      // Strings are immutable, so sharing the reference is as good as a copy.
      regionId_ = other.regionId_;
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // Each optional nested message is cloned only when present, so the copy shares no mutable
      // state with the source.
      groupSort_ = other.groupSort_ != null ? other.groupSort_.Clone() : null;
      groupFilter_ = other.groupFilter_ != null ? other.groupFilter_.Clone() : null;
      includes_ = other.includes_ != null ? other.includes_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ListPeopleInRegionRequest Clone() {
      return new ListPeopleInRegionRequest(this);
    }

    /// <summary>Field number for the "region_id" field.</summary>
    public const int RegionIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RegionId {
      get { return regionId_; }
      set {
        // Rejects null through the library's precondition check; an absent id is represented by
        // the default value instead.
        regionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        token_ = value;
      }
    }

    /// <summary>Field number for the "group_sort" field.</summary>
    public const int GroupSortFieldNumber = 3;
    /// <summary>
    /// Nested-message fields start as null, meaning unset, and are omitted from output until
    /// assigned.
    /// </summary>
    private global::Ixraren.Am.GroupSort groupSort_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Ixraren.Am.GroupSort GroupSort {
      get { return groupSort_; }
      set {
        groupSort_ = value;
      }
    }

    /// <summary>Field number for the "group_filter" field.</summary>
    public const int GroupFilterFieldNumber = 4;
    private global::Ixraren.Am.GroupFilter groupFilter_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Ixraren.Am.GroupFilter GroupFilter {
      get { return groupFilter_; }
      set {
        groupFilter_ = value;
      }
    }

    /// <summary>Field number for the "includes" field.</summary>
    public const int IncludesFieldNumber = 5;
    private global::Ixraren.Am.PeopleFieldsInclude includes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Ixraren.Am.PeopleFieldsInclude Includes {
      get { return includes_; }
      set {
        includes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The cast yields null for any other type, which the typed Equals treats as unequal.
      return Equals(other as ListPeopleInRegionRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ListPeopleInRegionRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String equality here is ordinal and case-sensitive.
      if (RegionId != other.RegionId) return false;
      if (!object.Equals(Token, other.Token)) return false;
      if (!object.Equals(GroupSort, other.GroupSort)) return false;
      if (!object.Equals(GroupFilter, other.GroupFilter)) return false;
      if (!object.Equals(Includes, other.Includes)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A zero-length id is skipped, matching InternalWriteTo, which also leaves it out.
      if (RegionId.Length != 0) hash ^= RegionId.GetHashCode();
      if (token_ != null) hash ^= Token.GetHashCode();
      if (groupSort_ != null) hash ^= GroupSort.GetHashCode();
      if (groupFilter_ != null) hash ^= GroupFilter.GetHashCode();
      if (includes_ != null) hash ^= Includes.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A zero-length id is not written, so after a round trip it reads back as the default and an
      // unset id cannot be told apart from an empty one.
      if (RegionId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RegionId);
      }
      if (token_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Token);
      }
      if (groupSort_ != null) {
        // Tags 26, 34 and 42 are fields 3, 4 and 5 with the length-delimited wire type, written in
        // ascending field order.
        output.WriteRawTag(26);
        output.WriteMessage(GroupSort);
      }
      if (groupFilter_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(GroupFilter);
      }
      if (includes_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(Includes);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RegionId.Length != 0) {
        // The 1 is the tag byte, and ComputeStringSize adds the UTF-8 length prefix and bytes; for
        // example, "r1" gives 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RegionId);
      }
      if (token_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (groupSort_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GroupSort);
      }
      if (groupFilter_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GroupFilter);
      }
      if (includes_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Includes);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ListPeopleInRegionRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty id overrides this one, so merging a request with no id keeps the current
      // id.
      if (other.RegionId.Length != 0) {
        RegionId = other.RegionId;
      }
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        // Each present nested message is merged field by field into this one, creating an empty
        // target first when needed.
        Token.MergeFrom(other.Token);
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
      if (other.includes_ != null) {
        if (includes_ == null) {
          Includes = new global::Ixraren.Am.PeopleFieldsInclude();
        }
        Includes.MergeFrom(other.Includes);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, the last value read wins, unlike the message
          // fields, which merge.
          RegionId = input.ReadString();
          break;
        }
        case 18: {
          if (token_ == null) {
            Token = new global::Ixraren.Am.PageToken();
          }
          input.ReadMessage(Token);
          break;
        }
        case 26: {
          // Later occurrences of fields 3 to 5 merge into the existing object, as the token does.
          if (groupSort_ == null) {
            GroupSort = new global::Ixraren.Am.GroupSort();
          }
          input.ReadMessage(GroupSort);
          break;
        }
        case 34: {
          if (groupFilter_ == null) {
            GroupFilter = new global::Ixraren.Am.GroupFilter();
          }
          input.ReadMessage(GroupFilter);
          break;
        }
        case 42: {
          if (includes_ == null) {
            Includes = new global::Ixraren.Am.PeopleFieldsInclude();
          }
          input.ReadMessage(Includes);
          break;
        }
      }
    }

  }

  /// <summary>
  /// Reply to list a region's members
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ListPeopleInRegionResponse : pb::IMessage<ListPeopleInRegionResponse>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ListPeopleInRegionResponse> _parser = new pb::MessageParser<ListPeopleInRegionResponse>(() => new ListPeopleInRegionResponse());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ListPeopleInRegionResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Uses the next index again in the shared descriptor list.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Optional page token to be used to retrieve more member ids
    /// </summary>
    private global::Ixraren.Am.PageToken token_;

    /// <summary>
    /// List of people ids that are members of the region
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_personIds_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Each id is written as its own tag-18 record, since strings have no packed encoding.
    /// </summary>
    private readonly pbc::RepeatedField<string> personIds_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ListPeopleInRegionResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ListPeopleInRegionResponse(ListPeopleInRegionResponse other) : this() {
      // The token is cloned when present and the id list is cloned, so the copy is independent of
      // the source.
      token_ = other.token_ != null ? other.token_.Clone() : null;
      personIds_ = other.personIds_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ListPeopleInRegionResponse Clone() {
      return new ListPeopleInRegionResponse(this);
    }

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 1;
    /// <summary>
    /// In this message the token is field 1, unlike the two messages above where it is field 2, so
    /// tag 10 means the token here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        token_ = value;
      }
    }

    /// <summary>Field number for the "person_ids" field.</summary>
    public const int PersonIdsFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> PersonIds {
      get { return personIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ListPeopleInRegionResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ListPeopleInRegionResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Token, other.Token)) return false;
      // Ids are compared in order, so the same ids in a different order make the messages unequal.
      if(!personIds_.Equals(other.personIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (token_ != null) hash ^= Token.GetHashCode();
      hash ^= personIds_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (token_ != null) {
        // Tag 10 here carries the token, and the person ids follow under tag 18.
        output.WriteRawTag(10);
        output.WriteMessage(Token);
      }
      personIds_.WriteTo(ref output, _repeated_personIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (token_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      // Each id costs a tag byte, a length prefix and its bytes; for example, ids "a" and "bc"
      // give 3 + 4 = 7.
      size += personIds_.CalculateSize(_repeated_personIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ListPeopleInRegionResponse other) {
      if (other == null) {
        return;
      }
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Appends the other message's ids after this one's; duplicates are kept.
      personIds_.Add(other.personIds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Repeated token fields in the input merge into a single token object.
        case 10: {
          if (token_ == null) {
            Token = new global::Ixraren.Am.PageToken();
          }
          input.ReadMessage(Token);
          break;
        }
        case 18: {
          // Each tag-18 record appends one id in the order read.
          personIds_.AddEntriesFrom(ref input, _repeated_personIds_codec);
          break;
        }
      }
    }

  }

#endregion

}
