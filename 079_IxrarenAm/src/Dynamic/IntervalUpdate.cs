/*
 * Holds a pair of IntervalDescriptor messages, an old one and a new one, as a protobuf message,
 * and moves it to and from the wire. The public WriteTo and MergeFrom(CodedInputStream) hand the
 * work to the library, which calls back into InternalWriteTo and InternalMergeFrom. CalculateSize
 * has to give the same byte count that InternalWriteTo writes. Both fields are optional: a null
 * descriptor is skipped on write, counted as zero bytes and left alone by merges. Unknown tags
 * read from input are kept in _unknownFields and written back after the two known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class IntervalUpdate : pb::IMessage<IntervalUpdate>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory builds a fresh empty IntervalUpdate for every parse, so parsed
    /// results never share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<IntervalUpdate> _parser = new pb::MessageParser<IntervalUpdate>(() => new IntervalUpdate());
    /// <summary>
    /// Holds fields read with tags this class does not handle. It stays null until one is seen, and
    /// it takes part in equality, hashing, sizing and writing.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<IntervalUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 into the message types of the service's reflection descriptor; reordering the
      // messages there would make this return a different type.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IntervalUpdate() {
    }

    /// <summary>
    /// Deep copy: each present descriptor is cloned, so editing the copy's OldOne or NewOne leaves
    /// the source unchanged, and an absent descriptor stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IntervalUpdate(IntervalUpdate other) : this() {
      oldOne_ = other.oldOne_ != null ? other.oldOne_.Clone() : null;
      newOne_ = other.newOne_ != null ? other.newOne_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public IntervalUpdate Clone() {
      return new IntervalUpdate(this);
    }

    /// <summary>Field number for the "oldOne" field.</summary>
    public const int OldOneFieldNumber = 1;
    private global::Ixraren.Am.Dynamic.IntervalDescriptor oldOne_;
    /// <summary>
    /// The setter stores the given reference as is, without copying it, so later changes to that
    /// descriptor show here; null clears the field so it is no longer written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.IntervalDescriptor OldOne {
      get { return oldOne_; }
      set {
        oldOne_ = value;
      }
    }

    /// <summary>Field number for the "newOne" field.</summary>
    public const int NewOneFieldNumber = 2;
    private global::Ixraren.Am.Dynamic.IntervalDescriptor newOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.IntervalDescriptor NewOne {
      get { return newOne_; }
      set {
        newOne_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The cast uses as, so any object that is not an IntervalUpdate becomes null and the typed
      // overload returns false.
      return Equals(other as IntervalUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(IntervalUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a set descriptor as different;
      // otherwise it uses the descriptor's own Equals.
      if (!object.Equals(OldOne, other.OldOne)) return false;
      if (!object.Equals(NewOne, other.NewOne)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each present part, so with both descriptors and the unknown fields
      // absent the hash is 1. Because XOR cancels, an OldOne and NewOne with equal hashes also
      // give 1 when no unknown fields are present.
      int hash = 1;
      if (oldOne_ != null) hash ^= OldOne.GetHashCode();
      if (newOne_ != null) hash ^= NewOne.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for debugging; the DebuggerDisplay attribute on the class
      // shows this same text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The library writes through IBufferMessage, calling back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (oldOne_ != null) {
        // Tag 10 is field 1 shifted left three bits with wire type 2 (length-delimited): 1 << 3 |
        // 2 = 10. WriteMessage then writes the length followed by the descriptor's bytes.
        output.WriteRawTag(10);
        output.WriteMessage(OldOne);
      }
      if (newOne_ != null) {
        // Tag 18 = 2 << 3 | 2, which is field 2 as a length-delimited message.
        output.WriteRawTag(18);
        output.WriteMessage(NewOne);
      }
      // Unknown fields go last, after the known fields, so data that was read but not understood
      // is passed on unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (oldOne_ != null) {
        // One byte for the tag plus ComputeMessageSize, which covers both the length prefix and
        // the body; a descriptor with a 5-byte body adds 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OldOne);
      }
      if (newOne_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewOne);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(IntervalUpdate other) {
      // A null argument does nothing. Descriptors set in other are merged field by field into this
      // message's descriptors rather than replacing them; descriptors absent in other leave this
      // message's values alone.
      if (other == null) {
        return;
      }
      if (other.oldOne_ != null) {
        // When this side has no descriptor, an empty one is made first so that the merge copies
        // other's content instead of sharing its instance.
        if (oldOne_ == null) {
          OldOne = new global::Ixraren.Am.Dynamic.IntervalDescriptor();
        }
        OldOne.MergeFrom(other.OldOne);
      }
      if (other.newOne_ != null) {
        if (newOne_ == null) {
          NewOne = new global::Ixraren.Am.Dynamic.IntervalDescriptor();
        }
        NewOne.MergeFrom(other.NewOne);
      }
      // Adds other's unknown fields to this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing goes through the library, which calls InternalMergeFrom; values already set are
      // merged into, not cleared.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 lands here, including field 1 or 2 sent with another
            // wire type, and is kept in the unknown field set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, later occurrences merge into the
            // descriptor already read rather than replacing it.
            if (oldOne_ == null) {
              OldOne = new global::Ixraren.Am.Dynamic.IntervalDescriptor();
            }
            input.ReadMessage(OldOne);
            break;
          }
          case 18: {
            if (newOne_ == null) {
              NewOne = new global::Ixraren.Am.Dynamic.IntervalDescriptor();
            }
            input.ReadMessage(NewOne);
            break;
          }
        }
      }
    }

  }

}
#endregion Designer generated code
