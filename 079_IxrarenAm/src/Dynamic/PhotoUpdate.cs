/*
 * Represents a pair of PhotoDescriptor messages, OldOne as field 1 and NewOne as field 2, as a
 * Google.Protobuf message, with either field null when unset. InternalMergeFrom fills it from the
 * wire, whether reached through Parser or MergeFrom(CodedInputStream). InternalWriteTo, reached
 * through WriteTo, emits field 1, then field 2, then any unknown fields. CalculateSize adds up the
 * same pieces in the same way. Clone, Equals, GetHashCode and MergeFrom all recurse into the
 * descriptors, and _unknownFields carries unrecognised data through every one of these paths.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PhotoUpdate : pb::IMessage<PhotoUpdate>
      , pb::IMessage, global::System.IEquatable<PhotoUpdate>, pb::IDeepCloneable<PhotoUpdate>, pb::IBufferMessage
   {
    /// <summary>
    /// One parser serves all callers; its factory yields a new empty PhotoUpdate for each message
    /// it parses.
    /// </summary>
    private static readonly pb::MessageParser<PhotoUpdate> _parser = new pb::MessageParser<PhotoUpdate>(() => new PhotoUpdate());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PhotoUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 refers to the ninth message type in the DynamicServiceReflection file descriptor,
      // which must be this message for reflection to describe it correctly.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PhotoUpdate() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PhotoUpdate(PhotoUpdate other) : this() {
      // Present descriptors are cloned, so the new message and the source can be modified
      // independently.
      oldOne_ = other.oldOne_ != null ? other.oldOne_.Clone() : null;
      newOne_ = other.newOne_ != null ? other.newOne_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PhotoUpdate Clone() {
      return new PhotoUpdate(this);
    }

    /// <summary>Field number for the "oldOne" field.</summary>
    public const int OldOneFieldNumber = 1;
    /// <summary>
    /// Holds field 1, and null here means the field is absent on the wire.
    /// </summary>
    private global::Ixraren.Am.Dynamic.PhotoDescriptor oldOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.PhotoDescriptor OldOne {
      get { return oldOne_; }
      set {
        // Keeps the given reference, so the descriptor is shared with the caller; null unsets the
        // field.
        oldOne_ = value;
      }
    }

    /// <summary>Field number for the "newOne" field.</summary>
    public const int NewOneFieldNumber = 2;
    private global::Ixraren.Am.Dynamic.PhotoDescriptor newOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.PhotoDescriptor NewOne {
      get { return newOne_; }
      set {
        newOne_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PhotoUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PhotoUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two unset fields compare equal, and set fields compare through their own Equals, including
      // their unknown fields.
      if (!object.Equals(OldOne, other.OldOne)) return false;
      if (!object.Equals(NewOne, other.NewOne)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Unset fields leave the hash unchanged; only set parts are XORed onto the starting value 1.
      if (oldOne_ != null) hash ^= OldOne.GetHashCode();
      if (newOne_ != null) hash ^= NewOne.GetHashCode();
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
      // Routes through WriteRawMessage to InternalWriteTo, which writes the actual bytes.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (oldOne_ != null) {
        // Tag 10 marks field 1 as length-delimited; WriteMessage then writes the descriptor's
        // length followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(OldOne);
      }
      if (newOne_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(NewOne);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (oldOne_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OldOne);
      }
      if (newOne_ != null) {
        // For a 200-byte descriptor the length prefix takes two bytes, because 200 is above 127,
        // giving 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewOne);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PhotoUpdate other) {
      if (other == null) {
        return;
      }
      if (other.oldOne_ != null) {
        // Creates the target only if it is missing, then merges into it, so fields already set
        // here but absent in the source are kept.
        if (oldOne_ == null) {
          OldOne = new global::Ixraren.Am.Dynamic.PhotoDescriptor();
        }
        OldOne.MergeFrom(other.OldOne);
      }
      if (other.newOne_ != null) {
        if (newOne_ == null) {
          NewOne = new global::Ixraren.Am.Dynamic.PhotoDescriptor();
        }
        NewOne.MergeFrom(other.NewOne);
      }
      // Unknown fields from both messages are combined rather than the source's set replacing this
      // one.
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
      // Reads tags until ReadTag yields 0 at the end of input or of the enclosing message.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Tags other than 10 and 18 are stored as unknown fields, not discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated tag 10 merges into the existing OldOne, so split occurrences accumulate.
            if (oldOne_ == null) {
              OldOne = new global::Ixraren.Am.Dynamic.PhotoDescriptor();
            }
            input.ReadMessage(OldOne);
            break;
          }
          case 18: {
            // The same rule holds for tag 18 and NewOne: the descriptor is created only once and
            // reused.
            if (newOne_ == null) {
              NewOne = new global::Ixraren.Am.Dynamic.PhotoDescriptor();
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
