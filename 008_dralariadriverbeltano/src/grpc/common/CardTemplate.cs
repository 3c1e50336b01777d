/*
 * Holds a card template message made of an id, three optional text wrappers, an owner number, a
 * list of tab templates, icon bytes, a display kind number and a built-in flag, and converts it to
 * and from the protocol buffer wire format. Parsing goes through Parser, which creates an empty
 * instance and fills it through InternalMergeFrom. Writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize must predict exactly the bytes that path produces. Both paths
 * skip fields left at their defaults, and tags the reader does not handle are kept in
 * _unknownFields so they survive a read-then-write. Clone, Equals, GetHashCode and the object
 * merge each cover all nine fields plus those unknown ones.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.common;

/// <summary>
/// Шаблон карты (корневая папка)
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
[SuppressMessage("Style", "IDE1006:Naming rule violation", Justification = "Need to follow generated Protobuf naming rules")]
public sealed class CardTemplate : pb::IMessage<CardTemplate>
    , pb::IMessage
    , IEquatable<CardTemplate>
    , pb::IDeepCloneable<CardTemplate>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared by every parse; its factory hands each parse a fresh empty message, which MergeFrom
    /// then fills from the input.
    /// </summary>
    private static readonly pb::MessageParser<CardTemplate> _parser
        = new pb::MessageParser<CardTemplate>(() => new CardTemplate());
    /// <summary>
    /// Collects wire fields whose tags InternalMergeFrom does not handle; it stays null until one
    /// arrives, and InternalWriteTo writes it back after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Null means the id is absent, so writing and sizing skip it; an empty but non-null wrapper is
    /// still written, as a tag followed by a zero length.
    /// </summary>
    private NullableUuid id_;
    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private NullableString name_;
    /// <summary>Field number for the "comment" field.</summary>
    public const int CommentFieldNumber = 3;
    private NullableString comment_;
    /// <summary>Field number for the "tool_tip" field.</summary>
    public const int ToolTipFieldNumber = 4;
    private NullableString toolTip_;
    /// <summary>Field number for the "owner" field.</summary>
    public const int OwnerFieldNumber = 5;
    /// <summary>
    /// Like showType_ and isBuiltIn_, a value of 0 (or false) is treated as unset and never reaches
    /// the wire.
    /// </summary>
    private int owner_;

    /// <summary>Field number for the "tabs" field.</summary>
    public const int TabsFieldNumber = 6;
    /// <summary>
    /// The codec tag 50 is field number 6 shifted left three bits plus wire type 2
    /// (length-delimited): 6 * 8 + 2 = 50, and each tab is written as its own tag, length and body.
    /// </summary>
    private static readonly pb::FieldCodec<CardTabTemplate> _repeated_tabs_codec
        = pb::FieldCodec.ForMessage(50, CardTabTemplate.Parser);
    /// <summary>
    /// Readonly and exposed without a setter, so callers change the contents through Tabs but can
    /// never swap the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<CardTabTemplate> tabs_ = new pbc::RepeatedField<CardTabTemplate>();

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 7;
    /// <summary>
    /// Starts as ByteString.Empty rather than null, so the Icon.Length checks in sizing, writing,
    /// hashing and merging never meet a null.
    /// </summary>
    private pb::ByteString icon_ = pb::ByteString.Empty;
    /// <summary>Field number for the "show_type" field.</summary>
    public const int ShowTypeFieldNumber = 8;
    private int showType_;
    /// <summary>Field number for the "is_built_in" field.</summary>
    public const int IsBuiltInFieldNumber = 9;
    private bool isBuiltIn_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CardTemplate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the descriptor by its position, 88, in CommonReflection's message list, so it
      // depends on the order of messages in that file descriptor.
      get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[88]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CardTemplate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CardTemplate(CardTemplate other) : this() {
      // The message-typed wrappers are cloned so the copy shares no mutable wrapper with the
      // source; a null field stays null.
      id_ = other.id_ != null ? other.id_.Clone() : null;
      name_ = other.name_ != null ? other.name_.Clone() : null;
      comment_ = other.comment_ != null ? other.comment_.Clone() : null;
      toolTip_ = other.toolTip_ != null ? other.toolTip_.Clone() : null;
      owner_ = other.owner_;
      // RepeatedField.Clone clones message elements, so editing a tab in the copy leaves the
      // source's tabs unchanged.
      tabs_ = other.tabs_.Clone();
      // ByteString is immutable, so the reference is shared rather than copied.
      icon_ = other.icon_;
      showType_ = other.showType_;
      isBuiltIn_ = other.isBuiltIn_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CardTemplate Clone() {
      return new CardTemplate(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NullableUuid Id {
      get { return id_; }
      set {
        // The wrapper setters accept null, which marks the field absent for Equals, GetHashCode,
        // sizing and writing alike.
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NullableString Name {
      get { return name_; }
      set {
        name_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NullableString Comment {
      get { return comment_; }
      set {
        comment_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NullableString ToolTip {
      get { return toolTip_; }
      set {
        toolTip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Owner {
      get { return owner_; }
      set {
        owner_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<CardTabTemplate> Tabs {
      // No setter; Tabs always returns the same list instance for this message.
      get { return tabs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString Icon {
      get { return icon_; }
      set {
        // Unlike the wrapper fields, the icon cannot be null; assigning null throws
        // ArgumentNullException, and ByteString.Empty is the way to clear it.
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ShowType {
      get { return showType_; }
      set {
        showType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsBuiltIn {
      get { return isBuiltIn_; }
      set {
        isBuiltIn_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast gives null for any other type, so the typed overload below returns false for
      // it.
      return Equals(other as CardTemplate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CardTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and one null as unequal before calling the
      // wrapper's own Equals.
      if (!object.Equals(Id, other.Id)) return false;
      if (!object.Equals(Name, other.Name)) return false;
      if (!object.Equals(Comment, other.Comment)) return false;
      if (!object.Equals(ToolTip, other.ToolTip)) return false;
      if (Owner != other.Owner) return false;
      // Compares the tab lists element by element and in order, so the same tabs in a different
      // order are unequal.
      if(!tabs_.Equals(other.tabs_)) return false;
      // ByteString's == operator compares contents, not references.
      if (Icon != other.Icon) return false;
      if (ShowType != other.ShowType) return false;
      if (IsBuiltIn != other.IsBuiltIn) return false;
      // Two null unknown-field sets compare equal here, so messages that never saw unknown tags
      // can still match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so a field
      // explicitly set to 0 or false hashes the same as an unset one, matching Equals.
      int hash = 1;
      if (id_ != null) hash ^= Id.GetHashCode();
      if (name_ != null) hash ^= Name.GetHashCode();
      if (comment_ != null) hash ^= Comment.GetHashCode();
      if (toolTip_ != null) hash ^= ToolTip.GetHashCode();
      if (Owner != 0) hash ^= Owner.GetHashCode();
      hash ^= tabs_.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (ShowType != 0) hash ^= ShowType.GetHashCode();
      if (IsBuiltIn != false) hash ^= IsBuiltIn.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON; the DebuggerDisplay attribute on the class shows
      // this text in the debugger.
      return JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes the write into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field-number order; each raw tag is (number << 3) | wire type,
      // for example Owner gives 5 * 8 + 0 = 40 and Icon gives 7 * 8 + 2 = 58.
      if (id_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Id);
      }
      if (name_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Name);
      }
      if (comment_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Comment);
      }
      if (toolTip_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ToolTip);
      }
      if (Owner != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Owner);
      }
      // Writes one tag-50 entry per tab and nothing at all for an empty list.
      tabs_.WriteTo(ref output, _repeated_tabs_codec);
      if (Icon.Length != 0) {
        output.WriteRawTag(58);
        output.WriteBytes(Icon);
      }
      if (ShowType != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(ShowType);
      }
      if (IsBuiltIn != false) {
        output.WriteRawTag(72);
        output.WriteBool(IsBuiltIn);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after every known field, so a parsed-then-written message
        // keeps them.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Every field number here is 9 or lower, so each tag is below 128 and costs exactly one
      // varint byte, hence each 1 + term.
      int size = 0;
      if (id_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
      }
      if (name_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Name);
      }
      if (comment_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Comment);
      }
      if (toolTip_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToolTip);
      }
      if (Owner != 0) {
        // Varint size depends on the value: Owner = 300 takes two bytes, giving 1 + 2 = 3; a
        // negative value takes ten bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Owner);
      }
      size += tabs_.CalculateSize(_repeated_tabs_codec);
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Icon);
      }
      if (ShowType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShowType);
      }
      if (IsBuiltIn != false) {
        // One tag byte plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CardTemplate other) {
      // A null source is ignored rather than thrown on.
      if (other == null) {
        return;
      }
      // Wrapper fields are merged into the existing instance, created first if absent, instead of
      // being replaced.
      if (other.id_ != null) {
        if (id_ == null) {
          Id = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
        }
        Id.MergeFrom(other.Id);
      }
      if (other.name_ != null) {
        if (name_ == null) {
          Name = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Name.MergeFrom(other.Name);
      }
      if (other.comment_ != null) {
        if (comment_ == null) {
          Comment = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        Comment.MergeFrom(other.Comment);
      }
      if (other.toolTip_ != null) {
        if (toolTip_ == null) {
          ToolTip = new global::dralaria.driver.beltano.grpc.common.NullableString();
        }
        ToolTip.MergeFrom(other.ToolTip);
      }
      // Scalars are copied only when non-default, so a merge can never reset Owner to 0, Icon to
      // empty or IsBuiltIn to false.
      if (other.Owner != 0) {
        Owner = other.Owner;
      }
      // Tabs are appended, not replaced; merging the same source twice duplicates its tabs.
      tabs_.Add(other.tabs_);
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
      if (other.ShowType != 0) {
        ShowType = other.ShowType;
      }
      if (other.IsBuiltIn != false) {
        IsBuiltIn = other.IsBuiltIn;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom below; reading into a non-empty instance merges
      // into it rather than clearing it first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group, so control returns to the enclosing reader.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            // The switch matches the whole tag, so a known field number arriving with an
            // unexpected wire type, such as Owner sent length-delimited as 5 * 8 + 2 = 42, also
            // lands here and is kept.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated occurrences of the same wrapper field on the wire are merged into one
            // instance rather than the last one replacing it.
            if (id_ == null) {
              Id = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
            }
            input.ReadMessage(Id);
            break;
          }
          case 18: {
            if (name_ == null) {
              Name = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Name);
            break;
          }
          case 26: {
            if (comment_ == null) {
              Comment = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(Comment);
            break;
          }
          case 34: {
            if (toolTip_ == null) {
              ToolTip = new global::dralaria.driver.beltano.grpc.common.NullableString();
            }
            input.ReadMessage(ToolTip);
            break;
          }
          case 40: {
            // A later occurrence of this scalar overwrites the earlier one, and the same holds for
            // ShowType and IsBuiltIn.
            Owner = input.ReadInt32();
            break;
          }
          case 50: {
            // Each tag-50 entry appends one tab to whatever the list already holds.
            tabs_.AddEntriesFrom(ref input, _repeated_tabs_codec);
            break;
          }
          case 58: {
            // Replaces any icon read earlier; unlike the wrappers, bytes are not merged.
            Icon = input.ReadBytes();
            break;
          }
          case 64: {
            ShowType = input.ReadInt32();
            break;
          }
          case 72: {
            IsBuiltIn = input.ReadBool();
            break;
          }
        }
      }
    }

}
