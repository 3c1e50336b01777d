/*
 * Holds one string, PersonId, as protobuf field 1 and converts it to and from the wire format with
 * Google.Protobuf. Reading starts at Parser or MergeFrom(CodedInputStream) and continues in
 * InternalMergeFrom. Writing starts at WriteTo and continues in InternalWriteTo, and CalculateSize
 * has to predict exactly the bytes InternalWriteTo emits. An empty PersonId counts as unset, so it
 * is not written, not hashed and never overwrites a value during a merge. Fields this class does
 * not recognise are kept in _unknownFields, so they survive a read followed by a write.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Ixraren.Am {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetPersonRegionRequest : pb::IMessage<GetPersonRegionRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers, but its factory builds a fresh message for each parse,
    /// so parsed results never share state.
    /// </summary>
    private static readonly pb::MessageParser<GetPersonRegionRequest> _parser = new pb::MessageParser<GetPersonRegionRequest>(() => new GetPersonRegionRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, and the methods below either
    /// check for null or pass it through.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field 1 combined with wire type 2 (length-delimited) gives the tag used on the wire: (1
    /// &lt;&lt; 3) | 2 = 10.
    /// </summary>
    public const int PersonIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string and can never become null because the setter refuses null; the
    /// empty value is the proto3 default and means absent.
    /// </summary>
    private string personId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetPersonRegionRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position, 18, in the file descriptor's message
      // list, so the index must stay in step with the order of messages in that descriptor.
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.MessageTypes[18]; }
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
    public GetPersonRegionRequest() {
      // The copy constructor also reaches this hook through this(), so any OnConstruction logic
      // runs before the copy overwrites the fields.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPersonRegionRequest(GetPersonRegionRequest other) : this() {
      // Strings are immutable, so sharing the reference already gives the copy an independent
      // value.
      personId_ = other.personId_;
      // The unknown fields are cloned, so later merges into the copy leave the original's set
      // untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetPersonRegionRequest Clone() {
      return new GetPersonRegionRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PersonId {
      get { return personId_; }
      set {
        // Passing null throws ArgumentNullException; to clear the field, assign the empty string
        // instead.
        personId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetPersonRegionRequest);
    }

    /// <summary>
    /// Compares fields and unknown fields; a null argument is never equal, and the same instance
    /// short-circuits to true.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetPersonRegionRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares ordinally by value; after that the unknown fields must
      // also match, with two null sets counting as equal.
      if (PersonId != other.PersonId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and only non-default fields are mixed in with XOR, so two messages
      // that Equals accepts always produce the same hash.
      if (PersonId.Length != 0) hash ^= PersonId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text for debugging, which the DebuggerDisplay attribute on the class also
      // uses.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands control to InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (PersonId.Length != 0) {
        // Tag byte 10 means field 1, length-delimited; WriteString then writes the UTF-8 byte
        // length followed by the bytes.
        output.WriteRawTag(10);
        output.WriteString(PersonId);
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
      if (PersonId.Length != 0) {
        // Costs one tag byte plus the length prefix and the UTF-8 bytes; for example, "ab" takes 1
        // + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PersonId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetPersonRegionRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty value from the other message replaces ours, so merging a default message
      // leaves PersonId unchanged.
      if (other.PersonId.Length != 0) {
        PersonId = other.PersonId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage runs InternalMergeFrom below; values read from the input overwrite or add
      // to the current ones, and the message is not reset first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 arriving with another wire type, is kept as
            // an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            PersonId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
