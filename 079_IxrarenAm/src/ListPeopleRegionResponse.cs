/*
 * Carries an optional PageToken as field 1 and a list of RegionPersonLink messages as field 2,
 * converting both to and from the protobuf wire format. Parsing starts at Parser or
 * MergeFrom(CodedInputStream) and continues in InternalMergeFrom, which dispatches on the tags 10
 * and 18. Serialising starts at WriteTo and continues in InternalWriteTo, and CalculateSize must
 * total exactly the same bytes. The token is nullable while the list always exists, possibly
 * empty. Merging from another message merges the token and appends the links; unrecognised fields
 * are kept so they are written back out.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Ixraren.Am {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ListPeopleRegionResponse : pb::IMessage<ListPeopleRegionResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The single parser builds a fresh message for each parse, so results do not share lists or
    /// tokens.
    /// </summary>
    private static readonly pb::MessageParser<ListPeopleRegionResponse> _parser = new pb::MessageParser<ListPeopleRegionResponse>(() => new ListPeopleRegionResponse());
    /// <summary>
    /// Null until a field with an unrecognised tag is read or merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field 1 is a length-delimited message, giving the tag (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    public const int TokenFieldNumber = 1;
    /// <summary>
    /// Null means absent; callers must test Token before using it.
    /// </summary>
    private global::Ixraren.Am.PageToken token_;

    /// <summary>
    /// Field 2 is length-delimited too, so its tag is (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    public const int PersonRegionLinksFieldNumber = 2;
    /// <summary>
    /// A codec shared by all instances that frames each element with tag 18 and parses elements
    /// with RegionPersonLink.Parser; both WriteTo and CalculateSize depend on it, so they agree.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.RegionPersonLink> _repeated_personRegionLinks_codec
        = pb::FieldCodec.ForMessage(18, global::Ixraren.Am.RegionPersonLink.Parser);
    /// <summary>
    /// Allocated once per instance, so PersonRegionLinks never returns null; only the copy
    /// constructor replaces the list object.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.RegionPersonLink> personRegionLinks_ = new pbc::RepeatedField<global::Ixraren.Am.RegionPersonLink>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ListPeopleRegionResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Chooses the descriptor by position 17 in the file descriptor's message list, so it must
      // stay aligned with the order of messages in that descriptor.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleRegionResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleRegionResponse(ListPeopleRegionResponse other) : this() {
      // A present token is cloned, keeping the copy independent of the source.
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // Clone gives the copy its own list, so adding or removing links in one message does not
      // change the other.
      personRegionLinks_ = other.personRegionLinks_.Clone();
      // The unknown fields are cloned as well, so the copy can be merged into without touching the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleRegionResponse Clone() {
      return new ListPeopleRegionResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        // Null is accepted and clears the token; the given object is stored by reference.
        token_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.RegionPersonLink> PersonRegionLinks {
      // Read-only property; modify the links through the list's own methods such as Add and Clear.
      get { return personRegionLinks_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ListPeopleRegionResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ListPeopleRegionResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two null tokens count as equal; otherwise PageToken.Equals decides.
      if (!object.Equals(Token, other.Token)) return false;
      // The lists must hold equal links in the same order; the same links in a different order
      // make the messages unequal.
      if(!personRegionLinks_.Equals(other.personRegionLinks_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (token_ != null) hash ^= Token.GetHashCode();
      // The list hash is always mixed in, which is consistent with Equals because empty lists
      // compare equal.
      hash ^= personRegionLinks_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (token_ != null) {
        output.WriteRawTag(10);
        // A non-null token is written even when all its fields are default, taking two bytes: tag
        // 10 and length 0.
        output.WriteMessage(Token);
      }
      // Writes each link in list order as tag 18, length and body; an empty list writes nothing.
      personRegionLinks_.WriteTo(ref output, _repeated_personRegionLinks_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (token_ != null) {
        // One tag byte, the length prefix and the nested body; for an empty token that is 1 + 1 +
        // 0 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      // Adds tag, length prefix and body for every link, using the same codec as InternalWriteTo.
      size += personRegionLinks_.CalculateSize(_repeated_personRegionLinks_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ListPeopleRegionResponse other) {
      if (other == null) {
        return;
      }
      // Merges the other token into ours instead of adopting it, creating an empty token first
      // when ours is null.
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // The other message's links are appended after ours; nothing is deduplicated or replaced.
      personRegionLinks_.Add(other.personRegionLinks_);
      // Combines both unknown-field sets; the result stays null only if both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 marks the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, and known field numbers arriving with another wire type, are kept as
            // unknown fields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // An existing token is reused, so repeated field-1 entries merge into a single token.
            if (token_ == null) {
              Token = new global::Ixraren.Am.PageToken();
            }
            input.ReadMessage(Token);
            break;
          }
          case 18: {
            // Every tag-18 entry parses one RegionPersonLink and appends it, so links keep the
            // order in which they arrive.
            personRegionLinks_.AddEntriesFrom(ref input, _repeated_personRegionLinks_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
