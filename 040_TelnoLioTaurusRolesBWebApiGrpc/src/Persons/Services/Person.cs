/*
 * Defines the request and response messages for fetching one person by an int32 id, or several by
 * a list of ids, with responses carrying one Person or a list of them. Every class follows one
 * path: its static Parser makes an empty instance and fills it through
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom, while WriteTo hands off to
 * InternalWriteTo and CalculateSize predicts the byte count written. Each class finds its
 * descriptor in PersonReflection.Descriptor.MessageTypes by position 0 to 3, so these indexes must
 * follow the message order in the descriptor. Default values are left off the wire, and
 * unrecognized fields are kept in _unknownFields so they survive a read-then-write round trip.
 */
using pb = global::Google.Protobuf;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {
    /// <summary>
    /// Request naming a single person by an int32 id in field 1; an id of 0 cannot be told apart
    /// from an unset id, because 0 is never written.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetPersonRequest : global::Google.Protobuf.IMessage<GetPersonRequest>, global::Google.Protobuf.IBufferMessage {
        /// <summary>
        /// Shared parser whose factory lambda gives each parse a fresh instance, so parsed messages
        /// never share state.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<GetPersonRequest> _parser = new global::Google.Protobuf.MessageParser<GetPersonRequest>(() => new GetPersonRequest());
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not recognize; it stays null
        /// until the first such field arrives, which is why every use checks for null.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetPersonRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 0 ties this class to the first message type in the descriptor; reordering
            // messages without updating these indexes would attach the wrong descriptor.
            get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonReflection.Descriptor.MessageTypes[0]; }
        }

        /// <summary>
        /// Explicit interface form so code holding only an IMessage reaches the same static
        /// descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonRequest() {
        }

        /// <summary>
        /// Copy constructor behind Clone; the int is copied by value and the unknown-field set is
        /// cloned, so changing the copy leaves the original untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonRequest(GetPersonRequest other) : this() {
            personId_ = other.personId_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonRequest Clone() {
            return new GetPersonRequest(this);
        }

        /// <summary>Field number for the "PersonId" field.</summary>
        public const int PersonIdFieldNumber = 1;
        /// <summary>
        /// Backing value for field 1; this class keeps no separate presence flag, so 0 doubles as
        /// not set.
        /// </summary>
        private int personId_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int PersonId {
            get { return personId_; }
            set {
                personId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPersonRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetPersonRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (PersonId != other.PersonId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in each non-default part, so a message with PersonId 0 and no
            // unknown fields hashes to 1, the same as any other such message.
            int hash = 1;
            if (PersonId != 0) hash ^= PersonId.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Renders the message as JSON for logs and debugging; the DebuggerDisplay attribute
            // shows this same text.
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes back into InternalWriteTo below, so all encoding logic lives in one
      // place.
      output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Skipped when PersonId is 0, so a default request encodes to zero bytes.
            if (PersonId != 0) {
                // Tag 8 is (field 1 << 3) | wire type 0 for a varint; it must stay in step with
                // case 8 in InternalMergeFrom and the 1-byte tag counted in CalculateSize.
                output.WriteRawTag(8);
                output.WriteInt32(PersonId);
            }
            // Unknown fields go after the known ones, so data this class does not understand is
            // passed on unchanged.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Must count exactly the bytes InternalWriteTo emits, since buffers for serialization
            // are sized from this result.
            int size = 0;
            if (PersonId != 0) {
                // One tag byte plus the varint length of the value: PersonId 5 gives 1 + 1 = 2,
                // PersonId 300 gives 1 + 2 = 3, and any negative id costs 1 + 10 = 11 because
                // negative int32 values are sign-extended to 64 bits.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(PersonId);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetPersonRequest other) {
            // A null source is ignored rather than rejected.
            if (other == null) {
                return;
            }
            // A source id of 0 never overwrites a nonzero id here, since 0 reads as unset: merging
            // PersonId 0 into PersonId 7 leaves 7.
            if (other.PersonId != 0) {
                PersonId = other.PersonId;
            }
            // Unknown fields from both messages are combined rather than replaced.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom, so reading into an existing instance merges into
      // it instead of resetting it.
      input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    // Any unrecognized tag, including field 1 arriving with a different wire type
                    // such as tag 10, is stored in _unknownFields instead of failing the parse.
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        // If field 1 appears more than once, the last value read wins.
                        PersonId = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Response carrying one Person in field 1; a null Person means the field is absent and nothing
    /// is written for it.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetPersonResponse : global::Google.Protobuf.IMessage<GetPersonResponse>, global::Google.Protobuf.IBufferMessage {
        private static readonly global::Google.Protobuf.MessageParser<GetPersonResponse> _parser = new global::Google.Protobuf.MessageParser<GetPersonResponse>(() => new GetPersonResponse());
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetPersonResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 1 selects the second message type in the descriptor.
            get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonResponse(GetPersonResponse other) : this() {
            // Deep copy: the nested Person is cloned rather than shared, so edits to the clone's
            // Person leave the source untouched.
            person_ = other.person_ != null ? other.person_.Clone() : null;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonResponse Clone() {
            return new GetPersonResponse(this);
        }

        /// <summary>Field number for the "Person" field.</summary>
        public const int PersonFieldNumber = 1;
        /// <summary>
        /// Null means not set; the setter stores the given reference as is, so the caller and this
        /// message then share that Person object.
        /// </summary>
        private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person person_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person Person {
            get { return person_; }
            set {
                person_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPersonResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetPersonResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals covers the null cases and otherwise defers to Person's own Equals, so
            // two responses that both lack a Person are equal on this field.
            if (!object.Equals(Person, other.Person)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // An absent Person adds nothing, so such a response hashes like one whose Person was
            // never set.
            if (person_ != null) hash ^= Person.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (person_ != null) {
                // Tag 10 is (field 1 << 3) | wire type 2 for length-delimited data; WriteMessage
                // writes the nested size first, then the Person's bytes.
                output.WriteRawTag(10);
                output.WriteMessage(Person);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (person_ != null) {
                // One tag byte plus ComputeMessageSize, which counts both the length prefix and
                // the body: a 20-byte Person costs 1 + 1 + 20 = 22.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Person);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetPersonResponse other) {
            if (other == null) {
                return;
            }
            // Merges field by field into the existing Person instead of replacing it; when none
            // exists an empty Person is created first, so the source's Person object is never
            // stored here.
            if (other.person_ != null) {
                if (person_ == null) {
                    Person = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person();
                }
                Person.MergeFrom(other.Person);
            }
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A repeated occurrence of field 1 merges into the Person already read
                        // instead of replacing it, the same rule MergeFrom(GetPersonResponse)
                        // follows.
                        if (person_ == null) {
                            Person = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person();
                        }
                        input.ReadMessage(Person);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Request naming several persons by a list of int32 ids in field 1; the list may hold
    /// duplicates and zeros, and an empty list writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetPersonsRequest : global::Google.Protobuf.IMessage<GetPersonsRequest>, global::Google.Protobuf.IBufferMessage {
        private static readonly global::Google.Protobuf.MessageParser<GetPersonsRequest> _parser = new global::Google.Protobuf.MessageParser<GetPersonsRequest>(() => new GetPersonsRequest());
        /// <summary>
        /// The codec is built with tag 10, so ids are written packed: one tag, one length, then the
        /// varints back to back.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<int> _repeated_personIds_codec = global::Google.Protobuf.FieldCodec.ForInt32(10);
        /// <summary>
        /// Readonly and exposed without a setter, so callers add and remove ids on this list in
        /// place; only the copy constructor assigns a different list.
        /// </summary>
        private readonly global::Google.Protobuf.Collections.RepeatedField<int> personIds_ = new global::Google.Protobuf.Collections.RepeatedField<int>();
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetPersonsRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonReflection.Descriptor.MessageTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonsRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonsRequest(GetPersonsRequest other) : this() {
            // Clones the list so the copy and the source can be changed independently.
            personIds_ = other.personIds_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonsRequest Clone() {
            return new GetPersonsRequest(this);
        }

        /// <summary>Field number for the "PersonIds" field.</summary>
        public const int PersonIdsFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<int> PersonIds {
            get { return personIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPersonsRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetPersonsRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares element by element in order, so [1, 2] and [2, 1] are not equal.
            if(!personIds_.Equals(other.personIds_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // The list is never null, so its hash is always mixed in, even when it is empty.
            hash ^= personIds_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // For ids [1, 300] this writes tag 10, length 3, then 01 and AC 02; an empty list
            // writes nothing at all.
            personIds_.WriteTo(ref output, _repeated_personIds_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            // Counts the tag, the length prefix and every element varint: ids [1, 300] give 1 + 1
            // + 3 = 5 bytes, matching what InternalWriteTo writes.
            size += personIds_.CalculateSize(_repeated_personIds_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetPersonsRequest other) {
            if (other == null) {
                return;
            }
            // Appends the source ids after the existing ones without removing duplicates: [1, 2]
            // merged with [2, 3] becomes [1, 2, 2, 3].
            personIds_.Add(other.personIds_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // Both wire forms are accepted: tag 10 carries a packed run and tag 8 a single
                    // unpacked varint; AddEntriesFrom reads either and appends to the list.
                    case 10:
                    case 8: {
                        personIds_.AddEntriesFrom(ref input, _repeated_personIds_codec);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Response carrying a list of Person messages in field 1, kept in the order they were added or
    /// read.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetPersonsResponse : global::Google.Protobuf.IMessage<GetPersonsResponse>, global::Google.Protobuf.IBufferMessage {
        private static readonly global::Google.Protobuf.MessageParser<GetPersonsResponse> _parser = new global::Google.Protobuf.MessageParser<GetPersonsResponse>(() => new GetPersonsResponse());
        /// <summary>
        /// Message codec with tag 10 and Person.Parser; message lists are never packed, so each
        /// Person gets its own tag and length prefix.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person> _repeated_persons_codec = global::Google.Protobuf.FieldCodec.ForMessage(10, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person.Parser);
        private readonly global::Google.Protobuf.Collections.RepeatedField<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person> persons_ = new global::Google.Protobuf.Collections.RepeatedField<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person>();
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.MessageParser<GetPersonsResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 3 selects the fourth message type in the descriptor.
            get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonReflection.Descriptor.MessageTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonsResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonsResponse(GetPersonsResponse other) : this() {
            // Cloning a list of messages also clones each Person, so the copy shares no Person
            // objects with the source.
            persons_ = other.persons_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetPersonsResponse Clone() {
            return new GetPersonsResponse(this);
        }

        /// <summary>Field number for the "Persons" field.</summary>
        public const int PersonsFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.Collections.RepeatedField<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person> Persons {
            get { return persons_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPersonsResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetPersonsResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compared element by element in order, each Person through its own Equals.
            if(!persons_.Equals(other.persons_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            hash ^= persons_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Writes each Person as tag 10, its length, then its bytes; two Persons produce two
            // separate tag-length-body groups.
            persons_.WriteTo(ref output, _repeated_persons_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            size += persons_.CalculateSize(_repeated_persons_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetPersonsResponse other) {
            if (other == null) {
                return;
            }
            // Appends the source's entries after the existing ones; Persons with matching content
            // are not combined, so merging a one-Person list into an equal one-Person list yields
            // two entries.
            persons_.Add(other.persons_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // Each occurrence of tag 10 parses one Person with Person.Parser and adds it
                    // to the end of the list.
                    case 10: {
                        persons_.AddEntriesFrom(ref input, _repeated_persons_codec);
                        break;
                    }
                }
            }
        }
    }
}
