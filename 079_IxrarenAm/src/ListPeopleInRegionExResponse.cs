/*
 * Carries an optional PageToken as field 1 and a list of PersonDescriptor messages as field 2, and
 * converts both to and from the protobuf wire format. Reading starts at Parser or
 * MergeFrom(CodedInputStream) and continues in InternalMergeFrom. Writing starts at WriteTo and
 * continues in InternalWriteTo, whose byte count CalculateSize must match. A null token means
 * absent, while the list object always exists and is simply empty when there are no entries.
 * Merging combines rather than replaces: the token is merged field by field and list entries are
 * appended. Unrecognised fields are kept for round trips.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Ixraren.Am {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ListPeopleInRegionExResponse : pb::IMessage<ListPeopleInRegionExResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser's factory creates a new message for every parse, so separate parse results
    /// never share a list or token.
    /// </summary>
    private static readonly pb::MessageParser<ListPeopleInRegionExResponse> _parser = new pb::MessageParser<ListPeopleInRegionExResponse>(() => new ListPeopleInRegionExResponse());
    /// <summary>
    /// Null until some field with an unknown tag is read or merged; each method below allows for
    /// the null case.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field 1 is a nested message, so its tag is (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    public const int TokenFieldNumber = 1;
    /// <summary>
    /// Null means not set; nothing defaults it, so callers must check Token for null before reading
    /// from it.
    /// </summary>
    private global::Ixraren.Am.PageToken token_;

    /// <summary>
    /// Field 2 is also length-delimited, giving the tag (2 &lt;&lt; 3) | 2 = 18 that appears in the
    /// codec and in InternalMergeFrom.
    /// </summary>
    public const int PeopleFieldNumber = 2;
    /// <summary>
    /// A single codec used by every instance: it writes tag 18 before each element and uses
    /// PersonDescriptor.Parser to read one element back.
    /// </summary>
    private static readonly pb::FieldCodec<global::Ixraren.Am.PersonDescriptor> _repeated_people_codec
        = pb::FieldCodec.ForMessage(18, global::Ixraren.Am.PersonDescriptor.Parser);
    /// <summary>
    /// Created up front, so People is never null; outside code changes the list's contents, not the
    /// reference, and only the copy constructor reassigns it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Ixraren.Am.PersonDescriptor> people_ = new pbc::RepeatedField<global::Ixraren.Am.PersonDescriptor>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ListPeopleInRegionExResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Selects the descriptor by position 15 in the file descriptor's message list, which must
      // match the order of messages in that descriptor.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[15]; }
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
    public ListPeopleInRegionExResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleInRegionExResponse(ListPeopleInRegionExResponse other) : this() {
      // The token is cloned when present, so the copy and the original can be changed
      // independently.
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // Clone gives the new message its own list object, so adding to or removing from one list
      // does not affect the other.
      people_ = other.people_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleInRegionExResponse Clone() {
      return new ListPeopleInRegionExResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        // There is no null check: assigning null clears the token. The object passed in is stored
        // as it is, not copied.
        token_ = value;
      }
    }

    /// <summary>
    /// Get-only property; replace the contents with Clear and Add because the list itself cannot be
    /// swapped.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Ixraren.Am.PersonDescriptor> People {
      get { return people_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ListPeopleInRegionExResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ListPeopleInRegionExResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null tokens as equal and otherwise defers to PageToken.Equals;
      // the list must then match element by element and in the same order.
      if (!object.Equals(Token, other.Token)) return false;
      if(!people_.Equals(other.people_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The token is hashed only when present, but the list hash is always mixed in, which stays
      // consistent with Equals because two empty lists compare equal.
      if (token_ != null) hash ^= Token.GetHashCode();
      hash ^= people_.GetHashCode();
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
        // WriteMessage writes a length prefix and then the token's fields, so a non-null but empty
        // token still costs two bytes: tag 10 and length 0.
        output.WriteMessage(Token);
      }
      // Emits nothing for an empty list; otherwise each element is written in list order as tag
      // 18, its length and its bytes.
      people_.WriteTo(ref output, _repeated_people_codec);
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
        // One tag byte plus the nested size and its length prefix; an empty token gives 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      // Uses the same codec as InternalWriteTo, so it sums tag, length prefix and body for every
      // element exactly as they are written.
      size += people_.CalculateSize(_repeated_people_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ListPeopleInRegionExResponse other) {
      if (other == null) {
        return;
      }
      // Merges the other token into ours, creating an empty one first if we have none, so our
      // token never becomes the other message's instance.
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Appends the other message's entries after ours; duplicates are kept and nothing is
      // replaced.
      people_.Add(other.people_);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field-1 entry is merged into the existing token instead of replacing it,
            // so later occurrences only override the sub-fields they contain.
            if (token_ == null) {
              Token = new global::Ixraren.Am.PageToken();
            }
            input.ReadMessage(Token);
            break;
          }
          case 18: {
            // Each tag-18 entry parses one PersonDescriptor and appends it, keeping the order in
            // which the entries arrive on the wire.
            people_.AddEntriesFrom(ref input, _repeated_people_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
