/*
 * Carries one record made of an employee Uuid, six NullableUuid and three NullableString
 * submessages, an optional int and three lists of nested save-info messages, and converts it to
 * and from the Protocol Buffers wire format. Parsing starts at the shared Parser, whose
 * MergeFrom(CodedInputStream) passes to InternalMergeFrom, which reads tag by tag into the fields.
 * Writing goes from WriteTo to InternalWriteTo, and CalculateSize must give exactly the byte count
 * that InternalWriteTo produces. Fields with no matching tag are kept in _unknownFields, and that
 * set takes part in copying, equality, hashing, sizing and writing. MergeFrom(ViolatorSaveInfo)
 * and parsing follow the same merge rules: submessages merge, lists append, and an incoming 0 tab
 * number never overwrites a value already set.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace dralaria.driver.beltano.grpc.common
{
    /// <summary>
    /// The debugger shows the JSON text from ToString instead of the type name.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class ViolatorSaveInfo : pb::IMessage<ViolatorSaveInfo>, pb::IBufferMessage
    {
        /// <summary>
        /// One parser instance shared by all callers; its factory makes an empty message that
        /// parsing then fills through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<ViolatorSaveInfo> _parser = new pb::MessageParser<ViolatorSaveInfo>(() => new ViolatorSaveInfo());
        /// <summary>
        /// Stays null until an unmatched tag is read or another message's unknown fields are merged
        /// in; it is then written after the known fields, so unrecognised data survives a
        /// parse-and-write round trip.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ViolatorSaveInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Looked up by position 125 in the shared common descriptor's message list, so it is
            // correct only while that list keeps this message at that index.
            get { return global::dralaria.driver.beltano.grpc.common.CommonReflection.Descriptor.MessageTypes[125]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            // Explicit IMessage member that returns the same static descriptor.
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ViolatorSaveInfo()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ViolatorSaveInfo(ViolatorSaveInfo other) : this()
        {
            // Each present submessage is cloned, so the copy shares no mutable submessage with the
            // source; null stays null.
            employeeID_ = other.employeeID_ != null ? other.employeeID_.Clone() : null;
            statusID_ = other.statusID_ != null ? other.statusID_.Clone() : null;
            detentionID_ = other.detentionID_ != null ? other.detentionID_.Clone() : null;
            punishmentID_ = other.punishmentID_ != null ? other.punishmentID_.Clone() : null;
            organizationID_ = other.organizationID_ != null ? other.organizationID_.Clone() : null;
            subdivisionID_ = other.subdivisionID_ != null ? other.subdivisionID_.Clone() : null;
            positionID_ = other.positionID_ != null ? other.positionID_.Clone() : null;
            actNumber_ = other.actNumber_ != null ? other.actNumber_.Clone() : null;
            description_ = other.description_ != null ? other.description_.Clone() : null;
            comment_ = other.comment_ != null ? other.comment_.Clone() : null;
            // int? is a value type, so plain assignment gives an independent copy.
            TabNumber = other.TabNumber;
            // Readonly lists can only be replaced inside a constructor; each one is set to a clone
            // of the source list instead of being shared with it.
            violationsSaveInfo_ = other.violationsSaveInfo_.Clone();
            documentSaveInfo_ = other.documentSaveInfo_.Clone();
            documentForActionSaveInfo_ = other.documentForActionSaveInfo_.Clone();
            // Unknown fields are copied too, so the copy writes the same bytes as the source.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ViolatorSaveInfo Clone()
        {
            // Deep copy through the copy constructor above.
            return new ViolatorSaveInfo(this);
        }

        /// <summary>Field number for the "EmployeeID" field.</summary>
        public const int EmployeeIDFieldNumber = 1;
        /// <summary>
        /// Field 1 is written with tag 10, which is (1 &lt;&lt; 3) | 2: the field number shifted
        /// left three bits, with wire type 2 for a length-delimited submessage.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.Uuid employeeID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.Uuid EmployeeID
        {
            get { return employeeID_; }
            set { employeeID_ = value; }
        }

        /// <summary>Field number for the "StatusID" field.</summary>
        public const int StatusIDFieldNumber = 2;
        /// <summary>
        /// Fields 2 to 7 share this type, and each tag is the field number times 8 plus 2, so
        /// StatusID uses 18 and PositionID uses 58.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.NullableUuid statusID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableUuid StatusID
        {
            get { return statusID_; }
            set { statusID_ = value; }
        }

        /// <summary>Field number for the "DetentionID" field.</summary>
        public const int DetentionIDFieldNumber = 3;
        private global::dralaria.driver.beltano.grpc.common.NullableUuid detentionID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableUuid DetentionID
        {
            get { return detentionID_; }
            set { detentionID_ = value; }
        }

        /// <summary>Field number for the "PunishmentID" field.</summary>
        public const int PunishmentIDFieldNumber = 4;
        private global::dralaria.driver.beltano.grpc.common.NullableUuid punishmentID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableUuid PunishmentID
        {
            get { return punishmentID_; }
            set { punishmentID_ = value; }
        }

        /// <summary>Field number for the "OrganizationID" field.</summary>
        public const int OrganizationIDFieldNumber = 5;
        private global::dralaria.driver.beltano.grpc.common.NullableUuid organizationID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableUuid OrganizationID
        {
            get { return organizationID_; }
            set { organizationID_ = value; }
        }

        /// <summary>Field number for the "SubdivisionID" field.</summary>
        public const int SubdivisionIDFieldNumber = 6;
        private global::dralaria.driver.beltano.grpc.common.NullableUuid subdivisionID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableUuid SubdivisionID
        {
            get { return subdivisionID_; }
            set { subdivisionID_ = value; }
        }

        /// <summary>Field number for the "PositionID" field.</summary>
        public const int PositionIDFieldNumber = 7;
        private global::dralaria.driver.beltano.grpc.common.NullableUuid positionID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableUuid PositionID
        {
            get { return positionID_; }
            set { positionID_ = value; }
        }

        /// <summary>Field number for the "ActNumber" field.</summary>
        public const int ActNumberFieldNumber = 8;
        /// <summary>
        /// Fields 8 to 10 hold NullableString submessages under tags 66, 74 and 82.
        /// </summary>
        private global::dralaria.driver.beltano.grpc.common.NullableString actNumber_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString ActNumber
        {
            get { return actNumber_; }
            set { actNumber_ = value; }
        }

        /// <summary>Field number for the "Description" field.</summary>
        public const int DescriptionFieldNumber = 9;
        private global::dralaria.driver.beltano.grpc.common.NullableString description_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString Description
        {
            get { return description_; }
            set { description_ = value; }
        }

        /// <summary>Field number for the "Comment" field.</summary>
        public const int CommentFieldNumber = 10;
        private global::dralaria.driver.beltano.grpc.common.NullableString comment_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::dralaria.driver.beltano.grpc.common.NullableString Comment
        {
            get { return comment_; }
            set { comment_ = value; }
        }

        /// <summary>Field number for the "TabNumber" field.</summary>
        public const int TabNumberFieldNumber = 11;
        /// <summary>
        /// Tag 90 is (11 &lt;&lt; 3) | 2. The nullable int travels as a wrapper submessage, so null
        /// means the field is missing from the wire while 0 can still be sent explicitly.
        /// </summary>
        private static readonly pb::FieldCodec<int?> _single_tabNumber_codec = pb::FieldCodec.ForStructWrapper<int>(90);
        /// <summary>
        /// Null means absent; Equals, GetHashCode, writing and size all test for it before use.
        /// </summary>
        private int? tabNumber_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int? TabNumber
        {
            get { return tabNumber_; }
            set { tabNumber_ = value; }
        }

        /// <summary>Field number for the "ViolationsSaveInfo" field.</summary>
        public const int ViolationsSaveInfoFieldNumber = 12;
        /// <summary>
        /// Tag 98 is (12 &lt;&lt; 3) | 2. The codec writes each element as its own tagged,
        /// length-prefixed entry and parses elements with ViolationSaveInfo.Parser.
        /// </summary>
        private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.ViolationSaveInfo> _repeated_violationsSaveInfo_codec
            = pb::FieldCodec.ForMessage(98, global::dralaria.driver.beltano.grpc.common.ViolationSaveInfo.Parser);
        /// <summary>
        /// Readonly with no setter: callers change the contents through the list itself. The list
        /// is never null, so the list code below calls it without null checks.
        /// </summary>
        private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ViolationSaveInfo> violationsSaveInfo_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ViolationSaveInfo>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.ViolationSaveInfo> ViolationsSaveInfo
        {
            get { return violationsSaveInfo_; }
        }

        /// <summary>Field number for the "DocumentSaveInfo" field.</summary>
        public const int DocumentSaveInfoFieldNumber = 13;
        /// <summary>
        /// Tag 106 is (13 &lt;&lt; 3) | 2 for field 13, with the same per-element encoding as the
        /// list above.
        /// </summary>
        private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.DocumentSaveInfo> _repeated_documentSaveInfo_codec
            = pb::FieldCodec.ForMessage(106, global::dralaria.driver.beltano.grpc.common.DocumentSaveInfo.Parser);
        private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.DocumentSaveInfo> documentSaveInfo_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.DocumentSaveInfo>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.DocumentSaveInfo> DocumentSaveInfo
        {
            get { return documentSaveInfo_; }
        }

        /// <summary>Field number for the "DocumentForActionSaveInfo" field.</summary>
        public const int DocumentForActionSaveInfoFieldNumber = 14;
        /// <summary>
        /// Tag 114 is (14 &lt;&lt; 3) | 2 for field 14, with the same per-element encoding.
        /// </summary>
        private static readonly pb::FieldCodec<global::dralaria.driver.beltano.grpc.common.DocumentForActionSaveInfo> _repeated_documentForActionSaveInfo_codec
            = pb::FieldCodec.ForMessage(114, global::dralaria.driver.beltano.grpc.common.DocumentForActionSaveInfo.Parser);
        private readonly pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.DocumentForActionSaveInfo> documentForActionSaveInfo_ = new pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.DocumentForActionSaveInfo>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::dralaria.driver.beltano.grpc.common.DocumentForActionSaveInfo> DocumentForActionSaveInfo
        {
            get { return documentForActionSaveInfo_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // An argument of any other type becomes null through the as cast and so compares
            // unequal.
            return Equals(other as ViolatorSaveInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ViolatorSaveInfo other)
        {
            // Null is never equal, and the same reference is equal without checking any field.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // object.Equals counts two nulls as equal and a single null as unequal, so an absent
            // field matches only another absent field.
            if (!object.Equals(EmployeeID, other.EmployeeID)) return false;
            if (!object.Equals(StatusID, other.StatusID)) return false;
            if (!object.Equals(DetentionID, other.DetentionID)) return false;
            if (!object.Equals(PunishmentID, other.PunishmentID)) return false;
            if (!object.Equals(OrganizationID, other.OrganizationID)) return false;
            if (!object.Equals(SubdivisionID, other.SubdivisionID)) return false;
            if (!object.Equals(PositionID, other.PositionID)) return false;
            if (!object.Equals(ActNumber, other.ActNumber)) return false;
            if (!object.Equals(Description, other.Description)) return false;
            if (!object.Equals(Comment, other.Comment)) return false;
            // Lifted comparison on int?: null equals only null, and null differs from 0.
            if (TabNumber != other.TabNumber) return false;
            // Lists compare element by element in order, so the same entries in a different order
            // make the messages unequal.
            if (!violationsSaveInfo_.Equals(other.violationsSaveInfo_)) return false;
            if (!documentSaveInfo_.Equals(other.documentSaveInfo_)) return false;
            if (!documentForActionSaveInfo_.Equals(other.documentForActionSaveInfo_)) return false;
            // Unknown fields count too, so two messages with equal known fields but different
            // unrecognised data are unequal.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Hashes of present fields are combined with XOR from a seed of 1. Absent singular
            // fields add nothing, which keeps the hash consistent with Equals.
            int hash = 1;
            if (employeeID_ != null) hash ^= EmployeeID.GetHashCode();
            if (statusID_ != null) hash ^= StatusID.GetHashCode();
            if (detentionID_ != null) hash ^= DetentionID.GetHashCode();
            if (punishmentID_ != null) hash ^= PunishmentID.GetHashCode();
            if (organizationID_ != null) hash ^= OrganizationID.GetHashCode();
            if (subdivisionID_ != null) hash ^= SubdivisionID.GetHashCode();
            if (positionID_ != null) hash ^= PositionID.GetHashCode();
            if (actNumber_ != null) hash ^= ActNumber.GetHashCode();
            if (description_ != null) hash ^= Description.GetHashCode();
            if (comment_ != null) hash ^= Comment.GetHashCode();
            if (tabNumber_ != null) hash ^= TabNumber.GetHashCode();
            // Lists are hashed even when empty, matching Equals, which always compares them.
            hash ^= violationsSaveInfo_.GetHashCode();
            hash ^= documentSaveInfo_.GetHashCode();
            hash ^= documentForActionSaveInfo_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Returns JSON text for display, which the debugger attribute on the class uses.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Writes through the buffer-based path, which calls InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields are written in ascending field-number order, each as its raw tag followed by
            // the length-prefixed submessage. Absent fields produce no bytes.
            if (employeeID_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(EmployeeID);
            }
            if (statusID_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(StatusID);
            }
            if (detentionID_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(DetentionID);
            }
            if (punishmentID_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(PunishmentID);
            }
            if (organizationID_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(OrganizationID);
            }
            if (subdivisionID_ != null)
            {
                output.WriteRawTag(50);
                output.WriteMessage(SubdivisionID);
            }
            if (positionID_ != null)
            {
                output.WriteRawTag(58);
                output.WriteMessage(PositionID);
            }
            if (actNumber_ != null)
            {
                output.WriteRawTag(66);
                output.WriteMessage(ActNumber);
            }
            if (description_ != null)
            {
                output.WriteRawTag(74);
                output.WriteMessage(Description);
            }
            if (comment_ != null)
            {
                output.WriteRawTag(82);
                output.WriteMessage(Comment);
            }
            if (tabNumber_ != null)
            {
                // The codec writes tag 90 and the wrapped int as a submessage. This line is
                // reached only when the value is not null, so a 0 here is still written.
                _single_tabNumber_codec.WriteTagAndValue(ref output, TabNumber);
            }
            // An empty list writes nothing; otherwise one tagged entry is written per element, in
            // list order.
            violationsSaveInfo_.WriteTo(ref output, _repeated_violationsSaveInfo_codec);
            documentSaveInfo_.WriteTo(ref output, _repeated_documentSaveInfo_codec);
            documentForActionSaveInfo_.WriteTo(ref output, _repeated_documentForActionSaveInfo_codec);
            // Unknown fields go last, after all known fields.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Must stay in step with InternalWriteTo, because this count sizes the output and
            // becomes the length prefix when this message is nested.
            int size = 0;
            // The 1 is the tag byte: tags 10 to 82 are all below 128, so each takes one varint
            // byte. ComputeMessageSize adds the length prefix and the body. For example, an
            // EmployeeID with an 18-byte body costs 1 + 1 + 18 = 20.
            if (employeeID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(EmployeeID);
            if (statusID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(StatusID);
            if (detentionID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(DetentionID);
            if (punishmentID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(PunishmentID);
            if (organizationID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(OrganizationID);
            if (subdivisionID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(SubdivisionID);
            if (positionID_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(PositionID);
            if (actNumber_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActNumber);
            if (description_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Description);
            if (comment_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Comment);
            // Counts the tag, the length and the wrapped int together, as the codec writes them.
            if (tabNumber_ != null) size += _single_tabNumber_codec.CalculateSizeWithTag(TabNumber);
            // Sums the tag, length prefix and body of every element; an empty list adds zero.
            size += violationsSaveInfo_.CalculateSize(_repeated_violationsSaveInfo_codec);
            size += documentSaveInfo_.CalculateSize(_repeated_documentSaveInfo_codec);
            size += documentForActionSaveInfo_.CalculateSize(_repeated_documentForActionSaveInfo_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ViolatorSaveInfo other)
        {
            // Merging null leaves this message unchanged.
            if (other == null)
            {
                return;
            }
            // A present submessage is merged field by field into the existing one instead of
            // replacing it; an empty one is created first when this side has none. Fields 2 to 10
            // below follow the same rule.
            if (other.employeeID_ != null)
            {
                if (employeeID_ == null) EmployeeID = new global::dralaria.driver.beltano.grpc.common.Uuid();
                EmployeeID.MergeFrom(other.EmployeeID);
            }
            if (other.statusID_ != null)
            {
                if (statusID_ == null) StatusID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                StatusID.MergeFrom(other.StatusID);
            }
            if (other.detentionID_ != null)
            {
                if (detentionID_ == null) DetentionID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                DetentionID.MergeFrom(other.DetentionID);
            }
            if (other.punishmentID_ != null)
            {
                if (punishmentID_ == null) PunishmentID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                PunishmentID.MergeFrom(other.PunishmentID);
            }
            if (other.organizationID_ != null)
            {
                if (organizationID_ == null) OrganizationID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                OrganizationID.MergeFrom(other.OrganizationID);
            }
            if (other.subdivisionID_ != null)
            {
                if (subdivisionID_ == null) SubdivisionID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                SubdivisionID.MergeFrom(other.SubdivisionID);
            }
            if (other.positionID_ != null)
            {
                if (positionID_ == null) PositionID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                PositionID.MergeFrom(other.PositionID);
            }
            if (other.actNumber_ != null)
            {
                if (actNumber_ == null) ActNumber = new global::dralaria.driver.beltano.grpc.common.NullableString();
                ActNumber.MergeFrom(other.ActNumber);
            }
            if (other.description_ != null)
            {
                if (description_ == null) Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
                Description.MergeFrom(other.Description);
            }
            if (other.comment_ != null)
            {
                if (comment_ == null) Comment = new global::dralaria.driver.beltano.grpc.common.NullableString();
                Comment.MergeFrom(other.Comment);
            }
            if (other.tabNumber_ != null)
            {
                // A present value from other replaces ours unless it is 0 and ours is already set.
                // Example: ours 5 and other 0 keeps 5; ours null and other 0 gives 0; ours 5 and
                // other 7 gives 7.
                if (tabNumber_ == null || other.TabNumber != 0)
                {
                    TabNumber = other.TabNumber;
                }
            }
            // Lists are appended to, not replaced: merging a message with 2 entries into one with
            // 3 gives 5.
            violationsSaveInfo_.Add(other.violationsSaveInfo_);
            documentSaveInfo_.Add(other.documentSaveInfo_);
            documentForActionSaveInfo_.Add(other.documentForActionSaveInfo_);
            // Unknown fields from both sides are combined into this message's set.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // Reads through the ParseContext path into InternalMergeFrom. Fields already set are
            // kept or merged, not cleared first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 marks the end of a group. Returning here stops reading when this
                // message is the body of a group and leaves the rest of the input to the caller.
                if ((tag & 7) == 4)
                {
                    return;
                }
                switch (tag)
                {
                    default:
                        // Any tag not listed is kept in _unknownFields instead of being dropped.
                        // This includes a known field number sent with a different wire type,
                        // because the switch matches the whole tag.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // A repeated occurrence of the same field merges into the instance
                            // already read, as MergeFrom(ViolatorSaveInfo) does.
                            if (employeeID_ == null) EmployeeID = new global::dralaria.driver.beltano.grpc.common.Uuid();
                            input.ReadMessage(EmployeeID);
                            break;
                        }
                    case 18:
                        {
                            if (statusID_ == null) StatusID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                            input.ReadMessage(StatusID);
                            break;
                        }
                    case 26:
                        {
                            if (detentionID_ == null) DetentionID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                            input.ReadMessage(DetentionID);
                            break;
                        }
                    case 34:
                        {
                            if (punishmentID_ == null) PunishmentID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                            input.ReadMessage(PunishmentID);
                            break;
                        }
                    case 42:
                        {
                            if (organizationID_ == null) OrganizationID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                            input.ReadMessage(OrganizationID);
                            break;
                        }
                    case 50:
                        {
                            if (subdivisionID_ == null) SubdivisionID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                            input.ReadMessage(SubdivisionID);
                            break;
                        }
                    case 58:
                        {
                            if (positionID_ == null) PositionID = new global::dralaria.driver.beltano.grpc.common.NullableUuid();
                            input.ReadMessage(PositionID);
                            break;
                        }
                    case 66:
                        {
                            if (actNumber_ == null) ActNumber = new global::dralaria.driver.beltano.grpc.common.NullableString();
                            input.ReadMessage(ActNumber);
                            break;
                        }
                    case 74:
                        {
                            if (description_ == null) Description = new global::dralaria.driver.beltano.grpc.common.NullableString();
                            input.ReadMessage(Description);
                            break;
                        }
                    case 82:
                        {
                            if (comment_ == null) Comment = new global::dralaria.driver.beltano.grpc.common.NullableString();
                            input.ReadMessage(Comment);
                            break;
                        }
                    case 90:
                        {
                            // The codec reads the wrapper submessage and returns the int inside
                            // it.
                            int? value = _single_tabNumber_codec.Read(ref input);
                            // Same rule as MergeFrom: a 0 read later does not overwrite a value
                            // already set, but a 0 read first is kept.
                            if (tabNumber_ == null || value != 0)
                            {
                                TabNumber = value;
                            }
                            break;
                        }
                    case 98:
                        {
                            // Each occurrence of tag 98 appends one parsed element; tags 106 and
                            // 114 below work the same way for their lists.
                            violationsSaveInfo_.AddEntriesFrom(ref input, _repeated_violationsSaveInfo_codec);
                            break;
                        }
                    case 106:
                        {
                            documentSaveInfo_.AddEntriesFrom(ref input, _repeated_documentSaveInfo_codec);
                            break;
                        }
                    case 114:
                        {
                            documentForActionSaveInfo_.AddEntriesFrom(ref input, _repeated_documentForActionSaveInfo_codec);
                            break;
                        }
                }
            }
        }

    }
}
