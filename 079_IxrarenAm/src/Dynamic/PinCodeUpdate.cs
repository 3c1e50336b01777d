/*
 * Carries an old and a new PinCodeDescriptor as one protobuf message and handles its encoding and
 * decoding. WriteTo and MergeFrom(CodedInputStream) delegate to the library, which calls back into
 * InternalWriteTo and InternalMergeFrom. CalculateSize must report the exact number of bytes
 * InternalWriteTo produces. Either descriptor may be null, in which case it is not written, adds
 * nothing to the size and is not touched by a merge. Tags the class does not know are kept in
 * _unknownFields and written out again after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class PinCodeUpdate : pb::IMessage<PinCodeUpdate>, pb::IBufferMessage {
    /// <summary>
    /// Static parser whose factory creates a new empty PinCodeUpdate for each parse, so no two
    /// parsed messages share state.
    /// </summary>
    private static readonly pb::MessageParser<PinCodeUpdate> _parser = new pb::MessageParser<PinCodeUpdate>(() => new PinCodeUpdate());
    /// <summary>
    /// Collects fields read with unrecognised tags. It is null until the first one arrives, and it
    /// counts toward equality, the hash code, the size and the output.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)] public static pb::MessageParser<PinCodeUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up index 13 in the message types of the service's reflection descriptor; a change in
      // message order there would point this at another type.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PinCodeUpdate() {
    }

    /// <summary>
    /// Deep copy: each set descriptor is cloned, so changes to the copy's OldOne or NewOne do not
    /// reach the original; unset descriptors stay null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PinCodeUpdate(PinCodeUpdate other) : this() {
      oldOne_ = other.oldOne_ != null ? other.oldOne_.Clone() : null;
      newOne_ = other.newOne_ != null ? other.newOne_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PinCodeUpdate Clone() {
      return new PinCodeUpdate(this);
    }

    /// <summary>Field number for the "oldOne" field.</summary>
    public const int OldOneFieldNumber = 1;
    private global::Ixraren.Am.Dynamic.PinCodeDescriptor oldOne_;
    /// <summary>
    /// The setter keeps the reference it is given, not a copy, so later edits to that descriptor
    /// are visible here; assigning null unsets the field and stops it being written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.PinCodeDescriptor OldOne {
      get { return oldOne_; }
      set {
        oldOne_ = value;
      }
    }

    /// <summary>Field number for the "newOne" field.</summary>
    public const int NewOneFieldNumber = 2;
    private global::Ixraren.Am.Dynamic.PinCodeDescriptor newOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.PinCodeDescriptor NewOne {
      get { return newOne_; }
      set {
        newOne_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns any object that is not a PinCodeUpdate into null, and the typed overload
      // then returns false.
      return Equals(other as PinCodeUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PinCodeUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two nulls as equal and one null as unequal, and otherwise defers to
      // the descriptor's Equals.
      if (!object.Equals(OldOne, other.OldOne)) return false;
      if (!object.Equals(NewOne, other.NewOne)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Begins at 1 and XORs in each part that is present, so an empty message hashes to 1. XOR
      // cancels equal values, so matching OldOne and NewOne hashes also give 1 when no unknown
      // fields are present.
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
      // Produces JSON text for debugging, which the class's DebuggerDisplay attribute also shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The library drives the write through IBufferMessage and calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (oldOne_ != null) {
        // Tag 10 packs field number 1 and wire type 2 (length-delimited): 1 << 3 | 2 = 10.
        // WriteMessage writes a length prefix and then the descriptor.
        output.WriteRawTag(10);
        output.WriteMessage(OldOne);
      }
      if (newOne_ != null) {
        // Tag 18 = 2 << 3 | 2, field 2 as a length-delimited message.
        output.WriteRawTag(18);
        output.WriteMessage(NewOne);
      }
      // Unknown fields follow the known ones, so content that was read but not recognised survives
      // a round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (oldOne_ != null) {
        // The 1 is the one-byte tag; ComputeMessageSize includes the length prefix and body, so a
        // 5-byte descriptor body contributes 1 + 1 + 5 = 7.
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
    public void MergeFrom(PinCodeUpdate other) {
      // Null input returns at once. Each descriptor set in other is merged into this message's
      // descriptor field by field, not swapped in; unset ones in other change nothing here.
      if (other == null) {
        return;
      }
      if (other.oldOne_ != null) {
        // An empty descriptor is created first when this side has none, so the merge copies
        // other's data rather than sharing its object.
        if (oldOne_ == null) {
          OldOne = new global::Ixraren.Am.Dynamic.PinCodeDescriptor();
        }
        OldOne.MergeFrom(other.OldOne);
      }
      if (other.newOne_ != null) {
        if (newOne_ == null) {
          NewOne = new global::Ixraren.Am.Dynamic.PinCodeDescriptor();
        }
        NewOne.MergeFrom(other.NewOne);
      }
      // Adds the unknown fields of other to this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The library parses and calls InternalMergeFrom; fields already set are merged into rather
      // than reset.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 from ReadTag marks the end of input and stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Every tag besides 10 and 18 reaches this branch, including field 1 or 2 with another
            // wire type, and is kept in the unknown field set rather than lost.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When field 1 repeats in the input, each later occurrence merges into the descriptor
            // already present instead of replacing it.
            if (oldOne_ == null) {
              OldOne = new global::Ixraren.Am.Dynamic.PinCodeDescriptor();
            }
            input.ReadMessage(OldOne);
            break;
          }
          case 18: {
            if (newOne_ == null) {
              NewOne = new global::Ixraren.Am.Dynamic.PinCodeDescriptor();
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
