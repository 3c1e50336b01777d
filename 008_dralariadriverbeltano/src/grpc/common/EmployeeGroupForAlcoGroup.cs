/*
 * Defines a protobuf message with two fields: a Uuid group id held as a nested message, null when
 * absent, and the IncludeChilds flag, false when absent. Writing goes through WriteTo to
 * InternalWriteTo, which emits only the present fields in field order and then any unknown fields,
 * and CalculateSize must report the same byte count. Parsing through Parser or
 * MergeFrom(CodedInputStream) reaches InternalMergeFrom, which merges a repeated GroupId into the
 * existing instance and stores unrecognized tags in _unknownFields. Equals, GetHashCode, Clone and
 * MergeFrom(other) apply the same presence rules.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class EmployeeGroupForAlcoGroup : pb::IMessage<EmployeeGroupForAlcoGroup>
        , pb::IBufferMessage
    {
        /// <summary>
        /// The factory yields an empty instance for parsing, so GroupId starts null and
        /// IncludeChilds starts false.
        /// </summary>
        private static readonly pb::MessageParser<EmployeeGroupForAlcoGroup> _parser = new pb::MessageParser<EmployeeGroupForAlcoGroup>(() => new EmployeeGroupForAlcoGroup());
        /// <summary>
        /// Null until an unrecognized tag is read or merged in, and written back after the known
        /// fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<EmployeeGroupForAlcoGroup> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Selects this message's descriptor by position in the MessageTypes list of
            // CommonReflection, which is what reflection and JSON output use.
            get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[111]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeGroupForAlcoGroup() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeGroupForAlcoGroup(EmployeeGroupForAlcoGroup other) : this() {
            // The Uuid is copied through its own Clone method rather than shared, and a null
            // source stays null.
            groupId_ = other.groupId_ != null ? other.groupId_.Clone() : null;
            includeChilds_ = other.includeChilds_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeGroupForAlcoGroup Clone() {
            // Returns a new instance built by the copy constructor, with the group id cloned
            // there.
            return new EmployeeGroupForAlcoGroup(this);
        }

        /// <summary>Field number for the "groupId" field.</summary>
        public const int GroupIdFieldNumber = 1;
        /// <summary>
        /// Null means no group is given. Only a non-null Uuid is written, hashed or merged.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.Uuid groupId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.Uuid GroupId {
            get { return groupId_; }
            set {
                groupId_ = value;
            }
        }

        /// <summary>Field number for the "includeChilds" field.</summary>
        public const int IncludeChildsFieldNumber = 2;
        /// <summary>
        /// False counts as absent and is never written, so a parsed message with no tag 16 reads as
        /// false.
        /// </summary>
        private bool includeChilds_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IncludeChilds {
            get { return includeChilds_; }
            set {
                includeChilds_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // A null argument or an object of another type becomes null through the as cast and
            // compares unequal.
            return Equals(other as EmployeeGroupForAlcoGroup);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(EmployeeGroupForAlcoGroup other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // GroupId is compared through object.Equals, so two nulls match, and otherwise the
            // Uuid's Equals decides.
            if (!object.Equals(GroupId, other.GroupId)) return false;
            if (IncludeChilds != other.IncludeChilds) return false;
            // Unknown fields must also match for the messages to be equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // XORs only the present fields into a start value of 1. For example, with only
            // IncludeChilds = true, the hash is 1 ^ 1 = 0, because true hashes to 1.
            int hash = 1;
            if (groupId_ != null) hash ^= GroupId.GetHashCode();
            if (IncludeChilds != false) hash ^= IncludeChilds.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // JSON produced by JsonFormatter.ToDiagnosticString, also used for the debugger
            // display.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Routes the stream through the buffer-based writer into InternalWriteTo.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (groupId_ != null) {
                // Tag 10 is field 1 with wire type 2, followed by the length-prefixed Uuid bytes.
                output.WriteRawTag(10);
                output.WriteMessage(GroupId);
            }
            if (IncludeChilds != false) {
                // Tag 16 is field 2 with wire type 0. Only true is written, as the varint 1.
                output.WriteRawTag(16);
                output.WriteBool(IncludeChilds);
            }
            if (_unknownFields != null) {
                // Unknown fields go last, so that bytes this type did not recognize are passed on.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Must match InternalWriteTo exactly, because an enclosing message uses it as this
            // message's length prefix.
            int size = 0;
            if (groupId_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(GroupId);
            }
            if (IncludeChilds != false) {
                // One tag byte plus one varint byte. For example, a message with only
                // IncludeChilds = true is 2 bytes, 16 then 1.
                size += 1 + 1;
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(EmployeeGroupForAlcoGroup other) {
            // Merging from null is a no-op.
            if (other == null) {
                return;
            }
            if (other.groupId_ != null) {
                // If this side has no group id yet, an empty Uuid is created so that other's Uuid
                // can merge into it.
                if (groupId_ == null) {
                    GroupId = new global::dralaria.driver.beltano.grpc.common.Uuid();
                }
                GroupId.MergeFrom(other.GroupId);
            }
            // Only true is copied, so a merge can set the flag but never clear it. For example,
            // true here merged with false in other stays true.
            if (other.IncludeChilds != false) {
                IncludeChilds = other.IncludeChilds;
            }
            // Unknown fields from both messages are combined.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Reads through the buffer-based parser, which calls InternalMergeFrom.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // Stops when ReadTag returns 0 at the end of the input or the current message. Tags
            // are matched whole, so a known field number with an unexpected wire type is kept as
            // unknown.
            while ((tag = input.ReadTag()) != 0) {
                if ((tag & 7) == 4) {
                    // Abort on any end group tag.
                    return;
                }
                switch(tag) {
                    default:
                        // Keeps unrecognized fields so that they are written out again later.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A repeated tag 10 merges into the existing Uuid instead of replacing it.
                        if (groupId_ == null) {
                            GroupId = new global::dralaria.driver.beltano.grpc.common.Uuid();
                        }
                        input.ReadMessage(GroupId);
                        break;
                    }
                    case 16: {
                        // When tag 16 repeats, the last value read wins.
                        IncludeChilds = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }

}

#endregion
