/*
 * Carries a pair of AccessLevelDescriptor messages as a Google.Protobuf message, with OldOne in
 * field 1 and NewOne in field 2, and either one null when it is not set. Reading goes from Parser
 * or MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom. Writing goes from
 * WriteTo through WriteRawMessage into InternalWriteTo, and CalculateSize must predict exactly the
 * bytes that method emits. Tags this type does not know are kept in _unknownFields and written
 * back after the known fields, so a round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class AccessLevelUpdate : pb::IMessage<AccessLevelUpdate>
      , pb::IMessage, global::System.IEquatable<AccessLevelUpdate>, pb::IDeepCloneable<AccessLevelUpdate>, pb::IBufferMessage
   {
    /// <summary>
    /// Shared parser whose factory builds a fresh, empty instance for each parse, so parsed
    /// messages share no state.
    /// </summary>
    private static readonly pb::MessageParser<AccessLevelUpdate> _parser = new pb::MessageParser<AccessLevelUpdate>(() => new AccessLevelUpdate());
    /// <summary>
    /// Holds wire fields whose tags match neither 10 nor 18, and stays null until the first such
    /// field is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AccessLevelUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 picks the seventh message type in the DynamicServiceReflection file descriptor. It
      // has to match this message's position there, or reflection and JSON formatting would
      // describe the wrong type.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AccessLevelUpdate() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AccessLevelUpdate(AccessLevelUpdate other) : this() {
      // Deep copy: each descriptor is cloned rather than shared, so later edits to one message do
      // not show in the other, and a null field stays null.
      oldOne_ = other.oldOne_ != null ? other.oldOne_.Clone() : null;
      newOne_ = other.newOne_ != null ? other.newOne_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AccessLevelUpdate Clone() {
      return new AccessLevelUpdate(this);
    }

    /// <summary>Field number for the "oldOne" field.</summary>
    public const int OldOneFieldNumber = 1;
    /// <summary>
    /// Backing field for field 1, where null means absent and InternalWriteTo emits nothing for it.
    /// </summary>
    private global::Ixraren.Am.Dynamic.AccessLevelDescriptor oldOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.AccessLevelDescriptor OldOne {
      get { return oldOne_; }
      set {
        // Stores the reference as given, without copying, so the caller and this message share the
        // descriptor; assigning null clears the field.
        oldOne_ = value;
      }
    }

    /// <summary>Field number for the "newOne" field.</summary>
    public const int NewOneFieldNumber = 2;
    private global::Ixraren.Am.Dynamic.AccessLevelDescriptor newOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.AccessLevelDescriptor NewOne {
      get { return newOne_; }
      set {
        newOne_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AccessLevelUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AccessLevelUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two nulls as equal and otherwise calls the descriptors' own Equals,
      // so the comparison is by content, not by reference.
      if (!object.Equals(OldOne, other.OldOne)) return false;
      if (!object.Equals(NewOne, other.NewOne)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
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
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (oldOne_ != null) {
        // Tag 10 is (1 << 3) | 2, meaning field number 1 with the length-delimited wire type used
        // for embedded messages.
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
        // One byte for the tag plus the length prefix and body; a 5-byte descriptor gives 1 + (1 +
        // 5) = 7.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AccessLevelUpdate other) {
      if (other == null) {
        return;
      }
      if (other.oldOne_ != null) {
        // An empty target is created only when missing, so the two descriptors are combined field
        // by field instead of this one being replaced.
        if (oldOne_ == null) {
          OldOne = new global::Ixraren.Am.Dynamic.AccessLevelDescriptor();
        }
        OldOne.MergeFrom(other.OldOne);
      }
      if (other.newOne_ != null) {
        if (newOne_ == null) {
          NewOne = new global::Ixraren.Am.Dynamic.AccessLevelDescriptor();
        }
        NewOne.MergeFrom(other.NewOne);
      }
      // Adds the source's unknown fields to this message's set, creating the set if it is still
      // null.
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
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Any other tag, including field 1 or 2 sent with a different wire type, is kept as an
            // unknown field rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated tag 10 reads into the same instance, so several occurrences merge
            // together instead of the last one replacing the earlier ones.
            if (oldOne_ == null) {
              OldOne = new global::Ixraren.Am.Dynamic.AccessLevelDescriptor();
            }
            input.ReadMessage(OldOne);
            break;
          }
          case 18: {
            if (newOne_ == null) {
              NewOne = new global::Ixraren.Am.Dynamic.AccessLevelDescriptor();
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
