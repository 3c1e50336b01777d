/*
 * Defines a protobuf message that carries a list of identifier descriptors and an optional page
 * token, and is the message type that the StreamIdentifiers call writes to its response stream.
 * Writing goes through WriteTo, which hands control to InternalWriteTo. Parsing goes through
 * MergeFrom(CodedInputStream), which hands control to InternalMergeFrom. CalculateSize must
 * predict exactly the bytes InternalWriteTo emits, so the two must change together. Copying,
 * equality and hashing all cover the same three pieces of state: the identifier list, the token
 * and any unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

    #region Messages

    #region Stream Identifier Response

    /// <summary>
    /// Stream Identifier Response Message
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class StreamIdentifiersResponse : pb::IMessage<StreamIdentifiersResponse>, pb::IBufferMessage
    {
        /// <summary>
        /// The shared parser builds an empty instance through the parameterless constructor and
        /// then merges the incoming bytes into it.
        /// </summary>
        private static readonly pb::MessageParser<StreamIdentifiersResponse> _parser = new pb::MessageParser<StreamIdentifiersResponse>(() => new StreamIdentifiersResponse());
        /// <summary>
        /// Stays null until a field with an unrecognised tag is parsed or merged in; those bytes
        /// are kept so they are written back out unchanged.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<StreamIdentifiersResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 12 is this message's position among the message types of the file descriptor,
            // so it depends on the declaration order in the schema.
            get { return global::Ixraren.Am.AmServiceIdentifiersReflection.Descriptor.MessageTypes[12]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public StreamIdentifiersResponse()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public StreamIdentifiersResponse(StreamIdentifiersResponse other) : this()
        {
            // The list is cloned rather than shared, so adding to or removing from one copy's list
            // leaves the other unaffected.
            identifiers_ = other.identifiers_.Clone();
            // An unset token stays null in the copy; a set one is cloned so the copies do not
            // share a token instance.
            token_ = other.token_ != null ? other.token_.Clone() : null;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public StreamIdentifiersResponse Clone()
        {
            return new StreamIdentifiersResponse(this);
        }

        /// <summary>Field number for the "identifiers" field.</summary>
        public const int IdentifiersFieldNumber = 1;

        /// <summary>
        /// Tag 10 is field 1 with wire type 2 (length-delimited): 1 shifted left by 3 gives 8, and
        /// 8 OR 2 gives 10.
        /// </summary>
        private static readonly pb::FieldCodec<global::Ixraren.Am.IdentifierDescriptor> _repeated_identifiers_codec
            = pb::FieldCodec.ForMessage(10, global::Ixraren.Am.IdentifierDescriptor.Parser);
        /// <summary>
        /// Readonly and never null, so callers fill it with Add instead of assigning it, and no
        /// other member needs a null check on it.
        /// </summary>
        private readonly pbc::RepeatedField<global::Ixraren.Am.IdentifierDescriptor> identifiers_ = new pbc::RepeatedField<global::Ixraren.Am.IdentifierDescriptor>();
        /// <summary>
        /// List of Identifiers
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<global::Ixraren.Am.IdentifierDescriptor> Identifiers
        {
            get { return identifiers_; }
        }

        /// <summary>Field number for the "token" field.</summary>
        public const int TokenFieldNumber = 2;
        private global::Ixraren.Am.PageToken token_;

        // next_continuation_token from ListIdentifiersResponse
        /// <summary>
        /// The continuation token, which is a reference to the next item
        /// that will be retrieved
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::Ixraren.Am.PageToken Token
        {
            get { return token_; }
            set
            {
                // Null is accepted and means the token is absent, so it is then neither written,
                // hashed nor compared.
                token_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as StreamIdentifiersResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(StreamIdentifiersResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // The lists compare element by element in order, so the same identifiers in a
            // different order make the messages unequal.
            if(!identifiers_.Equals(other.identifiers_)) return false;
            if (!object.Equals(Token, other.Token)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= identifiers_.GetHashCode();
            // An absent token adds nothing to the hash, consistent with Equals treating two null
            // tokens as equal.
            if (token_ != null) hash ^= Token.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage routes back into InternalWriteTo below, which does the actual
            // encoding.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each element is written as tag 10, a length prefix and its bytes; an empty list
            // writes nothing at all.
            identifiers_.WriteTo(ref output, _repeated_identifiers_codec);
            if (token_ != null) {
                // 18 is field 2 with wire type 2: 2 shifted left by 3 gives 16, and 16 OR 2 gives
                // 18.
                output.WriteRawTag(18);
                output.WriteMessage(Token);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            size += identifiers_.CalculateSize(_repeated_identifiers_codec);
            if (token_ != null) {
                // The leading 1 is the single byte for tag 18; ComputeMessageSize adds the length
                // prefix and the body, so a 5-byte token costs 1 + 1 + 5 = 7 bytes.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Token);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(StreamIdentifiersResponse other)
        {
            if (other == null)
            {
                return;
            }
            // Merging appends rather than replaces: a list of 3 merged with one of 2 holds 5
            // identifiers afterwards.
            identifiers_.Add(other.identifiers_);
            if (other.token_ != null) {
                // The incoming token is merged field by field into the existing token (created
                // here if absent) instead of replacing it.
                if (token_ == null) {
                    Token = new global::Ixraren.Am.PageToken();
                }
                Token.MergeFrom(other.Token);
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Tags other than 10 and 18 are preserved in the unknown field set rather
                        // than dropped.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // Each occurrence of field 1 in the input appends to the list, so repeated
                        // occurrences accumulate.
                        identifiers_.AddEntriesFrom(ref input, _repeated_identifiers_codec);
                        break;
                    }
                    case 18: {
                        // If field 2 appears more than once, later occurrences merge into the same
                        // token object.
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
    #endregion

}

#endregion Designer generated code
