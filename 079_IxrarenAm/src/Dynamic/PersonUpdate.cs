/*
 * Wraps two optional PersonDescriptor messages, OldOne as field 1 and NewOne as field 2, as a
 * Google.Protobuf message that can be parsed, written, merged, cloned and compared. Parsing feeds
 * InternalMergeFrom through the shared Parser or MergeFrom(CodedInputStream), and output passes
 * from WriteTo to InternalWriteTo. CalculateSize mirrors InternalWriteTo branch for branch, so a
 * change to one needs the same change in the other. Unrecognised wire fields survive in
 * _unknownFields and are emitted after both descriptors.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class PersonUpdate : pb::IMessage<PersonUpdate>
      , pb::IMessage, global::System.IEquatable<PersonUpdate>, pb::IDeepCloneable<PersonUpdate>, pb::IBufferMessage
   {
    /// <summary>
    /// Static parser; each parse calls the factory, so every result starts as its own empty
    /// PersonUpdate.
    /// </summary>
    private static readonly pb::MessageParser<PersonUpdate> _parser = new pb::MessageParser<PersonUpdate>(() => new PersonUpdate());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PersonUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 is the eighth message type in the DynamicServiceReflection file descriptor and
      // must track this message's place in that list.
      get { return global::Ixraren.Am.Dynamic.DynamicServiceReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PersonUpdate() {
      // Partial hook; with no implementing declaration the call does nothing, and both fields
      // start null.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PersonUpdate(PersonUpdate other) : this() {
      // Clones each present descriptor so the copy owns separate objects; unknown fields are
      // cloned as well.
      oldOne_ = other.oldOne_ != null ? other.oldOne_.Clone() : null;
      newOne_ = other.newOne_ != null ? other.newOne_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PersonUpdate Clone() {
      return new PersonUpdate(this);
    }

    /// <summary>Field number for the "oldOne" field.</summary>
    public const int OldOneFieldNumber = 1;
    /// <summary>
    /// Field 1 storage, where null means not set, so it is skipped when writing and counted as zero
    /// bytes.
    /// </summary>
    private global::Ixraren.Am.Dynamic.PersonDescriptor oldOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.PersonDescriptor OldOne {
      get { return oldOne_; }
      set {
        oldOne_ = value;
      }
    }

    /// <summary>Field number for the "newOne" field.</summary>
    public const int NewOneFieldNumber = 2;
    private global::Ixraren.Am.Dynamic.PersonDescriptor newOne_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Ixraren.Am.Dynamic.PersonDescriptor NewOne {
      get { return newOne_; }
      set {
        // No copy is made: the message keeps the caller's descriptor object, and later changes to
        // it show here.
        newOne_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns any argument that is not a PersonUpdate into null, which then compares
      // unequal.
      return Equals(other as PersonUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PersonUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(OldOne, other.OldOne)) return false;
      if (!object.Equals(NewOne, other.NewOne)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // XORs the hashes of the set parts onto 1, so with nothing set and no unknown fields the
      // result is 1.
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
        output.WriteRawTag(10);
        output.WriteMessage(OldOne);
      }
      if (newOne_ != null) {
        // Tag 18 is (2 << 3) | 2, meaning field number 2 with the length-delimited wire type.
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
        // A 10-byte descriptor costs 1 tag byte + 1 length byte + 10 = 12, and one over 127 bytes
        // needs a longer length prefix.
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
    public void MergeFrom(PersonUpdate other) {
      // Merging from null is a no-op.
      if (other == null) {
        return;
      }
      // Only fields set in the source are merged, so an unset source field never clears a value
      // already here.
      if (other.oldOne_ != null) {
        if (oldOne_ == null) {
          OldOne = new global::Ixraren.Am.Dynamic.PersonDescriptor();
        }
        OldOne.MergeFrom(other.OldOne);
      }
      if (other.newOne_ != null) {
        if (newOne_ == null) {
          NewOne = new global::Ixraren.Am.Dynamic.PersonDescriptor();
        }
        NewOne.MergeFrom(other.NewOne);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsed data is merged into the current contents rather than replacing them; call it on a
      // new instance for a fresh read.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Unrecognised tags are kept in _unknownFields, so a later write reproduces them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (oldOne_ == null) {
              OldOne = new global::Ixraren.Am.Dynamic.PersonDescriptor();
            }
            input.ReadMessage(OldOne);
            break;
          }
          case 18: {
            // If tag 18 appears more than once, each occurrence is merged into the same NewOne
            // instance.
            if (newOne_ == null) {
              NewOne = new global::Ixraren.Am.Dynamic.PersonDescriptor();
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
