/*
 * Wraps one optional PageToken, field 1, and converts it to and from the protobuf wire format.
 * Input arrives through Parser or MergeFrom(CodedInputStream) and is decoded in InternalMergeFrom.
 * Output is produced by WriteTo through InternalWriteTo, and CalculateSize must report the same
 * number of bytes that InternalWriteTo writes. A null token means the field is absent and is
 * skipped when writing, hashing and merging. Tags this class does not know are stored in
 * _unknownFields so they are written back unchanged.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Ixraren.Am {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ListPeopleRegionRequest : pb::IMessage<ListPeopleRegionRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by all callers; each parse constructs a new message through the factory delegate.
    /// </summary>
    private static readonly pb::MessageParser<ListPeopleRegionRequest> _parser = new pb::MessageParser<ListPeopleRegionRequest>(() => new ListPeopleRegionRequest());
    /// <summary>
    /// Remains null until an unrecognised tag is read or merged; the methods below pass null
    /// through instead of allocating.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field 1 is length-delimited as a nested message, which gives the wire tag (1 &lt;&lt; 3) | 2
    /// = 10.
    /// </summary>
    public const int TokenFieldNumber = 1;
    /// <summary>
    /// Null stands for absent; nothing creates a default token, so readers must test for null.
    /// </summary>
    private global::Ixraren.Am.PageToken token_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ListPeopleRegionRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up position 16 in the file descriptor's message list, which must follow the order of
      // messages in that descriptor.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[16]; }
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
    public ListPeopleRegionRequest() {
      // Also reached from the copy constructor through this(), before any fields are copied.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleRegionRequest(ListPeopleRegionRequest other) : this() {
      // A present token is cloned rather than shared, so changing the copy's token leaves the
      // source untouched.
      token_ = other.token_ != null ? other.token_.Clone() : null;
      // Clones the unknown-field set so that later merges into one message do not show up in the
      // other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ListPeopleRegionRequest Clone() {
      return new ListPeopleRegionRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.PageToken Token {
      get { return token_; }
      set {
        // Accepts null, which clears the field; the object passed in is stored by reference, not
        // copied.
        token_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ListPeopleRegionRequest);
    }

    /// <summary>
    /// Returns false for null, true for the same instance, and otherwise compares the token and
    /// then the unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ListPeopleRegionRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two null tokens as equal, and when both are present it calls
      // PageToken.Equals.
      if (!object.Equals(Token, other.Token)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Hashing skips the token when it is null, matching how Equals treats two absent tokens as
      // equal.
      if (token_ != null) hash ^= Token.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Returns JSON-like text for debugging, which the DebuggerDisplay attribute on the class
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage continues in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (token_ != null) {
        output.WriteRawTag(10);
        // Writes the token's length and then its body, so even an empty token is emitted as the
        // two bytes 10 and 0.
        output.WriteMessage(Token);
      }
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
        // One byte for tag 10 plus the nested message size and its length prefix; an empty token
        // costs 1 + 1 = 2, which matches what InternalWriteTo writes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ListPeopleRegionRequest other) {
      if (other == null) {
        return;
      }
      // The other token's fields are merged into ours, and an empty token is created first when
      // ours is null, so the two messages never share a PageToken instance.
      if (other.token_ != null) {
        if (token_ == null) {
          Token = new global::Ixraren.Am.PageToken();
        }
        Token.MergeFrom(other.Token);
      }
      // Unknown fields from both messages are combined; the result stays null only when both sets
      // are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage fills the message through InternalMergeFrom; existing values are kept
      // unless the input overrides them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 means the input is exhausted and ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag other than 10 is kept as an unknown field, so an unexpected field does not
            // stop parsing.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A token that is already present is reused, so several field-1 entries in the input
            // merge into one token.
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

  #endregion

}

#endregion Designer generated code
